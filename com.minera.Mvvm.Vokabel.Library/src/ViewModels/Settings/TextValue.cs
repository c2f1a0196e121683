/*
 * Holds a display text together with a value of any type, and neither can change after
 * construction. The two constructors take the same two values in either order.
 */
namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Settings
{
    public class TextValue
    {
        private string _Text;
        private object _Value;

        public TextValue(string text, object value)
        {
            _Text = text;
            _Value = value;
        }

        public TextValue(object value, string text)
        {
            _Text = text;
            _Value = value;
        }

        public string Text
        {
            get
            {
                return _Text;
            }
        }

        public object Value
        {
            get
            {
                return _Value;
            }
        }
    }
}
