using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sudoku_Silverlight.Constants;
using Sudoku_Silverlight.Model;
using Sudoku_Silverlight.Model.Enums;
using Sudoku_Silverlight.Model.Structures;
using Sudoku_Silverlight.View.CustomEventArgs;
using Sudoku_Silverlight.View.Enums;
using Sudoku_Silverlight.ViewModel.CustomEventArgs;
using Sudoku_Silverlight.ViewModel.Enums;
#if SILVERLIGHT
using Sudoku_Silverlight.View;
#endif

namespace Sudoku_Silverlight.ViewModel
{
    /// <summary>
    /// Turns view events into game moves, and the game's state into view-model events.
    /// </summary>
    public class ViewModelClass : INotifyPropertyChanged
    {
        #region Members

        private static ViewModelClass _instance;

        private readonly PuzzleMaker _puzzleMaker = new PuzzleMaker();

        private readonly GameClock _clock = new GameClock();

        // The solved games of each level, by the level's index.
        private readonly int[] _gameCounts = new int[(int)DifficultyLevels.Expert + 1];

        private Puzzle _puzzle;

        private DifficultyLevels _level;

        // The level that a new game takes once the Close message box is answered OK.
        private DifficultyLevels _newLevel;

        // Also the game's state: Start before its first start, Pause while it runs, Resume while
        // it is paused, Disable with no game or a completed one.
        private StartButtonStateEnum _startButtonState = StartButtonStateEnum.Disable;

        private bool _enterNotes;

        #endregion

        #region Events

        public event EventHandler<ViewModelEventArgs> ViewModelEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Ctors

