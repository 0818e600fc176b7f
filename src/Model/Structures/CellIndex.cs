namespace Sudoku_Silverlight.Model.Structures
{
    /// <summary>
    /// Names one cell of the grid by its column and row, both 0 to 8.
    /// </summary>
    public struct CellIndex
    {
        public CellIndex(int column, int row)
            : this()
        {
            Column = column;
            Row = row;
        }

        public int Column
        {
            get;
            private set;
        }

        public int Row
        {
            get;
            private set;
        }
    }
}
