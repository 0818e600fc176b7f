namespace Sudoku_Silverlight.Constants
{
    public static class GameConstants
    {
        /// <summary>
        /// Cell i of the game sits at column i % GridSize and row i / GridSize.
        /// </summary>
        public const int GridSize = 9;

        public const int CellCount = GridSize * GridSize;

        public const string CloseGameMessage = "A game is in progress. End it and start a new one?";

        public const string LoadGameMessage = "An unfinished game was saved. Load it?";
    }
}
