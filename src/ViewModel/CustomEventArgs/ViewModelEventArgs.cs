/*
 * Carries one view-model event to the page. ViewModelClass builds it with the constructor for that
 * event and raises it through ViewModelEvent, so one type serves message boxes, the number pad,
 * the clock text, the level, the counters, the Start button and the controls. Message and Value
 * are shared: Message holds a message-box text or an elapsed time, and Value holds a level index
 * or a game count.
 */
using System;
using Sudoku_Silverlight.Model.Enums;
using Sudoku_Silverlight.Model.Structures;
using Sudoku_Silverlight.ViewModel.Enums;

namespace Sudoku_Silverlight.ViewModel.CustomEventArgs
{
    /// <summary>
    /// Each constructor fixes EventType and sets only the properties that event carries; the rest
    /// keep their defaults, so handlers should read them according to EventType.
    /// </summary>
    public class ViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// For the events that carry nothing: ClearCheckboxes, InvokeAboutBox and
        /// InvokeGameCompleteWindow.
        /// </summary>
        public ViewModelEventArgs(ViewModelEventEnum eventType)
        {
            EventType = eventType;
        }

        /// <summary>
        /// ViewModelClass sends (false, false) while no game runs or it is paused, and (true, true)
        /// while it runs. It sends (false, true) when the game is complete, so the solved grid
        /// stays visible with the controls off.
        /// </summary>
        public ViewModelEventArgs(bool enableControls, bool showGameGrid)
        {
            EventType = ViewModelEventEnum.EnableGameControls;
            EnableControls = enableControls;
            ShowGameGrid = showGameGrid;
        }

        /// <summary>
        /// MsgBoxCaller tells MessageBoxAnswered which question the answer belongs to: Close leads
        /// to a new game, and any other caller leads to loading the saved game.
        /// </summary>
        public ViewModelEventArgs(MsgBoxCallerEnum msgBoxCaller, string message)
        {
            EventType = ViewModelEventEnum.InvokeMessageBox;
            MsgBoxCaller = msgBoxCaller;
            Message = message;
        }

        /// <summary>
        /// This is sent only for a non-given cell clicked while the game runs; InputPad keeps this
        /// cell as CallingCell.
        /// </summary>
        public ViewModelEventArgs(CellIndex callingCell)
        {
            EventType = ViewModelEventEnum.InvokeNumberPadWindow;
            CallingCell = callingCell;
        }

        /// <summary>
        /// The level's index goes into Value.
        /// </summary>
        public ViewModelEventArgs(DifficultyLevels level)
        {
            EventType = ViewModelEventEnum.SetDifficultyLevel;
            Value = (int)level;
        }

        /// <summary>
        /// The text comes from GameClock as 00:00:00, or is read back from the saved settings when
        /// a game loads.
        /// </summary>
        public ViewModelEventArgs(string elapsedTime)
        {
            EventType = ViewModelEventEnum.SetElapsedTime;
            Message = elapsedTime;
        }

        /// <summary>
        /// Here Value holds the solved-game count, not a level index; for example, (Expert, 3).
        /// </summary>
        public ViewModelEventArgs(DifficultyLevels gameLevel, int gameCount)
        {
            EventType = ViewModelEventEnum.SetGameCount;
            GameLevel = gameLevel;
            Value = gameCount;
        }

        /// <summary>
        /// ViewModelClass sends this each time _startButtonState changes, so the page's button
        /// follows the game's state.
        /// </summary>
        public ViewModelEventArgs(StartButtonStateEnum startButtonState)
        {
            EventType = ViewModelEventEnum.SetStartButtonState;
            StartButtonState = startButtonState;
        }

        public ViewModelEventEnum EventType
        {
            get;
            private set;
        }

        public bool EnableControls
        {
            get;
            private set;
        }

        public bool ShowGameGrid
        {
            get;
            private set;
        }

        public MsgBoxCallerEnum MsgBoxCaller
        {
            get;
            private set;
        }

        public string Message
        {
            get;
            private set;
        }

        public CellIndex CallingCell
        {
            get;
            private set;
        }

        public int Value
        {
            get;
            private set;
        }

        public DifficultyLevels GameLevel
        {
            get;
            private set;
        }

        public StartButtonStateEnum StartButtonState
        {
            get;
            private set;
        }
    }
}
