namespace com.minera.Mvvm.Interfaces
{
    using com.minera.Mvvm.Services.File;

    /// <summary>
    /// Interface for the view model in cases you want to handle files that the user drops on the view containing the view model.
    /// </summary>
    public interface IViewModelFileDrop
    {
        /// <summary>
        /// Called when a file is dropped on the view.
        /// </summary>
        void OnFileDrop(IFileReference fileref);
    }
}
