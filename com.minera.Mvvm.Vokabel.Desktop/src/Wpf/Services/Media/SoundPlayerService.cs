/*
 * The type and assembly overloads narrow down to the stream overload, which hands the stream to a
 * SoundPlayer.
 */
using com.minera.Mvvm.Services.Media;
using System;
using System.IO;
using System.Media;
using System.Reflection;

namespace com.minera.Mvvm.Wpf.Services.Media
{
    /// <summary>
    /// Plays WAV sounds, usually embedded resources.
    /// </summary>
    public class SoundPlayerService : ISoundPlayerService
    {
        public void PlaySound(Type typeFromAssembly, string resourceName)
        {
            PlaySound(typeFromAssembly.Assembly, resourceName);
        }

        public void PlaySound(Assembly assembly, string resourceName)
        {
            PlaySound(assembly.GetManifestResourceStream(resourceName));
        }

        public void PlaySound(Stream stream)
        {
            // Play returns at once and plays on another thread, so the call does not wait for the
            // sound to end.
            new SoundPlayer(stream).Play();
        }
    }
}
