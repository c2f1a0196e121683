/*
 * Base for view models whose text must refresh when the language switches. Each instance
 * subscribes in its constructor to Strings.Instance.OnActiveLanguageChanged and forwards every
 * event to OnLanguageChanged.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Vokabel.Library.Resources;

namespace com.minera.Mvvm.Vokabel.Library.Utilities.Localization
{
    public abstract class LanguageSensitiveViewModel : BaseViewModel
    {
        public LanguageSensitiveViewModel()
        {
            Strings.Instance.OnActiveLanguageChanged += (sender, e) =>
            {
                OnLanguageChanged();
            };
        }

        protected abstract void OnLanguageChanged();
        
    }
}
