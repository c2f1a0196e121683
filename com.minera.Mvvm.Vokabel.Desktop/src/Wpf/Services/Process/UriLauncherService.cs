/*
 * Each overload turns its argument into a string and starts it through the shell, which opens it
 * with the handler registered for its scheme.
 */
using com.minera.Mvvm.Services.Process;
using System;
using System.Diagnostics;

namespace com.minera.Mvvm.Wpf.Services.Process
{
    /// <summary>
    /// Opens addresses with the shell's default handler.
    /// </summary>
    public class UriLauncherService : IUriLauncherService
    {
        public void LaunchUri(string uri)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
        }

        public void LaunchUri(Uri uri)
        {
            LaunchUri(uri.AbsoluteUri);
        }

        public void LaunchEmail(string emailAddress)
        {
            // The mailto prefix lets the shell choose the mail program.
            LaunchUri("mailto:" + emailAddress);
        }
    }
}
