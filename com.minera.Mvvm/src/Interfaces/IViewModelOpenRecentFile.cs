using System.Threading.Tasks;
using com.minera.Mvvm.Services.File;
namespace com.minera.Mvvm.Interfaces
{
    /// <summary>
    /// Interface for the view model in cases you want to handle the open recent command
    /// </summary>
    public interface IViewModelOpenRecentFile
    {
        /// <summary>
        /// Called to open the most recent file.
        /// </summary>
        Task OnOpenRecentFile(IFileReference fileref);
    }
}
