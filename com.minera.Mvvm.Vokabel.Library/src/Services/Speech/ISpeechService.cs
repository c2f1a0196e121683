/*
 * Contract for a text-to-speech service: list the installed voices, speak text with a chosen voice
 * at a given volume and speed, report whether speech is running, and stop it.
 */
using System;
using System.Collections.Generic;

namespace com.minera.Mvvm.Vokabel.Library.Services.Speech
{
    public interface ISpeechService
    {
        bool IsSpeaking { get; }

        List<SpeechData> GetInstalledVoices();

        bool Speech(String voiceid, String text, double volume, double speed);

        void Speech(SpeechData voice, String text, double volume, double speed);

        void Stop();
    }
}
