namespace com.minera.Mvvm.Interfaces
{
    using System;

    /// <summary>
    /// The view sets this action so that the view model can ask for its own closing.
    /// </summary>
    public interface IViewModelCloseEvent
    {
        /// <summary>
        /// This event is sent by the view when the view model shall close.
        /// </summary>
        Action OnViewModelClose { get; set; }
    }
}