        private ViewModelClass()
        {
            _clock.Tick += new EventHandler(Clock_Tick);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The game's 81 cells, index row * 9 + column, for the page's bindings.
        /// </summary>
        public List<Cell> Cells
        {
            get;
            private set;
        }

#if SILVERLIGHT
        public MainPage View
        {
            set
            {
                value.ViewEvent += new EventHandler<ViewEventArgs>(ViewEventHandler);
                SendStartState();
            }
        }
#endif

        #endregion

        #region Public Methods

        public static ViewModelClass GetInstance()
        {
            if (_instance == null)
                _instance = new ViewModelClass();
            return _instance;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The saved level and counters, controls off, grid hidden, Start disabled, and a saved
        /// unfinished game offered back.
        /// </summary>
        internal void SendStartState()
        {
            _level = (DifficultyLevels)GameSettings.Read(SettingsEnum.Level, 0);
            RaiseEvent(new ViewModelEventArgs(_level));
            for (DifficultyLevels level = DifficultyLevels.VeryEasy; level <= DifficultyLevels.Expert; level++)
            {
                _gameCounts[(int)level] = GameSettings.Read(GamesKey(level), 0);
                RaiseEvent(new ViewModelEventArgs(level, _gameCounts[(int)level]));
            }
            RaiseEvent(new ViewModelEventArgs(false, false));
            SetStartButtonState(StartButtonStateEnum.Disable);
            if (GameSettings.Read<string>(SettingsEnum.CurrentGame, null) != null)
                RaiseEvent(new ViewModelEventArgs(MsgBoxCallerEnum.Load, GameConstants.LoadGameMessage));
        }

        internal void ViewEventHandler(object sender, ViewEventArgs e)
        {
            int index = e.Row * GameConstants.GridSize + e.Col;
            switch (e.ViewEventType)
            {
                case ViewEventEnum.AboutButtonClicked:
                    RaiseEvent(new ViewModelEventArgs(ViewModelEventEnum.InvokeAboutBox));
                    break;
                case ViewEventEnum.CellClicked:
                    if (_startButtonState == StartButtonStateEnum.Pause && _puzzle.Cells[index].State != CellStateEnum.Answer)
                        RaiseEvent(new ViewModelEventArgs(new CellIndex(e.Col, e.Row)));
                    break;
                case ViewEventEnum.ComboBoxSelected:
                    // The page echoes SetDifficultyLevel back here.
                    if (e.SelectedIndex >= 0 && e.SelectedIndex <= (int)DifficultyLevels.Expert && e.SelectedIndex != (int)_level)
                        AskNewGame((DifficultyLevels)e.SelectedIndex);
                    break;
                case ViewEventEnum.EnterNoteChecked:
                    _enterNotes = true;
                    break;
                case ViewEventEnum.EnterNoteUnchecked:
                    _enterNotes = false;
                    break;
                case ViewEventEnum.InputPadResult:
                    EnterInput(index, e.InputPadResult);
                    break;
                case ViewEventEnum.MessageBoxResult:
                    MessageBoxAnswered(e.MessageBoxSource, e.MyMsgBoxResult == true);
                    break;
                case ViewEventEnum.NewButtonClicked:
                    AskNewGame(_level);
                    break;
                case ViewEventEnum.ResetButtonClicked:
                    ResetGame();
                    break;
                case ViewEventEnum.StartButtonClicked:
                    StartPauseResume();
                    break;
                case ViewEventEnum.ShowNotesChecked:
                    _puzzle.ShowNotes = true;
                    break;
                case ViewEventEnum.ShowNotesUnchecked:
                    _puzzle.ShowNotes = false;
                    break;
                case ViewEventEnum.ShowSolutionChecked:
                    _puzzle.ShowSolution = true;
                    break;
                case ViewEventEnum.ShowSolutionUnchecked:
                    _puzzle.ShowSolution = false;
                    break;
                case ViewEventEnum.StopGame:
                    _clock.Stop();
                    SaveSettings();
                    break;
            }
        }

        #endregion

        #region Private Methods

        private static SettingsEnum GamesKey(DifficultyLevels level)
        {
            return (SettingsEnum)((int)SettingsEnum.GamesLevel0 + (int)level);
        }

        private void Clock_Tick(object sender, EventArgs e)
        {
            RaiseEvent(new ViewModelEventArgs(_clock.ElapsedTimeString));
        }

        private void AskNewGame(DifficultyLevels level)
        {
            _newLevel = level;
            if (_startButtonState == StartButtonStateEnum.Disable)
                NewGame();
            else
                RaiseEvent(new ViewModelEventArgs(MsgBoxCallerEnum.Close, GameConstants.CloseGameMessage));
        }

        private void MessageBoxAnswered(MsgBoxCallerEnum source, bool ok)
        {
            if (source == MsgBoxCallerEnum.Close)
            {
                if (ok)
                    NewGame();
                else
                    RaiseEvent(new ViewModelEventArgs(_level));
            }
            else if (ok)
                LoadGame();
            else
            {
                GameSettings.Remove(SettingsEnum.CurrentGame);
                GameSettings.Save();
            }
        }

        private void NewGame()
        {
            _level = _newLevel;
            ShowGame(_puzzleMaker.MakePuzzle(_level), TimeSpan.Zero, StartButtonStateEnum.Start);
            RaiseEvent(new ViewModelEventArgs(_clock.ElapsedTimeString));
        }

        private void LoadGame()
        {
            ShowGame(new Puzzle(GameSettings.Read<string>(SettingsEnum.CurrentGame, null)),
                new TimeSpan(GameSettings.Read(SettingsEnum.ElapsedTime, 0L)), StartButtonStateEnum.Resume);
            _puzzle.ShowNotes = GameSettings.Read(SettingsEnum.ShowAllNotes, false);
            RaiseEvent(new ViewModelEventArgs(GameSettings.Read(SettingsEnum.ElapsedTimeString, string.Empty)));
        }

        /// <summary>
        /// Makes puzzle the current game, its clock stopped at elapsed, the grid hidden.
        /// </summary>
        private void ShowGame(Puzzle puzzle, TimeSpan elapsed, StartButtonStateEnum startButtonState)
        {
            _puzzle = puzzle;
            Cells = puzzle.Cells;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs("Cells"));
            _clock.Reset(elapsed);
            SetStartButtonState(startButtonState);
            RaiseEvent(new ViewModelEventArgs(false, false));
        }

        private void StartPauseResume()
        {
            if (_startButtonState == StartButtonStateEnum.Pause)
            {
                _clock.Stop();
                RaiseEvent(new ViewModelEventArgs(false, false));
                SetStartButtonState(StartButtonStateEnum.Resume);
            }
            else
            {
                if (_startButtonState == StartButtonStateEnum.Start)
                    RaiseEvent(new ViewModelEventArgs(ViewModelEventEnum.ClearCheckboxes));
                _clock.Start();
                RaiseEvent(new ViewModelEventArgs(true, true));
                SetStartButtonState(StartButtonStateEnum.Pause);
            }
        }

        private void ResetGame()
        {
            _puzzle.Reset();
            _clock.Reset(TimeSpan.Zero);
            _clock.Start();
            RaiseEvent(new ViewModelEventArgs(_clock.ElapsedTimeString));
            RaiseEvent(new ViewModelEventArgs(ViewModelEventEnum.ClearCheckboxes));
        }

        private void EnterInput(int index, InputPadStateEnum input)
        {
            if (input == InputPadStateEnum.HintRaised)
                _puzzle.SetHint(index);
            else if (input == InputPadStateEnum.ClearRaised)
                _puzzle.Clear(index);
            else if (_enterNotes)
                _puzzle.ToggleNote(index, (int)input);
            else
                _puzzle.SetAnswer(index, (int)input);

            if (_puzzle.IsComplete)
                CompleteGame();
        }

        private void CompleteGame()
        {
            _clock.Stop();
            _gameCounts[(int)_level]++;
            RaiseEvent(new ViewModelEventArgs(_level, _gameCounts[(int)_level]));
            RaiseEvent(new ViewModelEventArgs(false, true));
            SetStartButtonState(StartButtonStateEnum.Disable);
            SaveSettings();
            RaiseEvent(new ViewModelEventArgs(ViewModelEventEnum.InvokeGameCompleteWindow));
        }

        /// <summary>
        /// The level and counters always, the game while it is unfinished.
        /// </summary>
        private void SaveSettings()
        {
            GameSettings.Write(SettingsEnum.Level, (int)_level);
            for (DifficultyLevels level = DifficultyLevels.VeryEasy; level <= DifficultyLevels.Expert; level++)
                GameSettings.Write(GamesKey(level), _gameCounts[(int)level]);
            if (_startButtonState == StartButtonStateEnum.Disable)
                GameSettings.Remove(SettingsEnum.CurrentGame);
            else
            {
                GameSettings.Write(SettingsEnum.CurrentGame, _puzzle.ToString());
                GameSettings.Write(SettingsEnum.ElapsedTime, _clock.Elapsed.Ticks);
                GameSettings.Write(SettingsEnum.ElapsedTimeString, _clock.ElapsedTimeString);
                GameSettings.Write(SettingsEnum.ShowAllNotes, _puzzle.ShowNotes);
            }
            GameSettings.Save();
        }

        private void SetStartButtonState(StartButtonStateEnum state)
        {
            _startButtonState = state;
            RaiseEvent(new ViewModelEventArgs(state));
        }

        private void RaiseEvent(ViewModelEventArgs e)
        {
            EventHandler<ViewModelEventArgs> handler = ViewModelEvent;
            if (handler != null)
                handler(this, e);
        }

        #endregion
    }
}
