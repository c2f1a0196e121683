/*
 * Code-behind for a WPF import window that wraps the paths of files dropped onto its list view as
 * file references and hands them to the window's ImportViewModel data context in a single batch.
 */
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Import;
using com.minera.Mvvm.Wpf.Services.File;
using System.Windows;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Editor.Import
{
    public partial class ImportWindow : Window
    {
        public ImportWindow()
        {
            InitializeComponent();
        }

        private void ListView_Drop(object sender, DragEventArgs e)
        {
            // A drop is ignored unless the data context is an ImportViewModel.
            ImportViewModel importViewModel = DataContext as ImportViewModel;
            if (importViewModel != null)
            {
                string[] list = e.Data.GetData(DataFormats.FileDrop) as string[];
                // A drop that is not a file drop gives null and is skipped, and an empty path
                // array adds nothing.
                if (list != null && list.Length > 0)
                {
                    IFileReference[] files = new IFileReference[list.Length];
                    for (int i = 0; i < list.Length; i++)
                    {
                        files[i] = new FileReference(list[i]);
                    }

                    importViewModel.AddFiles(files);
                }
            }
        }
    }
}
