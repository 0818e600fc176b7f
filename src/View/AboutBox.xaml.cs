/*
 * Code-behind for a Silverlight child window whose OK button reports a true dialog result and
 * closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Sudoku_Silverlight.View
{
    public partial class AboutBox : ChildWindow
    {
        public AboutBox()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so code reading DialogResult afterwards sees true.
            DialogResult = true;
            Close();
        }
    }
}
