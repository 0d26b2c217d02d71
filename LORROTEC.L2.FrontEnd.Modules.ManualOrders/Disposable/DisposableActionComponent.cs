/*
 * Lets a DisposableAction callback be disposed like a component: Dispose invokes the callback when
 * one was given, then raises Disposed.
 */
using System;
using System.ComponentModel;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Disposable
{
    internal sealed class DisposableActionComponent : IComponent
    {
        private readonly DisposableAction _action;
        private ISite _site;

        public DisposableActionComponent(DisposableAction action)
        {
            _action = action;
        }

        public event EventHandler Disposed;

        public ISite Site
        {
            get => _site;
            set => _site = value;

        }

        public void Dispose()
        {
            if (_action != null)
                _action();
            // Raised after the callback, so a callback that throws skips the event.
            OnDisposed();
        }

        private void OnDisposed()
        {
            // The local copy keeps a concurrent unsubscribe from nulling the handler between the
            // check and the call.
            EventHandler handler = Disposed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
