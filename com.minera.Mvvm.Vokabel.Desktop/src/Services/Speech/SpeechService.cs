/*
 * Wraps System.Speech's SpeechSynthesizer to list enabled voices and to speak text asynchronously
 * with a chosen voice, volume and rate. One long-lived synthesizer keeps the selected voice and
 * settings between calls. The overloads that take a voice first run SetVoice, then the plain
 * Speech, which only adjusts volume and rate before queuing text. IsSpeaking and Stop observe and
 * cancel that same synthesizer's queue.
 */
using com.minera.Mvvm.Vokabel.Library.Services.Speech;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using System;
using System.Collections.Generic;
using System.Speech.Synthesis;

namespace com.minera.Mvvm.Vokabel.Desktop.Services.Speech
{
    public class SpeechService : ISpeechService, IDisposable
    {
        SpeechSynthesizer Speaker = new SpeechSynthesizer();


        public List<SpeechData> GetInstalledVoices()
        {
            List<Library.Services.Speech.SpeechData> list = new List<Library.Services.Speech.SpeechData>();

            // A separate short-lived synthesizer is used, so listing voices never changes the
            // shared one's selected voice or state.
            using (SpeechSynthesizer speaker = new SpeechSynthesizer())
            {
                foreach (InstalledVoice voice in speaker.GetInstalledVoices())
                {
                    if (voice.Enabled)
                    {
                        list.Add(new SpeechData(voice.VoiceInfo.Id, voice.VoiceInfo.Name, 
                            voice.VoiceInfo.Gender == VoiceGender.Male, 
                            voice.VoiceInfo.Description, voice.VoiceInfo.Culture.ToString()));
                    }
                }
            }

            list.Sort();

            return list;
        }

        ~SpeechService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // When called from the finalizer, only the reference is dropped; the synthesizer
            // itself is disposed only through Dispose().
            if (disposing)
            {
                Speaker.Dispose();
            }

            Speaker = null;
        }

        /// <summary>
        /// Matches on Id but selects by Name; if no enabled voice matches, it returns false and the
        /// previously selected voice stays active.
        /// </summary>
        public bool SetVoice(string id)
        {
            foreach (InstalledVoice voice in Speaker.GetInstalledVoices())
            {
                if (voice.Enabled && voice.VoiceInfo.Id.Equals(id))
                {
                    Speaker.SelectVoice(voice.VoiceInfo.Name);
                    return true;
                }
            }

            return false;
        }

        public void Speech(string text, double volume, double rate)
        {
            try
            {
                // Maps 0..1 onto the synthesizer's 0..100 scale, so 0.5 gives 50; an out-of-range
                // value throws, and the catch keeps the prior volume.
                Speaker.Volume = (int)(volume * 100);
            }
            catch (Exception)
            {
            }

            try
            {
                // Below 1, MinRate..1 maps linearly onto -10..0; above 1, 2 gives 5 and 3 gives
                // 10; casts truncate toward zero.
                if (rate < 1)
                {
                    Speaker.Rate = (int)(-10 + (rate - SpeechSettingsViewModel.MinRate) / (1.000 - SpeechSettingsViewModel.MinRate) * (0 - (-10)));
                }
                else if (rate > 1)
                {
                    Speaker.Rate = (int)((rate - 1) / 2 * 10);
                }
                else
                {
                    Speaker.Rate = 0;
                }
            }
            catch (Exception)
            {
            }

            // Returns at once, and the text queues behind any speech still playing.
            Speaker.SpeakAsync(text);
        }

        public bool Speech(string voiceid, string text, double volume, double rate)
        {
            if (SetVoice(voiceid))
            {
                Speech(text, volume, rate);
                return true;
            }

            return false;
        }

        public void Speech(SpeechData voice, string text, double volume, double rate)
        {
            if (SetVoice(voice.Id))
            {
                Speech(text, volume, rate);
            }
        }

        public bool IsSpeaking
        {
            get
            {
                return Speaker.State == SynthesizerState.Speaking;
            }
        }

        public void Stop()
        {
            Speaker.SpeakAsyncCancelAll();
        }
    }
}
