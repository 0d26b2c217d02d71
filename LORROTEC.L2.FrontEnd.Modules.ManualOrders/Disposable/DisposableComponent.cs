/*
 * Wraps an IDisposable as an IComponent: Dispose disposes the wrapped object when it is not null,
 * then raises Disposed. Site is only stored and returned.
 */
using System;
using System.ComponentModel;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Disposable
{
    internal sealed class DisposableComponent : IComponent
    {
        private readonly IDisposable _disposable;
        private ISite _site;

        public DisposableComponent(IDisposable disposable)
        {
            _disposable = disposable;
        }

        public event EventHandler Disposed;

        public ISite Site
        {
            get => _site;
            set => _site = value;

        }

        public void Dispose()
        {
            if (_disposable != null)
                _disposable.Dispose();
            // Raised only after the wrapped disposal returns; an exception from it leaves Disposed
            // unraised.
            OnDisposed();
        }

        private void OnDisposed()
        {
            EventHandler handler = Disposed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
