/*
 * Code-behind for a WPF window whose only logic is loading its XAML-defined layout.
 */
using System.Windows;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Editor.DocumentProperties
{
    public partial class DocumentPropertiesWindow : Window
    {
        public DocumentPropertiesWindow()
        {
            InitializeComponent();
        }
    }
}
