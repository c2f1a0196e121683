/*
 * Produces a localized count label by picking one of three string resource ids: one for zero, one
 * for one, and one for any other count, which is formatted with the count. Text is rebuilt when
 * Count changes and whenever the active language changes.
 */
using com.minera.Mvvm.Vokabel.Library.Resources;
using System.Text;

namespace com.minera.Mvvm.Vokabel.Library.Utilities.Localization
{
    public class CountText : LanguageSensitiveViewModel
    {
        private readonly int ZeroId;

        private readonly int OneId;

        private readonly int MultiId;

        private int _Count;
        public int Count
        {
            get
            {
                return _Count;
            }

            set
            {
                // Text is rebuilt only when SetPropertyValue returns true.
                if (SetPropertyValue(ref _Count, value))
                {
                    UpdateString();
                }
            }
        }

        private string _Text;
        public string Text
        {
            get
            {
                return _Text;
            }

            set
            {
                SetPropertyValue(ref _Text, value);
            }
        }

        /// <summary>
        /// This constructor leaves Text unset until a Count change or a language change calls
        /// UpdateString.
        /// </summary>
        public CountText(int zeroid, int oneid, int multiid)
        {
            ZeroId = zeroid;
            OneId = oneid;
            MultiId = multiid;
        }

        public CountText(int zeroid, int oneid, int multiid, int count)
            : this(zeroid, oneid, multiid)
        {
            // Writes the backing field directly and then builds Text explicitly, so Text is filled
            // even when count equals the default 0.
            _Count = count;
            UpdateString();
        }

        private void UpdateString()
        {
            if (Count == 0)
            {
                Text = Strings.Instance.GetString(ZeroId);            
            }
            else if (Count == 1)
            {
                Text = Strings.Instance.GetString(OneId);
            }
            else
            {
                // For example, a count of 5 formats the multi string with 5 as argument 0.
                // Negative counts also take this branch.
                Text = string.Format(Strings.Instance.GetString(MultiId), Count);
            }
        }

        protected override void OnLanguageChanged()
        {
            UpdateString();
        }
            

    }   
}
