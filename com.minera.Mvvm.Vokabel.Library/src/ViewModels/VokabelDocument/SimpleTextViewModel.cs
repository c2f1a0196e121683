/*
 * Holds one text string as a bindable view model that raises a change notification when Text is
 * set, and returns that text from ToString for display.
 */
using com.minera.Mvvm.Common;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument
{
    public class SimpleTextViewModel : BaseViewModel
    {
        private string _Text = "";

        public SimpleTextViewModel()
        {
        }

        public SimpleTextViewModel(string text)
        {
            this.Text = text;
        }

        public string Text
        {
            get { return _Text; }
            set { SetPropertyValue(ref _Text, value); }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
