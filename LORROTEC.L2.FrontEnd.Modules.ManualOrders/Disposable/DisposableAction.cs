/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Disposable
{
    internal delegate void DisposableAction();
}
