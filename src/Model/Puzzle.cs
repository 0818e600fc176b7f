using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sudoku_Silverlight.Constants;
using Sudoku_Silverlight.Model.Enums;

namespace Sudoku_Silverlight.Model
{
    /// <summary>
    /// One game: its 81 cells, index row * 9 + column, and the moves on them. Every move sets the
    /// Text of all cells anew.
    /// </summary>
    public class Puzzle
    {
        // A saved cell is its solution, state and user digit, one digit each, and four of notes.
        private const string SavedCellFormat = "{0}{1}{2}{3:0000}";

        private bool _showNotes;

        private bool _showSolution;

        /// <summary>
        /// givens holds the given cells' digits and 0 for the others.
        /// </summary>
        public Puzzle(int[] solution, int[] givens)
        {
            Cells = new List<Cell>();
            for (int i = 0; i < GameConstants.CellCount; i++)
            {
                Cells.Add(new Cell
                {
                    Solution = solution[i],
                    State = givens[i] != 0 ? CellStateEnum.Answer : CellStateEnum.Blank
                });
            }
            UpdateText();
        }

        /// <summary>
        /// Restores the game that ToString wrote.
        /// </summary>
        public Puzzle(string savedGame)
        {
            Cells = new List<Cell>();
            for (int i = 0; i < GameConstants.CellCount; i++)
            {
                string saved = savedGame.Substring(i * 7, 7);
                Cells.Add(new Cell
                {
                    Solution = saved[0] - '0',
                    State = (CellStateEnum)(saved[1] - '0'),
                    UserValue = saved[2] - '0',
                    Notes = int.Parse(saved.Substring(3))
                });
            }
            UpdateText();
        }

        public List<Cell> Cells
        {
            get;
            private set;
        }

        /// <summary>
        /// While set, every blank cell shows the digits that it can take.
        /// </summary>
        public bool ShowNotes
        {
            get { return _showNotes; }
            set
            {
                _showNotes = value;
                UpdateText();
            }
        }

        public bool ShowSolution
        {
            get { return _showSolution; }
            set
            {
                _showSolution = value;
                UpdateText();
            }
        }

        public bool IsComplete
        {
            get
            {
                return Cells.All(cell => cell.State == CellStateEnum.Answer ||
                    cell.State == CellStateEnum.Hint || cell.State == CellStateEnum.UserInputCorrect);
            }
        }

        public void SetAnswer(int index, int value)
        {
            Cell cell = Cells[index];
            Empty(cell);
            cell.UserValue = value;
            cell.State = value == cell.Solution ? CellStateEnum.UserInputCorrect : CellStateEnum.UserInputIncorrect;
            UpdateText();
        }

        public void SetHint(int index)
        {
            Empty(Cells[index]);
            Cells[index].State = CellStateEnum.Hint;
            UpdateText();
        }

        public void Clear(int index)
        {
            Empty(Cells[index]);
            UpdateText();
        }

        /// <summary>
        /// Turns note value on or off in a blank or notes cell only.
        /// </summary>
        public void ToggleNote(int index, int value)
        {
            Cell cell = Cells[index];
            if (cell.State != CellStateEnum.Blank && cell.State != CellStateEnum.Notes)
                return;
            cell.Notes ^= 1 << value;
            cell.State = cell.Notes == 0 ? CellStateEnum.Blank : CellStateEnum.Notes;
            UpdateText();
        }

        public void Reset()
        {
            foreach (Cell cell in Cells)
            {
                if (cell.State != CellStateEnum.Answer)
                    Empty(cell);
            }
            UpdateText();
        }

        public override string ToString()
        {
            StringBuilder saved = new StringBuilder();
            foreach (Cell cell in Cells)
                saved.AppendFormat(SavedCellFormat, cell.Solution, (int)cell.State, cell.UserValue, cell.Notes);
            return saved.ToString();
        }

        /// <summary>
        /// Bit n is set when no filled cell (not 0) of the row, column or 3x3 box of index holds n.
        /// </summary>
        internal static int Candidates(int[] grid, int index)
        {
            int size = GameConstants.GridSize;
            int column = index % size;
            int row = index / size;
            int boxStart = (row - row % 3) * size + column - column % 3;
            int used = 0;
            for (int k = 0; k < size; k++)
            {
                used |= 1 << grid[row * size + k];
                used |= 1 << grid[k * size + column];
                used |= 1 << grid[boxStart + (k / 3) * size + k % 3];
            }
            // Bits 1 to 9 only; an empty cell's 0 sets bit 0.
            return ~used & 0x3FE;
        }

        private static void Empty(Cell cell)
        {
            cell.State = CellStateEnum.Blank;
            cell.UserValue = 0;
            cell.Notes = 0;
        }

        private static string Digits(int mask)
        {
            StringBuilder digits = new StringBuilder();
            for (int value = 1; value <= GameConstants.GridSize; value++)
            {
                if ((mask & (1 << value)) != 0)
                    digits.Append(value);
            }
            return digits.ToString();
        }

        private void UpdateText()
        {
            int[] values = Cells.Select(cell => cell.Value).ToArray();
            for (int i = 0; i < GameConstants.CellCount; i++)
            {
                Cell cell = Cells[i];
                if (_showSolution)
                    cell.Text = cell.Solution.ToString();
                else if (cell.Value != 0)
                    cell.Text = cell.Value.ToString();
                else if (cell.State == CellStateEnum.Notes)
                    cell.Text = Digits(cell.Notes);
                else if (_showNotes)
                    cell.Text = Digits(Candidates(values, i));
                else
                    cell.Text = string.Empty;
            }
        }

    }
}
