namespace com.minera.Mvvm.Interfaces
{
    /// <summary>
    /// Tells whether the view was created new or restored.
    /// </summary>
    public enum NavigationToReason
    {
        CurrentViewCreated,
        CurrentViewRestored
    }

    public interface IViewModelNavigatedTo
    {
        /// <summary>
        /// Called when the view is navigated to.
        /// </summary>
        void OnNavigatedTo(NavigationToReason navigationReason);
    }
}
