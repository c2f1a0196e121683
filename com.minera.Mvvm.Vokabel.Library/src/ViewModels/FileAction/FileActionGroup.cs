/*
 * Holds a localized heading and an observable list of file action items. The heading is looked up
 * in the string table by id on every read, and a language change raises Title again so bound views
 * fetch the new text.
 */
namespace com.minera.Mvvm.Vokabel.Library.ViewModels.FileAction
{
    using System.Collections.ObjectModel;
    using System.Linq.Expressions;
    using Resources;
    using Utilities.Localization;

    public class FileActionGroup : LanguageSensitiveViewModel
    {
        private int StringId;

        public FileActionGroup(int stringId)
        {
            StringId = stringId;
            Items = new ObservableCollection<FileActionItem>();
        }

        protected override void OnLanguageChanged()
        {
            NotifyPropertyChanged(() => Title);
        }

        public string Title
        {
            get
            {
                return Strings.Instance.GetString(StringId);
            }

        }

        public ObservableCollection<FileActionItem> Items { get; set; }
    }
}
