/*
 * Holds one text-to-speech voice's id, name, gender flag, description and language code, and
 * builds a sortable label from them. Language and DisplayText are computed on first read and then
 * cached. DisplayText drives both CompareTo and ToString, so sorting and list display use the same
 * label.
 */
using com.minera.Mvvm.Vokabel.Library.Models.Speech;
using com.minera.Mvvm.Vokabel.Library.Resources;
using System;

namespace com.minera.Mvvm.Vokabel.Library.Services.Speech
{
    public class SpeechData : IComparable<SpeechData>
    {
        public SpeechData(
            string id,
            string displayName,
            bool isMale,
            string description,
            string language)
        {
            Id = id;
            VoiceName = displayName;
            Male = isMale;
            Description = description;
            LanguageCode = language;
        }

        public string Description { get; private set; }

        public string VoiceName { get; private set; }

        public bool Male { get; private set; }

        public string LanguageCode { get; private set; }
        public string Id { get; private set; }

        private string _Language;
        public string Language
        {
            get
            {
                if (_Language == null)
                {
                    // The lookup runs only while _Language is null, so the first successful result
                    // is reused on every later read.
                    _Language = LanguageCodeData.FindLanguageCodeData(LanguageCode).Language;
                }

                return _Language;
            }
        }

        private string _DisplayText;
        public string DisplayText
        {
            get
            {
                if (_DisplayText == null)
                {
                    // A voice with no language code shows only its voice name, and Language is
                    // then never looked up.
                    if(string.IsNullOrEmpty(LanguageCode))
                    {
                        _DisplayText = VoiceName;
                    }
                    else
                    {
                        // The resource format string gets Language as argument 0 and VoiceName as
                        // argument 1.
                        _DisplayText = string.Format(Strings.Instance.SpeechSetting_VoiceFormat, Language, VoiceName);
                    }
                }

                return _DisplayText;
            }
        }

        public int CompareTo(SpeechData other)
        {
            // This uses string.CompareTo, a culture-sensitive comparison under the current
            // culture. other must be non-null.
            return DisplayText.CompareTo(other.DisplayText);
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }
}
