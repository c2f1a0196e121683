/*
 * Gives static access to text-to-speech: it looks up a voice per language in SpeechSettings and
 * forwards the text to ISpeechService. The last spoken text and voice are kept in static fields,
 * so a repeated request for the same text while it is still playing stops it instead of restarting
 * it.
 */
namespace com.minera.Mvvm.Vokabel.Library.Utilities
{
    using com.minera.Mvvm.Utilities;
    using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
    using com.minera.Mvvm.Vokabel.Library.Services.Speech;
    using System;
    using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;

    public class SpeechHelper
    {
        #region Fields
        private static string _LatestSpeechText;

        private static string _LatestSpeechVoiceId;
        #endregion

        #region Methods
        public static bool IsLanguageSpeakable(string language)
        {
            SpeechSettings settings = IoC.Resolve<SpeechSettings>();
            return settings.HasActiveSpeechSetting(language);
        }

        public static void FindLanguageAndSpeech(string text, string language, bool speakBrackets)
        {
            SpeechSettings settings = IoC.Resolve<SpeechSettings>();

            // A null result means the language has no voice, and the call then does nothing.
            SpeechSettings.SpeechSettingItem setting = settings.FindSpeechSetting(language, true);
            if(setting != null)
            {
                Speech(text, setting.ID, speakBrackets, setting.Rate, setting.Volume);
            }
        }

        public static void Speech(string text, string voiceid, bool speakBrackets, double rate = 1.0f, double volume = 1.0f)
        {
            ISpeechService sevice = IoC.Resolve<ISpeechService>();

            // Clean text
            if(speakBrackets)
            {
                // Removes only the comment delimiter characters and keeps the text between them.
                // The other branch hands the text to WordUnit.removeComments instead.
                text = text.Replace("" + WordUnit.CommentStart, "").Replace("" + WordUnit.CommentEnd, "");
            }
            else
            {
                text = WordUnit.removeComments(text);
            }

            // If already speaking  . . 
            if (sevice.IsSpeaking)
            {
                // Stop the speech
                sevice.Stop();

                // It that the same text as currently speaking. 
                if(_LatestSpeechText.Equals(text) && _LatestSpeechVoiceId.Equals(voiceid))
                {
                    // With the same text and voice, the stop above works as a toggle and nothing
                    // restarts. A different request falls through and starts right after the stop.
                    return;
                }
            }

            _LatestSpeechText = text;
            _LatestSpeechVoiceId = voiceid;

            IoC.Resolve<ISpeechService>().Speech(voiceid, text, volume, rate);
        }

        public static void StopSpeech()
        {
            IoC.Resolve<ISpeechService>().Stop();
        }
        #endregion
    }
}
