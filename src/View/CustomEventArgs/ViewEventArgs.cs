/*
 * Carries one view event to a listener, with each constructor fixing the event type and filling
 * only the properties that type uses. All setters are private, so values are fixed at
 * construction. Properties a constructor does not set keep their defaults; for example, Col and
 * Row stay 0 for a ComboBoxSelected event.
 */
using System;

namespace Sudoku_Silverlight.View.CustomEventArgs
{
    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(int selectedIndex)
        {
            ViewEventType = Enums.ViewEventEnum.ComboBoxSelected;
            SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Used for events that carry nothing beyond their type.
        /// </summary>
        public ViewEventArgs(Enums.ViewEventEnum eventType)
        {
            ViewEventType = eventType;
        }

        public ViewEventArgs(int col, int row)
        {
            ViewEventType = Enums.ViewEventEnum.CellClicked;
            Col = col;
            Row = row;
        }

        /// <summary>
        /// Copies the cell's column and row into Col and Row, so handlers read the position the
        /// same way as for a cell click.
        /// </summary>
        public ViewEventArgs(Sudoku_Silverlight.Model.Structures.CellIndex callingCell, Sudoku_Silverlight.Model.Enums.InputPadStateEnum result)
        {
            ViewEventType = Enums.ViewEventEnum.InputPadResult;
            Col = callingCell.Column;
            Row = callingCell.Row;
            InputPadResult = result;
        }

        public ViewEventArgs(Sudoku_Silverlight.ViewModel.Enums.MsgBoxCallerEnum source, bool? value)
        {
            ViewEventType = Enums.ViewEventEnum.MessageBoxResult;
            MessageBoxSource = source;
            MyMsgBoxResult = value;
        }

        public Enums.ViewEventEnum ViewEventType
        {
            get;
            private set;
        }

        public Int32 SelectedIndex
        {
            get;
            private set;
        }

        public int Col
        {
            get;
            private set;
        }

        public int Row
        {
            get;
            private set;
        }

        public Model.Enums.InputPadStateEnum InputPadResult
        {
            get;
            private set;
        }

        /// <summary>
        /// Nullable like a ChildWindow dialog result; a null value is stored as given.
        /// </summary>
        public bool? MyMsgBoxResult
        {
            get;
            private set;
        }

        // This property indicates which message box returned the value.
        public Sudoku_Silverlight.ViewModel.Enums.MsgBoxCallerEnum MessageBoxSource
        {
            get;
            private set;
        }
    }
}
