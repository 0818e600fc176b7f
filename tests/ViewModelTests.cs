/*
 * Drives the shared view-model through its event handler with the same event arguments the page
 * sends, and records every view-model event and property change it raises. Each test sets up
 * settings, calls SendStartState or starts a fresh game, clears the record, acts, and then reads
 * the latest event of a type to check the page state. The constructor attaches the recorders and
 * Dispose detaches them, because xUnit makes a new class instance for each test while the
 * view-model stays the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Sudoku_Silverlight.Model;
using Sudoku_Silverlight.Model.Enums;
using Sudoku_Silverlight.Model.Structures;
using Sudoku_Silverlight.View.CustomEventArgs;
using Sudoku_Silverlight.View.Enums;
using Sudoku_Silverlight.ViewModel;
using Sudoku_Silverlight.ViewModel.CustomEventArgs;
using Sudoku_Silverlight.ViewModel.Enums;
using Xunit;

namespace Sudoku_Silverlight.Tests
{
    // Drives the one view-model with MainPage's ViewEventArgs, and reads what the page would get.
    public class ViewModelTests : IDisposable
    {
        private readonly ViewModelClass _viewModel = ViewModelClass.GetInstance();

        /// <summary>
        /// Record and Raised lock this list, so an add from another thread never overlaps a read.
        /// </summary>
        private readonly List<ViewModelEventArgs> _events = new List<ViewModelEventArgs>();

        private readonly List<string> _changed = new List<string>();

        public ViewModelTests()
        {
            _viewModel.ViewModelEvent += Record;
            _viewModel.PropertyChanged += RecordChange;
        }

        public void Dispose()
        {
            _viewModel.ViewModelEvent -= Record;
            _viewModel.PropertyChanged -= RecordChange;
        }

        [Fact]
        public void StartSendsTheSavedStateAndOffersTheSavedGame()
        {
            // Level 3 and a saved game make the start state offer to load that game.
            GameSettings.Write(SettingsEnum.Level, 3);
            GameSettings.Write(SettingsEnum.GamesLevel4, 7);
            GameSettings.Write(SettingsEnum.CurrentGame, PuzzleTests.MakeTestPuzzle().ToString());

            _viewModel.SendStartState();

            Assert.Equal(3, Last(ViewModelEventEnum.SetDifficultyLevel).Value);
            // The test expects one SetGameCount per level, in level order. So index 4 is the fifth
            // level, whose count is stored under GamesLevel4.
            Assert.Equal(7, Raised(ViewModelEventEnum.SetGameCount)[4].Value);
            // While the saved game is on offer, controls stay disabled, the grid stays hidden and
            // Start stays unavailable.
            AssertState(false, false, StartButtonStateEnum.Disable);
            Assert.Equal(MsgBoxCallerEnum.Load, Last(ViewModelEventEnum.InvokeMessageBox).MsgBoxCaller);

            // Cancel discards the saved game.
            Send(new ViewEventArgs(MsgBoxCallerEnum.Load, false));
            Assert.Null(GameSettings.Read<string>(SettingsEnum.CurrentGame, null));
        }

        [Fact]
        public void NewLevelMakesAPuzzleThatWaitsForStart()
        {
            GameSettings.Write(SettingsEnum.Level, 2);
            _viewModel.SendStartState();
            _events.Clear();

            // The page's echo of the level, and no level, start nothing.
            Send(new ViewEventArgs(2));
            Send(new ViewEventArgs(-1));
            Send(new ViewEventArgs(5));
            Assert.Empty(_events);

            // Level 0 is the very easy level, which the test expects to give exactly 46 givens.
            // The new puzzle waits with the clock at zero and the grid hidden.
            Send(new ViewEventArgs(0));
            Assert.Contains("Cells", _changed);
            Assert.Equal(46, _viewModel.Cells.Count(cell => cell.State == CellStateEnum.Answer));
            Assert.Equal("00:00:00", Last(ViewModelEventEnum.SetElapsedTime).Message);
            AssertState(false, false, StartButtonStateEnum.Start);
        }

        [Fact]
        public void CloseMessageBoxAsksBeforeAGameInProgressEnds()
        {
            GameSettings.Write(SettingsEnum.Level, 1);
            _viewModel.SendStartState();
            StartNewGame();
            List<Cell> cells = _viewModel.Cells;

            // Choosing level 2 while a level 1 game runs asks first. Cancel keeps the very same
            // cell list.
            Send(new ViewEventArgs(2));
            Assert.Equal(MsgBoxCallerEnum.Close, Last(ViewModelEventEnum.InvokeMessageBox).MsgBoxCaller);
            Send(new ViewEventArgs(MsgBoxCallerEnum.Close, false));
            Assert.Same(cells, _viewModel.Cells);
            // The level list goes back to the kept game's level.
            Assert.Equal(1, Last(ViewModelEventEnum.SetDifficultyLevel).Value);

            // New followed by OK replaces the list, so a new puzzle arrives as a new Cells object.
            Send(ViewEventEnum.NewButtonClicked);
            Send(new ViewEventArgs(MsgBoxCallerEnum.Close, true));
            Assert.NotSame(cells, _viewModel.Cells);
        }

        [Fact]
        public void StartPauseAndResumeRunTheClockOnlyWhileTheGameRuns()
        {
            NewGame();
            Send(ViewEventEnum.StartButtonClicked);
            AssertState(true, true, StartButtonStateEnum.Pause);
            // Each running stretch lasts 1.5 seconds and the pause 1.2 seconds, each half a second
            // or more away from a whole second. Two ticks rather than four show that only running
            // time is counted.
            Thread.Sleep(1500);
            Send(ViewEventEnum.StartButtonClicked);
            AssertState(false, false, StartButtonStateEnum.Resume);
            Thread.Sleep(1200);
            Send(ViewEventEnum.StartButtonClicked);
            AssertState(true, true, StartButtonStateEnum.Pause);
            Thread.Sleep(1500);

            Assert.Equal(new[] { "00:00:01", "00:00:02" }, Raised(ViewModelEventEnum.SetElapsedTime).Select(e => e.Message));
            // Only the start clears the check boxes.
            Assert.Single(Raised(ViewModelEventEnum.ClearCheckboxes));
        }

        [Fact]
        public void NumberPadSetsAnswerClearAndHint()
        {
            StartNewGame();
            int index = BlankIndex();
            Cell cell = _viewModel.Cells[index];
            int given = _viewModel.Cells.FindIndex(c => c.State == CellStateEnum.Answer);

            // A click on a given opens no pad, so the single pad event belongs to the blank cell.
            Send(new ViewEventArgs(given % 9, given / 9));
            Send(new ViewEventArgs(index % 9, index / 9));
            CellIndex callingCell = Raised(ViewModelEventEnum.InvokeNumberPadWindow).Single().CallingCell;
            Assert.Equal(index, callingCell.Row * 9 + callingCell.Column);

            // Solution % 9 + 1 is always a different digit from 1 to 9, for example 4 gives 5 and
            // 9 gives 1. The cast relies on each number pad state having its digit's value.
            int wrong = cell.Solution % 9 + 1;
            Send(new ViewEventArgs(callingCell, (InputPadStateEnum)wrong));
            Assert.Equal(wrong.ToString(), cell.Text);
            Send(new ViewEventArgs(callingCell, InputPadStateEnum.ClearRaised));
            Assert.Equal("", cell.Text);
            Send(new ViewEventArgs(callingCell, InputPadStateEnum.HintRaised));
            Assert.Equal(CellStateEnum.Hint, cell.State);

            // A paused game opens no pad either.
            Send(ViewEventEnum.StartButtonClicked);
            Send(new ViewEventArgs(index % 9, index / 9));
            // The single pad is the one opened earlier, so the click during the pause added none.
            Assert.Single(Raised(ViewModelEventEnum.InvokeNumberPadWindow));
        }

        [Fact]
        public void EnterNotesTogglesNotesInstead()
        {
            StartNewGame();
            int index = BlankIndex();
            Send(ViewEventEnum.EnterNoteChecked);
            // With note entry checked, digits toggle notes, which are listed in ascending order.
            Enter(index, InputPadStateEnum.Number3);
            Enter(index, InputPadStateEnum.Number1);
            Assert.Equal("13", _viewModel.Cells[index].Text);

            Send(ViewEventEnum.EnterNoteUnchecked);
            // Once unchecked, the digit becomes the answer and the notes give way.
            Enter(index, InputPadStateEnum.Number3);
            Assert.Equal("3", _viewModel.Cells[index].Text);
        }

        [Fact]
        public void ShowNotesFillsTheBlankCellsAndIsKept()
        {
            StartNewGame();
            Send(ViewEventEnum.ShowNotesChecked);
            // No wrong answer is on the board, so each blank cell's candidates include its
            // solution.
            Assert.All(BlankCells(), cell => Assert.Contains(cell.Solution.ToString(), cell.Text));
            Send(ViewEventEnum.StopGame);
            // StopGame stores the show-notes choice in the settings.
            Assert.True(GameSettings.Read(SettingsEnum.ShowAllNotes, false));

            Send(ViewEventEnum.ShowNotesUnchecked);
            Assert.All(BlankCells(), cell => Assert.Equal("", cell.Text));
        }

        [Fact]
        public void ShowSolutionShowsEverySolutionUntilUnchecked()
        {
            StartNewGame();
            Send(ViewEventEnum.ShowSolutionChecked);
            // Givens show their solutions too, since the check covers every cell.
            Assert.All(_viewModel.Cells, cell => Assert.Equal(cell.Solution.ToString(), cell.Text));
            Send(ViewEventEnum.ShowSolutionUnchecked);
            Assert.All(BlankCells(), cell => Assert.Equal("", cell.Text));
        }

        [Fact]
        public void ResetEmptiesTheCellsAndRestartsTheClock()
        {
            StartNewGame();
            // Each BlankIndex call finds a new cell, because the hint, the note and the answer
            // each take their cell out of the Blank state.
            Enter(BlankIndex(), InputPadStateEnum.HintRaised);
            Send(ViewEventEnum.EnterNoteChecked);
            Enter(BlankIndex(), InputPadStateEnum.Number1);
            Send(ViewEventEnum.EnterNoteUnchecked);
            Enter(BlankIndex(), InputPadStateEnum.Number1);

            Send(ViewEventEnum.ResetButtonClicked);

            // Givens are the Answer cells. Every other cell, whether it held a hint, a note or an
            // answer, is emptied.
            Assert.All(_viewModel.Cells.Where(cell => cell.State != CellStateEnum.Answer), cell => Assert.Equal("", cell.Text));
            Assert.Equal("00:00:00", Last(ViewModelEventEnum.SetElapsedTime).Message);
            Assert.Single(Raised(ViewModelEventEnum.ClearCheckboxes));
        }

        [Fact]
        public void SolvedGameCountsAndOpensTheGameCompleteWindow()
        {
            GameSettings.Write(SettingsEnum.Level, 1);
            GameSettings.Write(SettingsEnum.GamesLevel1, 4);
            _viewModel.SendStartState();
            StartNewGame();

            // BlankIndex and BlankCells().First() both take the first blank cell in order. So each
            // pass fills that cell with its solution, until FindIndex returns -1.
            while (BlankIndex() >= 0)
                Enter(BlankIndex(), (InputPadStateEnum)BlankCells().First().Solution);

            // GamesLevel1 holds the Easy count, so 4 becomes 5 both in the event and in the
            // settings.
            Assert.Equal(DifficultyLevels.Easy, Last(ViewModelEventEnum.SetGameCount).GameLevel);
            Assert.Equal(5, Last(ViewModelEventEnum.SetGameCount).Value);
            Assert.Equal(5, GameSettings.Read(SettingsEnum.GamesLevel1, 0));
            // A finished game keeps its grid shown, with controls off and Start disabled.
            AssertState(false, true, StartButtonStateEnum.Disable);
            Assert.Single(Raised(ViewModelEventEnum.InvokeGameCompleteWindow));

            // A finished game is not kept.
            Send(ViewEventEnum.StopGame);
            Assert.Null(GameSettings.Read<string>(SettingsEnum.CurrentGame, null));
        }

        [Fact]
        public void AboutButtonOpensTheAboutBox()
        {
            Send(ViewEventEnum.AboutButtonClicked);
            Assert.Equal(ViewModelEventEnum.InvokeAboutBox, _events.Single().EventType);
        }

        [Fact]
        public void StopSavesTheUnfinishedGameThatLoadBringsBackPaused()
        {
            StartNewGame();
            Enter(BlankIndex(), InputPadStateEnum.HintRaised);
            Send(ViewEventEnum.ShowNotesChecked);
            string[] texts = _viewModel.Cells.Select(cell => cell.Text).ToArray();

            Send(ViewEventEnum.StopGame);
            // Stop came right after the start, so the saved time is still zero. It is then
            // replaced, so the load can be seen to read it.
            Assert.Equal("00:00:00", GameSettings.Read<string>(SettingsEnum.ElapsedTimeString, null));
            GameSettings.Write(SettingsEnum.ElapsedTimeString, "00:01:05");
            _viewModel.SendStartState();
            // SendStartState offers the saved game again, and OK loads it paused, with its hint
            // and notes as they were.
            Send(new ViewEventArgs(MsgBoxCallerEnum.Load, true));

            Assert.Equal(texts, _viewModel.Cells.Select(cell => cell.Text));
            Assert.Equal("00:01:05", Last(ViewModelEventEnum.SetElapsedTime).Message);
            AssertState(false, false, StartButtonStateEnum.Resume);
        }

        private void Record(object sender, ViewModelEventArgs e)
        {
            lock (_events)
                _events.Add(e);
        }

        private void RecordChange(object sender, PropertyChangedEventArgs e)
        {
            _changed.Add(e.PropertyName);
        }

        private List<ViewModelEventArgs> Raised(ViewModelEventEnum eventType)
        {
            lock (_events)
                return _events.Where(e => e.EventType == eventType).ToList();
        }

        private ViewModelEventArgs Last(ViewModelEventEnum eventType)
        {
            return Raised(eventType).Last();
        }

        private void Send(ViewEventArgs e)
        {
            // Calls the handler directly, as the page's event would.
            _viewModel.ViewEventHandler(this, e);
        }

        private void Send(ViewEventEnum eventType)
        {
            Send(new ViewEventArgs(eventType));
        }

        private void Enter(int index, InputPadStateEnum input)
        {
            // index % 9 is the column and index / 9 the row, the same split the number-pad test
            // uses for clicks.
            Send(new ViewEventArgs(new CellIndex(index % 9, index / 9), input));
        }

        private void AssertState(bool enableControls, bool showGameGrid, StartButtonStateEnum startButtonState)
        {
            // Both checks read only the latest EnableGameControls and SetStartButtonState events,
            // so earlier states do not matter.
            Assert.Equal(enableControls, Last(ViewModelEventEnum.EnableGameControls).EnableControls);
            Assert.Equal(showGameGrid, Last(ViewModelEventEnum.EnableGameControls).ShowGameGrid);
            Assert.Equal(startButtonState, Last(ViewModelEventEnum.SetStartButtonState).StartButtonState);
        }

        // A new game of the level in play, not yet started; a game in progress ends with OK.
        private void NewGame()
        {
            Send(ViewEventEnum.NewButtonClicked);
            Send(new ViewEventArgs(MsgBoxCallerEnum.Close, true));
            // Clearing the record after setup leaves only the events that the test itself causes.
            _events.Clear();
        }

        private void StartNewGame()
        {
            NewGame();
            Send(ViewEventEnum.StartButtonClicked);
            _events.Clear();
        }

        private int BlankIndex()
        {
            return _viewModel.Cells.FindIndex(cell => cell.State == CellStateEnum.Blank);
        }

        private IEnumerable<Cell> BlankCells()
        {
            return _viewModel.Cells.Where(cell => cell.State == CellStateEnum.Blank);
        }
    }
}
