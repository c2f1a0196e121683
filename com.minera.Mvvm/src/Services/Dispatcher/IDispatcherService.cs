/*
 * Abstracts handing Action delegates to the UI thread, either now or later.
 */
namespace com.minera.Mvvm.Services.Dispatcher
{
    using System;

    public interface IDispatcherService
    {
        void CheckBeginInvokeOnUI(Action action);

        void RunLaterOnUI(Action action);
    }
}
