/*
 * Describes an asynchronous message-dialog service. Each method takes a title, a message,
 * caller-supplied button captions and a DialogManagerImage. Each completes with the
 * DialogManagerButton value the user picked, so callers await the task and then branch on that
 * value.
 */
namespace com.minera.Mvvm.Services.Dialog
{
    using System.Threading.Tasks;

    /// <summary>
    /// Button sets a dialog can show; each set's buttons map onto the DialogManagerButton values
    /// that a dialog method returns.
    /// </summary>
    public enum DialogManagerButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }

    public enum DialogManagerImage
    {
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        None,
        Question,
        Stop,
        Warning
    }

    /// <summary>
    /// Result type shared by all four dialog methods, and also the type of their defaultButton and
    /// escapeButton parameters.
    /// </summary>
    public enum DialogManagerButton
    {
        OK,
        Cancel,
        Yes,
        No
    }

    /// <summary>
    /// The escape button defaults to Cancel where Cancel exists and to No for Yes/No; the OK dialog
    /// takes neither a default nor an escape button.
    /// </summary>
    public interface IDialogManager
    {
        /// <summary>
        /// Open a Yes/No/Cancel dialog.
        /// </summary>
        Task<DialogManagerButton> OpenYesNoCancelDialogAsync(string title, string message, string yesText, string noText, string cancelText, DialogManagerImage image, DialogManagerButton defaultButton = DialogManagerButton.Yes, DialogManagerButton escapeButton = DialogManagerButton.Cancel);

        /// <summary>
        /// Open a Yes/No dialog.
        /// </summary>
        Task<DialogManagerButton> OpenYesNoDialogAsync(string title, string message, string yesText, string noText, DialogManagerImage image, DialogManagerButton defaultButton = DialogManagerButton.Yes, DialogManagerButton escapeButton = DialogManagerButton.No);

        /// <summary>
        /// Open a OK/Cancel dialog.
        /// </summary>
        Task<DialogManagerButton> OpenOKCancelDialogAsync(string title, string message, string okText, string cancelText, DialogManagerImage image, DialogManagerButton defaultButton = DialogManagerButton.OK, DialogManagerButton escapeButton = DialogManagerButton.Cancel);

        /// <summary>
        /// Open an OK dialog.
        /// </summary>
        Task<DialogManagerButton> OpenOKDialogAsync(string title, string message, string okText, DialogManagerImage image);
    }
}
