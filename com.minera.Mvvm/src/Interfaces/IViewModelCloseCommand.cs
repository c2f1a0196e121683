/*
 * Requires an implementer to expose a read-only RelayCommand named CommandClose.
 */
namespace com.minera.Mvvm.Interfaces
{
    using com.minera.Mvvm.Common;

    public interface IViewModelCloseCommand
    {
        RelayCommand CommandClose { get; }
    }
}
