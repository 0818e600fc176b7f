/*
 * Checks the puzzle maker and the puzzle model against fixed grids. The maker test builds a puzzle
 * at each level, checks that its solution is a valid grid, and uses Solve to confirm that the
 * givens have exactly one solution, equal to the stored one. The puzzle tests share one small
 * puzzle built from a shifted-row grid, and check notes, candidate display, completion and the
 * save string round trip.
 */
using System;
using System.Linq;
using Sudoku_Silverlight.Model;
using Sudoku_Silverlight.Model.Enums;
using Xunit;

// The view-model is one shared instance and the settings one shared file: the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sudoku_Silverlight.Tests
{
    public class PuzzleMakerTests
    {
        [Theory]
        [InlineData(DifficultyLevels.VeryEasy, 46)]
        [InlineData(DifficultyLevels.Easy, 38)]
        [InlineData(DifficultyLevels.Medium, 32)]
        [InlineData(DifficultyLevels.Hard, 28)]
        [InlineData(DifficultyLevels.Expert, 24)]
        public void MadePuzzleHasOneSolutionThatAgreesWithItsGivens(DifficultyLevels level, int levelGivens)
        {
            PuzzleMaker maker = new PuzzleMaker();
            Puzzle puzzle = maker.MakePuzzle(level);
            int[] solution = puzzle.Cells.Select(cell => cell.Solution).ToArray();
            int[] givens = puzzle.Cells.Select(cell => cell.Value).ToArray();

            // No two cells of a row, column or box hold the same digit.
            for (int i = 0; i < 81; i++)
            {
                Assert.InRange(solution[i], 1, 9);
                for (int j = i + 1; j < 81; j++)
                {
                    // Cells i and j share a box when they are in the same band of three rows (i /
                    // 27) and the same stack of three columns (i % 9 / 3). For example, cells 10
                    // and 20 both give band 0 and stack 0.
                    if (i / 9 == j / 9 || i % 9 == j % 9 || (i / 27 == j / 27 && i % 9 / 3 == j % 9 / 3))
                        Assert.NotEqual(solution[i], solution[j]);
                }
            }
            // Solve gets a copy because, as the next lines show, it fills the array it is given.
            // With a cap of 2, a result of 1 means the givens have exactly one solution.
            Assert.Equal(1, maker.Solve((int[])givens.Clone(), 2));
            int[] solved = (int[])givens.Clone();
            maker.Solve(solved, 1);
            Assert.Equal(solution, solved);

            int count = givens.Count(value => value != 0);
            Assert.InRange(count, levelGivens, 81);
            // Where the maker stopped early, no given can go without a second solution.
            for (int i = 0; i < 81 && count > levelGivens; i++)
            {
                int[] fewer = (int[])givens.Clone();
                fewer[i] = 0;
                // Clearing a cell that is already zero leaves the puzzle unchanged, so it still
                // has one solution. Clearing a given must let in a second solution, or the puzzle
                // would still have a removable given while above the level's count.
                Assert.Equal(givens[i] == 0 ? 1 : 2, maker.Solve(fewer, 2));
            }
        }
    }

    /// <summary>
    /// Each row is the row above shifted three places, plus one more at each band of three rows.
    /// Cell 18 gives (6 + 0 + 0) % 9 + 1 = 7, and cell 27 gives (9 + 1 + 0) % 9 + 1 = 2.
    /// </summary>
    public class PuzzleTests
    {
        // Rows 0 and 1 are 123456789 and 456789123.
        internal static readonly int[] TestSolution =
            Enumerable.Range(0, 81).Select(i => (i / 9 * 3 + i / 27 + i % 9) % 9 + 1).ToArray();

        // Given: row 0 but its first cell, and the first cell of row 2 (7).
        internal static Puzzle MakeTestPuzzle()
        {
            return new Puzzle(TestSolution, TestSolution.Select((value, i) => (i > 0 && i < 9) || i == 18 ? value : 0).ToArray());
        }

        [Fact]
        public void NotesToggleOnlyInBlankOrNotesCells()
        {
            Puzzle puzzle = MakeTestPuzzle();
            puzzle.ToggleNote(9, 7);
            puzzle.ToggleNote(9, 1);
            // The text lists the notes in ascending order, whatever order they were toggled in.
            Assert.Equal("17", puzzle.Cells[9].Text);
            puzzle.ToggleNote(9, 7);
            puzzle.ToggleNote(9, 1);
            Assert.Equal(CellStateEnum.Blank, puzzle.Cells[9].State);

            puzzle.ToggleNote(1, 5);
            Assert.Equal("2", puzzle.Cells[1].Text);
        }

        [Fact]
        public void ShowNotesGivesEachBlankCellItsPossibleDigits()
        {
            Puzzle puzzle = MakeTestPuzzle();
            puzzle.SetAnswer(9, 5);
            puzzle.ToggleNote(20, 3);
            puzzle.ShowNotes = true;

            // Row 0 holds 2 to 9; column 0 holds the wrong 5 and 7; box 0 holds 2, 3, 5 and 7.
            Assert.Equal("1", puzzle.Cells[0].Text);
            // Cell 10 loses 2 and 3 from box 0, 5 from the wrong answer in cell 9, and 7 from cell
            // 18. So its own solution 5 drops out, because candidates come from entered digits,
            // not from solutions.
            Assert.Equal("14689", puzzle.Cells[10].Text);
            Assert.Equal("1234689", puzzle.Cells[27].Text);
            Assert.Equal("3", puzzle.Cells[20].Text);
        }

        [Fact]
        public void CompleteOnlyWhenEveryCellHoldsItsSolution()
        {
            Puzzle puzzle = MakeTestPuzzle();
            for (int i = 10; i < 81; i++)
                puzzle.SetAnswer(i, TestSolution[i]);
            // With the givens, every cell except cell 0 now holds its solution, counting the hint,
            // so cell 0 alone decides the result.
            puzzle.SetHint(9);
            puzzle.SetAnswer(0, 2);
            Assert.False(puzzle.IsComplete);

            puzzle.SetAnswer(0, 1);
            Assert.True(puzzle.IsComplete);
        }

        [Fact]
        public void SavedStringRestoresTheGame()
        {
            Puzzle puzzle = MakeTestPuzzle();
            puzzle.SetAnswer(9, 5);
            puzzle.SetAnswer(10, 5);
            puzzle.SetHint(11);
            puzzle.ToggleNote(12, 9);
            puzzle.ToggleNote(12, 1);

            Func<Cell, string> describe = cell =>
                string.Join(",", cell.Solution, cell.State, cell.UserValue, cell.Notes, cell.Text);
            Assert.Equal(puzzle.Cells.Select(describe), new Puzzle(puzzle.ToString()).Cells.Select(describe));
        }
    }
}
