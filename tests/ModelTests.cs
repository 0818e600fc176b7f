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

            for (int i = 0; i < 81; i++)
            {
                Assert.InRange(solution[i], 1, 9);
                for (int j = i + 1; j < 81; j++)
                {
                    if (i / 9 == j / 9 || i % 9 == j % 9 || (i / 27 == j / 27 && i % 9 / 3 == j % 9 / 3))
                        Assert.NotEqual(solution[i], solution[j]);
                }
            }
            Assert.Equal(1, maker.Solve((int[])givens.Clone(), 2));
            int[] solved = (int[])givens.Clone();
            maker.Solve(solved, 1);
            Assert.Equal(solution, solved);

            int count = givens.Count(value => value != 0);
            Assert.InRange(count, levelGivens, 81);
            if (count > levelGivens)
            {
                // The maker stopped early: no given can go without a second solution.
                for (int i = 0; i < 81; i++)
                {
                    if (givens[i] == 0)
                        continue;
                    int[] fewer = (int[])givens.Clone();
                    fewer[i] = 0;
                    Assert.Equal(2, maker.Solve(fewer, 2));
                }
            }
        }
    }

    public class PuzzleTests
    {
        // Rows 0 and 1 of TestSolution are 123456789 and 456789123.
        internal static readonly int[] TestSolution =
            Enumerable.Range(0, 81).Select(i => (i / 9 * 3 + i / 27 + i % 9) % 9 + 1).ToArray();

        // Given: row 0 but its first cell, and the first cell of row 2 (7).
        internal static Puzzle MakeTestPuzzle()
        {
            int[] givens = TestSolution.Select((value, i) => (i > 0 && i < 9) || i == 18 ? value : 0).ToArray();
            return new Puzzle(TestSolution, givens);
        }

        [Fact]
        public void DigitHintAndClearSetTheCell()
        {
            Puzzle puzzle = MakeTestPuzzle();
            Cell cell = puzzle.Cells[9];

            puzzle.ToggleNote(9, 2);
            puzzle.SetAnswer(9, 5);
            Assert.Equal(CellStateEnum.UserInputIncorrect, cell.State);
            Assert.Equal(0, cell.Notes);
            Assert.Equal("5", cell.Text);

            puzzle.SetAnswer(9, 4);
            Assert.Equal(CellStateEnum.UserInputCorrect, cell.State);
            Assert.Equal("4", cell.Text);

            puzzle.Clear(9);
            Assert.Equal(CellStateEnum.Blank, cell.State);
            Assert.Equal("", cell.Text);

            puzzle.SetHint(9);
            Assert.Equal(CellStateEnum.Hint, cell.State);
            Assert.Equal("4", cell.Text);
        }

        [Fact]
        public void NotesToggleOnlyInBlankOrNotesCells()
        {
            Puzzle puzzle = MakeTestPuzzle();
            Cell cell = puzzle.Cells[9];

            puzzle.ToggleNote(9, 7);
            puzzle.ToggleNote(9, 1);
            Assert.Equal(CellStateEnum.Notes, cell.State);
            Assert.Equal("17", cell.Text);

            puzzle.ToggleNote(9, 7);
            puzzle.ToggleNote(9, 1);
            Assert.Equal(CellStateEnum.Blank, cell.State);
            Assert.Equal("", cell.Text);

            puzzle.ToggleNote(1, 5);
            Assert.Equal(CellStateEnum.Answer, puzzle.Cells[1].State);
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
            Assert.Equal("14689", puzzle.Cells[10].Text);
            Assert.Equal("1234689", puzzle.Cells[27].Text);
            Assert.Equal("3", puzzle.Cells[20].Text);

            puzzle.ShowSolution = true;
            Assert.Equal(TestSolution.Select(value => value.ToString()), puzzle.Cells.Select(cell => cell.Text));
            puzzle.ShowSolution = false;
            puzzle.ShowNotes = false;
            Assert.Equal("", puzzle.Cells[10].Text);
            Assert.Equal("5", puzzle.Cells[9].Text);
        }

        [Fact]
        public void ResetEmptiesAllButTheGivens()
        {
            Puzzle puzzle = MakeTestPuzzle();
            puzzle.SetAnswer(9, 5);
            puzzle.SetHint(10);
            puzzle.ToggleNote(11, 1);

            puzzle.Reset();

            Assert.Equal(72, puzzle.Cells.Count(cell => cell.State == CellStateEnum.Blank));
            Assert.Equal(9, puzzle.Cells.Count(cell => cell.State == CellStateEnum.Answer));
            Assert.All(puzzle.Cells.Skip(9).Take(3), cell => Assert.Equal("", cell.Text));
        }

        [Fact]
        public void CompleteOnlyWhenEveryCellHoldsItsSolution()
        {
            Puzzle puzzle = MakeTestPuzzle();
            for (int i = 0; i < 81; i++)
            {
                if (puzzle.Cells[i].State == CellStateEnum.Blank)
                    puzzle.SetAnswer(i, TestSolution[i]);
            }
            puzzle.SetHint(0);
            puzzle.SetAnswer(80, TestSolution[80] % 9 + 1);
            Assert.False(puzzle.IsComplete);

            puzzle.SetAnswer(80, TestSolution[80]);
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

            Puzzle restored = new Puzzle(puzzle.ToString());

            Func<Cell, string> describe = cell =>
                string.Join(",", cell.Solution, cell.State, cell.UserValue, cell.Notes, cell.Text);
            Assert.Equal(puzzle.Cells.Select(describe), restored.Cells.Select(describe));
        }
    }

    public class GameSettingsTests
    {
        [Fact]
        public void SettingsAreReadBackUnderTheirNames()
        {
            GameSettings.Write(SettingsEnum.GamesLevel2, 12);
            GameSettings.Write(SettingsEnum.ElapsedTime, TimeSpan.FromHours(30).Ticks);
            GameSettings.Write(SettingsEnum.ShowAllNotes, true);
            GameSettings.Write(SettingsEnum.CurrentGame, "game");
            GameSettings.Remove(SettingsEnum.CurrentGame);
            GameSettings.Save();

            Assert.Equal(12, GameSettings.Read(SettingsEnum.GamesLevel2, 0));
            Assert.Equal(TimeSpan.FromHours(30).Ticks, GameSettings.Read(SettingsEnum.ElapsedTime, 0L));
            Assert.True(GameSettings.Read(SettingsEnum.ShowAllNotes, false));
            Assert.Null(GameSettings.Read<string>(SettingsEnum.CurrentGame, null));
        }
    }
}
