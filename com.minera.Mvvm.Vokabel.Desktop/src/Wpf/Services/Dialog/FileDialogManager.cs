/*
 * Shows the open or save dialog on the calling thread and wraps the outcome in a task that has
 * already completed, so callers can await it like other services. Each public method builds its
 * dialog and sets the one thing only it needs (multiselect or the suggested file name). It then
 * hands the dialog to Prepare for the shared title, filters, default extension and start folder.
 */
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Wpf.Services.File;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Wpf.Services.Dialog
{
    /// <summary>
    /// The Windows open and save file dialogs, shown modally. A cancelled dialog gives null.
    /// </summary>
    public class FileDialogManager : IFileDialogManager
    {
        public Task<IFileReference[]> ShowOpenFileDialogAsync(string title, string okButtonText, IFileReference defaultPath, string defaultExtension, FileFilter[] filters, bool multiSelect = false, int defaultFilterId = 0)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = multiSelect;
            Prepare(dialog, title, defaultPath, defaultExtension, filters, defaultFilterId);

            IFileReference[] result = null;
            // ShowDialog returns a nullable bool that is true only when the user confirmed, so
            // false and null both leave the result null.
            if (dialog.ShowDialog() == true)
            {
                // FileNames holds every chosen path, with one entry when multiselect is off.
                result = dialog.FileNames.Select(f => (IFileReference)new FileReference(f)).ToArray();
            }

            return Task.FromResult(result);
        }

        public Task<IFileReference> ShowSaveFileDialogAsync(string title, string okButtonText, IFileReference defaultPath, string defaultFilename, string defaultExtension, FileFilter[] filters, int defaultFilterId = 0)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = defaultFilename;
            Prepare(dialog, title, defaultPath, defaultExtension, filters, defaultFilterId);

            IFileReference result = null;
            if (dialog.ShowDialog() == true)
            {
                result = new FileReference(dialog.FileName);
            }

            return Task.FromResult(result);
        }

        /// <summary>
        /// The Windows dialogs have no settable OK button text, so okButtonText is not shown.
        /// </summary>
        private static void Prepare(FileDialog dialog, string title, IFileReference defaultPath, string defaultExtension, FileFilter[] filters, int defaultFilterId)
        {
            dialog.Title = title;
            dialog.DefaultExt = defaultExtension;
            // Each filter becomes a description and pattern pair, and the pairs are joined by
            // another bar; e.g. description "Text" with extension ".txt" gives "Text|*.txt".
            dialog.Filter = string.Join("|", filters.Select(f => f.Description + "|*" + f.Extension));
            // FilterIndex counts from 1.
            dialog.FilterIndex = defaultFilterId + 1;

            if (defaultPath != null && defaultPath.FullPathAndFileName != null)
            {
                dialog.InitialDirectory = Path.GetDirectoryName(defaultPath.FullPathAndFileName);
            }
        }
    }
}
