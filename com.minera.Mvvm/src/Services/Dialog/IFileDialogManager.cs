/*
 * Describes asynchronous open and save file pickers that take a title, OK button text, starting
 * location, default extension and FileFilter array.
 */
namespace com.minera.Mvvm.Services.Dialog
{
    using com.minera.Mvvm.Services.File;
    using System;
    using System.Threading.Tasks;

    public interface IFileDialogManager
    {
        /// <summary>
        /// Returns an array so that several references can come back when multiSelect is true.
        /// </summary>
        Task<IFileReference[]> ShowOpenFileDialogAsync(String title, String okButtonText, IFileReference defaultPath, String defaultExtension, FileFilter[] filters, Boolean multiSelect = false, int defaultFilterId = 0);

        /// <summary>
        /// Returns a single reference and also takes a suggested file name.
        /// </summary>
        Task<IFileReference> ShowSaveFileDialogAsync(String title, String okButtonText, IFileReference defaultPath, String defaultFilename, String defaultExtension, FileFilter[] filters, int defaultFilterId = 0);
    }
}
