using System.Windows;
using System.Windows.Controls;
using Sudoku_Silverlight.Model.Enums;
using Sudoku_Silverlight.Model.Structures;

namespace Sudoku_Silverlight.View
{
    public partial class InputPad : ChildWindow
    {
        public InputPad(CellIndex callingCell)
        {
            InitializeComponent();

            this.CallingCell = callingCell;
        }

        public CellIndex CallingCell
        {
            get;
            private set;
        }

        /// <summary>
        /// InvalidState until a button is pressed, so closing the pad any other way chooses nothing.
        /// </summary>
        public InputPadStateEnum InputPadState
        {
            get;
            private set;
        }

        private void Number_Click(object sender, RoutedEventArgs e)
        {
            // Each number button shows its digit, which is also its InputPadStateEnum value.
            Choose((InputPadStateEnum)int.Parse((string)((Button)sender).Content));
        }

        private void Hint_Click(object sender, RoutedEventArgs e)
        {
            Choose(InputPadStateEnum.HintRaised);
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            Choose(InputPadStateEnum.ClearRaised);
        }

        private void Choose(InputPadStateEnum state)
        {
            this.InputPadState = state;
            this.DialogResult = true;
        }
    }
}
