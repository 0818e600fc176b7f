/*
 * Child window whose bindings read from the view model passed in as its data context; OK closes it
 * without setting a dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Sudoku_Silverlight.View
{
    public partial class GameComplete : ChildWindow
    {
        public GameComplete(ViewModel.ViewModelClass vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
