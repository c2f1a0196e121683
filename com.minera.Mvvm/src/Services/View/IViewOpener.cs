namespace com.minera.Mvvm.Services.View
{
    using System;

    public interface IViewOpener
    {
        /// <summary>
        /// The view is named by a string type, with a data context and an optional object id.
        /// </summary>
        void OpenView(String viewtype, Object datacontext, Object objectid = null);

        void OpenView(OpenViewData viewData);
    }
}
