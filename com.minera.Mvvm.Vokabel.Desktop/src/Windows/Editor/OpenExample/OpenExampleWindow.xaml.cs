using System.Windows;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Editor.OpenExample
{
    /// <summary>
    /// Interaction logic for OpenExampleWindow.xaml
    /// </summary>
    public partial class OpenExampleWindow : Window
    {
        /// <summary>
        /// Holds no logic of its own; the opener sets the OpenExampleViewModel as data context.
        /// </summary>
        public OpenExampleWindow()
        {
            InitializeComponent();
        }
    }
}
