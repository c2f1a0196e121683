using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Misc;
using System;
using System.Windows;

namespace com.minera.Mvvm.Wpf.Utilities
{
    public static class WindowViewModelHelper
    {
        /// <summary>
        /// Joins the window to the view model in its DataContext, by the interfaces the view model
        /// implements. Call it once the final DataContext is set.
        /// </summary>
        public static void InitViewModel(this Window window)
        {
            object viewModel = window.DataContext;

            // The view model closes its view through this action.
            IViewModelCloseEvent closeEvent = viewModel as IViewModelCloseEvent;
            if (closeEvent != null)
            {
                closeEvent.OnViewModelClose = window.Close;
            }

            // The close command decides whether the window may close, e.g. after asking to save.
            IViewModelCloseCommand closeCommand = viewModel as IViewModelCloseCommand;
            if (closeCommand != null)
            {
                window.Closing += (sender, e) =>
                {
                    ExecuteCloseCommandArgs args = new ExecuteCloseCommandArgs();
                    closeCommand.CommandClose.Execute(args);
                    e.Cancel = args.CancelClose;
                };
            }

            IViewModelNavigatedTo navigatedTo = viewModel as IViewModelNavigatedTo;
            if (navigatedTo != null)
            {
                window.ContentRendered += (sender, e) => navigatedTo.OnNavigatedTo(NavigationToReason.CurrentViewCreated);
            }

            window.Closed += (sender, e) =>
            {
                IViewModelNavigatedFrom navigatedFrom = viewModel as IViewModelNavigatedFrom;
                if (navigatedFrom != null)
                {
                    navigatedFrom.OnNavigatedFrom(NavigationFromReason.CurrentViewClosed);
                }

                IDisposable disposable = viewModel as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            };
        }
    }
}
