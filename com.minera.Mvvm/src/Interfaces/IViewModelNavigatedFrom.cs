namespace com.minera.Mvvm.Interfaces
{
    /// <summary>
    /// Tells the view model why it lost focus, such as a close, a new view or the app being
    /// suspended.
    /// </summary>
    public enum NavigationFromReason
    {
        CurrentViewClosed,
        NewViewOpened,
        AppSuspended
    }

    public interface IViewModelNavigatedFrom
    {
        /// <summary>
        /// Called when the view is navigated off.
        /// </summary>
        void OnNavigatedFrom(NavigationFromReason navigationReason);
    }
}
