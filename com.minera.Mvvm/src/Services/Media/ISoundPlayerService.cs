/*
 * Plays a sound from an embedded resource, found through an assembly or a type in it, or from a
 * stream.
 */
namespace com.minera.Mvvm.Services.Media
{
    using System;
    using System.IO;
    using System.Reflection;

    public interface ISoundPlayerService
    {
        void PlaySound(Type typeFromAssembly, string resourceName);

        void PlaySound(Assembly assembly, string resourceName);

        void PlaySound(Stream stream);
    }
}
