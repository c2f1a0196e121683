/*
 * Runs actions on the current application's UI thread; the two methods differ in whether a caller
 * already on that thread runs the action at once.
 */
using com.minera.Mvvm.Services.Dispatcher;
using System;
using System.Windows;

namespace com.minera.Mvvm.Wpf.Services.Dispatcher
{
    /// <summary>
    /// Runs actions on the application's UI thread.
    /// </summary>
    public class DispatcherService : IDispatcherService
    {
        public void CheckBeginInvokeOnUI(Action action)
        {
            if (Application.Current.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(action);
            }
        }

        public void RunLaterOnUI(Action action)
        {
            // The action is always queued, even on the UI thread, so it runs after the current
            // work.
            Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
