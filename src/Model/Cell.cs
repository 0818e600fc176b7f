using System.ComponentModel;
using Sudoku_Silverlight.Model.Enums;

namespace Sudoku_Silverlight.Model
{
    /// <summary>
    /// One cell of the game. Text is what the page shows; the puzzle sets it after every change.
    /// </summary>
    public class Cell : INotifyPropertyChanged
    {
        private string _text = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Solution
        {
            get;
            set;
        }

        public CellStateEnum State
        {
            get;
            set;
        }

        public int UserValue
        {
            get;
            set;
        }

        /// <summary>
        /// Bit n is set while note n (1 to 9) is on.
        /// </summary>
        public int Notes
        {
            get;
            set;
        }

        /// <summary>
        /// The digit that the cell holds: its solution when given, hinted or answered right, the
        /// user's digit when answered wrong, else 0.
        /// </summary>
        public int Value
        {
            get
            {
                switch (State)
                {
                    case CellStateEnum.Answer:
                    case CellStateEnum.Hint:
                    case CellStateEnum.UserInputCorrect:
                        return Solution;
                    case CellStateEnum.UserInputIncorrect:
                        return UserValue;
                    default:
                        return 0;
                }
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value)
                    return;
                _text = value;
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                    handler(this, new PropertyChangedEventArgs("Text"));
            }
        }
    }
}
