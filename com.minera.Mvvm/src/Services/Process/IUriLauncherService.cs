/*
 * Opens a URI given as a string or Uri, or an email address.
 */
namespace com.minera.Mvvm.Services.Process
{
    using System;

    public interface IUriLauncherService
    {
        void LaunchUri(String uri);

        void LaunchUri(Uri uri);

        void LaunchEmail(String emailAddress);
    }
}
