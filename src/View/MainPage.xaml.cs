/*
 * Code-behind for the Sudoku main page. It turns control input into ViewEventArgs raised through
 * ViewEvent: buttons, checkboxes, the difficulty combo box, 81 cell buttons and the closing of
 * dialogs. It also listens to the view model's ViewModelEvent and applies each notification to the
 * controls. On Loaded it first fills the difficulty combo box from the DifficultyLevels names,
 * then gets the view model from ViewModelClass.GetInstance, subscribes to it, sets itself as the
 * model's View and makes the model the page DataContext. Every UI update requested by the view
 * model goes through a wrapper that runs the matching UI-prefixed method directly when
 * Dispatcher.CheckAccess is true, or queues it with BeginInvoke otherwise, so those notifications
 * may arrive on any thread. The message box and number pad report their results through Closed
 * handlers, which raise further view events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Sudoku_Silverlight.Model;
using Sudoku_Silverlight.ViewModel;
using Sudoku_Silverlight.View.Enums;
using Sudoku_Silverlight.View.CustomEventArgs;
using Sudoku_Silverlight.ViewModel.Enums;
using Sudoku_Silverlight.ViewModel.CustomEventArgs;
using Sudoku_Silverlight.Constants;
using Sudoku_Silverlight.Model.Enums;
using Sudoku_Silverlight.Model.Structures;
using System.Diagnostics;
using System.Windows.Threading;

namespace Sudoku_Silverlight.View
{
    public partial class MainPage : UserControl
    {

        #region Members

        /// <summary>
        /// Delegate types whose signatures match the UI-prefixed methods below, so those methods
        /// can be queued with Dispatcher.BeginInvoke together with an object[] holding their
        /// arguments.
        /// </summary>
        delegate void EnableGameControlsDelegate(bool bEnable, bool bShowGrid);

        delegate void SetDifficultyLevelDelegate(int index);

        delegate void SetGameCounterDelegate(DifficultyLevels level, int value);

        delegate void SetStartButtonStateDelegate(StartButtonStateEnum state);

        delegate void SetTextBlockContentDelegate(TextBlock target, string value);

        delegate void ShowMessageBoxDelegate(MsgBoxCallerEnum source, string message);

        delegate void ShowNumberPadDelegate(CellIndex callingCell);

        /// <summary>
        /// Assigned only in InitViewModel during Loaded, so it is null until the page has loaded.
        /// UIShowGameCompleteDialog hands this reference to the dialog it creates.
        /// </summary>
        private ViewModelClass _viewModel;

        /// <summary>
        /// List of values (labels) for our game options. 
        /// </summary>
        private ObservableCollection<string> _levels;

        #endregion

        #region Events

        /// <summary>
        /// The page's only outward channel. Every user action ends in RaiseEvent(ViewEventArgs),
        /// which fires this event; if nothing has subscribed, the action is silently dropped.
        /// </summary>
        public event EventHandler<ViewEventArgs> ViewEvent;

        #endregion

        #region Ctors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MainPage()
        {
            // Creates the named controls declared in XAML. Nothing that touches GameLevel, the
            // checkboxes or the buttons may run before this call, which is why the rest of the
            // setup waits for Loaded.
            InitializeComponent();

            // Combo box and view model setup are deferred to Loaded instead of running in the
            // constructor.
            Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        #endregion        

        #region Private Functions

        #region Control Event Handlers

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // GameLevel gets its own locally set DataContext here. A local DataContext takes
            // precedence over an inherited one, so the page-level DataContext assigned on the next
            // line does not replace the list of level names.
            InitComboBox();
            // InitViewModel both subscribes to the view model and returns it, so page bindings
            // resolve against the same instance that sends notifications.
            DataContext = InitViewModel();
        }

        /// <summary>
        /// Start new game
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.NewButtonClicked);
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            // The page only reports the click; what it means (start, pause or resume) is decided
            // elsewhere, and the button label is changed later through SetStartButtonState.
            RaiseEvent(ViewEventEnum.StartButtonClicked);
        }

        /// <summary>
        /// Resets current game
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.ResetButtonClicked);
        }        

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.AboutButtonClicked);
        }

        /// <summary>
        /// Each checkbox raises a separate event type for checked and unchecked. Programmatic
        /// changes to IsChecked also reach these handlers, because UIClearCheckboxes relies on
        /// that.
        /// </summary>
        private void EnterNotes_Checked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.EnterNoteChecked);
        }

        private void EnterNotes_Unchecked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.EnterNoteUnchecked);
        }

        private void ShowSolution_Checked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.ShowSolutionChecked);
        }

        private void ShowSolution_Unchecked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.ShowSolutionUnchecked);
        }

        private void ShowNotes_Checked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.ShowNotesChecked);
        }

        private void ShowNotes_Unchecked(object sender, RoutedEventArgs e)
        {
            RaiseEvent(ViewEventEnum.ShowNotesUnchecked);
        }

        private void DifficultyLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Sends the new index through the int overload. SelectionChanged also fires when
            // UISetDifficultyLevel sets SelectedIndex to a different value, so a level change
            // ordered by the view model comes back to it as a view event.
            RaiseEvent(this.GameLevel.SelectedIndex);
        }

        /// <summary>
        /// This handler is attached only in UIShowMessageBox, so sender is always a MyMessageBox.
        /// The nullable DialogResult is passed on unchanged, together with the Source the box was
        /// created with.
        /// </summary>
        private void msgBox_Closed(object sender, EventArgs e)
        {
            // Pass along notification to control layer
            RaiseEvent(((MyMessageBox)sender).Source, ((MyMessageBox)sender).DialogResult);
        }

        private void NumberPadClosed(object sender, EventArgs e)
        {
            // This cast holds because NumberPadClosed is attached only in UIShowNumberPad.
            InputPad np = (InputPad)sender;

            // Update cell with result, but don't allow modifying original game settings
            if (np.InputPadState != InputPadStateEnum.InvalidState)
                RaiseEvent(np.CallingCell, np.InputPadState);
        }

        // Cell Buttons
        private void A0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 0); }

        private void A1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 1); }

        private void A2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 2); }

        private void A3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 3); }

        private void A4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 4); }

        private void A5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 5); }

        private void A6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 6); }

        private void A7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 7); }

        private void A8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(0, 8); }

        private void B0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 0); }

        private void B1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 1); }

        private void B2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 2); }

        private void B3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 3); }

        private void B4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 4); }

        private void B5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 5); }

        private void B6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 6); }

        private void B7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 7); }

        private void B8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(1, 8); }

        private void C0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 0); }

        private void C1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 1); }

        private void C2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 2); }

        private void C3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 3); }

        private void C4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 4); }

        private void C5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 5); }

        private void C6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 6); }

        private void C7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 7); }

        private void C8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(2, 8); }

        private void D0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 0); }

        private void D1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 1); }

        private void D2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 2); }

        private void D3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 3); }

        private void D4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 4); }

        private void D5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 5); }

        private void D6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 6); }

        private void D7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 7); }

        private void D8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(3, 8); }

        private void E0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 0); }

        private void E1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 1); }

        private void E2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 2); }

        private void E3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 3); }

        private void E4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 4); }

        private void E5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 5); }

        private void E6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 6); }

        private void E7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 7); }

        private void E8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(4, 8); }

        private void F0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 0); }

        private void F1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 1); }

        private void F2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 2); }

        private void F3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 3); }

        private void F4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 4); }

        private void F5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 5); }

        private void F6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 6); }

        private void F7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 7); }

        private void F8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(5, 8); }

        private void G0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 0); }

        private void G1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 1); }

        private void G2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 2); }

        private void G3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 3); }

        private void G4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 4); }

        private void G5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 5); }

        private void G6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 6); }

        private void G7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 7); }

        private void G8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(6, 8); }

        private void H0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 0); }

        private void H1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 1); }

        private void H2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 2); }

        private void H3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 3); }

        private void H4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 4); }

        private void H5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 5); }

        private void H6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 6); }

        private void H7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 7); }

        private void H8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(7, 8); }

        private void I0_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 0); }

        private void I1_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 1); }

        private void I2_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 2); }

        private void I3_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 3); }

        private void I4_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 4); }

        private void I5_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 5); }

        private void I6_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 6); }

        private void I7_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 7); }

        private void I8_CellClick(object sender, RoutedEventArgs e) { RaiseEvent(8, 8); }

        #endregion

        #region ViewModel Event Handler

        /// <summary>
        /// Runs on whatever thread raised ViewModelEvent, so each case calls a wrapper that moves
        /// the work to the UI thread when needed. Event types not listed here are ignored.
        /// </summary>
        private void ViewModelEventHandler(Object sender, ViewModelEventArgs e)
        {
            switch (e.EventType)
            {
                case ViewModelEventEnum.ClearCheckboxes:                    
                    ClearCheckboxes();
                    break;
                case ViewModelEventEnum.EnableGameControls:
                    EnableGameButtons(e.EnableControls, e.ShowGameGrid);
                    break;
                case ViewModelEventEnum.InvokeAboutBox:
                    ShowAboutBox();
                    break;
                case ViewModelEventEnum.InvokeGameCompleteWindow:
                    ShowGameCompletedDialog();
                    break;
                case ViewModelEventEnum.InvokeMessageBox:
                    ShowMessageBox(e.MsgBoxCaller, e.Message);
                    break;
                case ViewModelEventEnum.InvokeNumberPadWindow:
                    ShowNumberPad(e.CallingCell);
                    break;
                case ViewModelEventEnum.SetDifficultyLevel:
                    // SetDifficultyLevel is a write-only property; assigning it marshals the
                    // update and then changes the combo box selection, which can echo back as a
                    // view event.
                    SetDifficultyLevel = e.Value;
                    break;
                case ViewModelEventEnum.SetElapsedTime:
                    // The elapsed time arrives already formatted in e.Message. SetTextBlockContent
                    // marshals through the TextBlock's own dispatcher.
                    SetTextBlockContent(this.ElapsedTime, e.Message);
                    break;
                case ViewModelEventEnum.SetGameCount:
                    SetGameCounter(e.GameLevel, e.Value);
                    break;
                case ViewModelEventEnum.SetStartButtonState:
                    SetStartButtonState = e.StartButtonState;
                    break;
            }
        }

        #endregion

       #region Public Methods

        /// <summary>
        /// Public shutdown hook. It only raises StopGame to ViewEvent listeners; it does not detach
        /// ViewModelEventHandler from the view model.
        /// </summary>
        public void StopControl()
        {
            // Debug.WriteLine is compiled only into builds that define DEBUG.
            System.Diagnostics.Debug.WriteLine("MainPage is exiting!!!");
            RaiseEvent(ViewEventEnum.StopGame);
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Write-only property whose setter is the thread-marshaling wrapper around
        /// UISetDifficultyLevel; it has no getter.
        /// </summary>
        private int SetDifficultyLevel 
        {
            set
            { 
                // On the UI thread the selection changes synchronously. From another thread
                // BeginInvoke only queues the call, so the setter returns before the combo box has
                // changed.
                if (Dispatcher.CheckAccess())
                    UISetDifficultyLevel(value);
                else
                    Dispatcher.BeginInvoke(new SetDifficultyLevelDelegate(UISetDifficultyLevel), 
                        new object[] { value });
            }
        }

        private StartButtonStateEnum SetStartButtonState
        {
            set
            {
                if (Dispatcher.CheckAccess())
                    UISetStartButtonState(value);
                else
                    Dispatcher.BeginInvoke(new SetStartButtonStateDelegate(UISetStartButtonState), 
                        new object[] { value });
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The items are the DifficultyLevels names in the order Enum.GetNames returns them. The
        /// combo box index sent by DifficultyLevel_SelectionChanged and received by
        /// UISetDifficultyLevel is therefore a position in this list.
        /// </summary>
        private void InitComboBox()
        {
            _levels = new ObservableCollection<string>();
            foreach (string levelName in Enum.GetNames(typeof(DifficultyLevels)))
            {
                _levels.Add(levelName);
            }
            GameLevel.DataContext = _levels;
        }

        private ViewModelClass InitViewModel()
        {
            _viewModel = ViewModelClass.GetInstance();
            
            // The handler is attached before View is assigned, so any notification raised in
            // response to that assignment already reaches this page.
            _viewModel.ViewModelEvent += new EventHandler<ViewModelEventArgs>(ViewModelEventHandler);

            // This completes a two-way link: the page listens to ViewModelEvent, and the view
            // model keeps a reference to the page in View.
            _viewModel.View = this;

            return _viewModel;
        }

        private void ClearCheckboxes()
        {
            // Same CheckAccess/BeginInvoke pattern as the other wrappers; a parameterless Action
            // lambda replaces a custom delegate because no arguments need to be passed.
            if (Dispatcher.CheckAccess())
                UIClearCheckboxes();
            else
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    UIClearCheckboxes();
                }));
        }

        private void UIClearCheckboxes()
        {
            // Setting IsChecked to false fires Unchecked for any box that was checked. The
            // corresponding *Unchecked view events therefore reach the view model, while boxes
            // that were already clear raise nothing.
            this.EnterNotesCheckbox.IsChecked = false;
            this.ShowNotesCheckbox.IsChecked = false;
            this.ShowSolutionCheckbox.IsChecked = false;
        }

        private void EnableGameButtons(Boolean bEnable, Boolean bShowGameGrid)
        {
            if (Dispatcher.CheckAccess())
                UIEnableGameButtons(bEnable, bShowGameGrid);
            else
                Dispatcher.BeginInvoke(new EnableGameControlsDelegate(UIEnableGameButtons),
                    new object[] { bEnable, bShowGameGrid });
        }

        /// <summary>
        /// bEnable switches the three checkboxes and the Reset button together; the Start button is
        /// not touched here and is driven only by UISetStartButtonState.
        /// </summary>
        private void UIEnableGameButtons(Boolean bEnable, Boolean bShowGameGrid)
        {
            EnterNotesCheckbox.IsEnabled = bEnable;
            ShowNotesCheckbox.IsEnabled = bEnable;
            ShowSolutionCheckbox.IsEnabled = bEnable;
            ResetButton.IsEnabled = bEnable;
            // Collapsed removes the grid from layout entirely, not just from view.
            if (bShowGameGrid)
                GameGrid.Visibility = Visibility.Visible;
            else
                GameGrid.Visibility = Visibility.Collapsed;
        }

        private void ShowAboutBox()
        {
            if (Dispatcher.CheckAccess())
                UIShowAboutBox();
            else
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    UIShowAboutBox();
                }));
        }

        private void UIShowAboutBox()
        {
            // A new instance is created on every request. No reference is kept and no Closed
            // handler is attached, so closing it produces no view event.
            AboutBox ab = new AboutBox();
            ab.Show();
        }

        private void ShowGameCompletedDialog()
        {
            if (Dispatcher.CheckAccess())
                UIShowGameCompleteDialog();
            else
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    UIShowGameCompleteDialog();
                }));
        }

        private void UIShowGameCompleteDialog()
        {
            // Receives _viewModel, which is non-null only after Loaded has run InitViewModel.
            GameComplete gc = new GameComplete(_viewModel);
            gc.Show();
        }

        private void ShowMessageBox(MsgBoxCallerEnum source, String message)
        {
            if (Dispatcher.CheckAccess())
                UIShowMessageBox(source, message);
            else
                Dispatcher.BeginInvoke(new ShowMessageBoxDelegate(UIShowMessageBox),
                    new object[] { source, message });
        }        

        private void UIShowMessageBox(MsgBoxCallerEnum source, String message)
        {
            // The source is stored in the box and read back in msgBox_Closed, so listeners can
            // tell which prompt produced the answer. Closed is subscribed before Show so the close
            // is always reported.
            MyMessageBox mbx = new MyMessageBox(source, message);
            mbx.Closed += new EventHandler(msgBox_Closed);
            mbx.Show();
        }

        private void ShowNumberPad(CellIndex callingCell)
        {
            if (Dispatcher.CheckAccess())
                UIShowNumberPad(callingCell);
            else
                Dispatcher.BeginInvoke(new ShowNumberPadDelegate(UIShowNumberPad),
                    new object[] { callingCell });
        }

        private void UIShowNumberPad(CellIndex callingCell)
        {
            // The calling cell travels with the pad and returns as CallingCell in NumberPadClosed,
            // which is how the result is matched to its cell.
            InputPad inPad = new InputPad(callingCell);
            inPad.Closed += new EventHandler(NumberPadClosed);
            inPad.Show();
        }

        private void UISetDifficultyLevel(int index)
        {
            // Changing SelectedIndex to a different value fires DifficultyLevel_SelectionChanged,
            // which raises a view event with the same index.
            GameLevel.SelectedIndex = index;
        }

        /// <summary>
        /// Does no marshaling itself; each branch goes through SetTextBlockContent, which does. The
        /// count is written as plain text, for example Medium with 3 puts "3" in MediumCount.
        /// Levels with no case here are ignored.
        /// </summary>
        private void SetGameCounter(DifficultyLevels level, Int32 value)
        {
            switch (level)
            {
                case DifficultyLevels.VeryEasy:
                    SetTextBlockContent(VeryEasyCount, value.ToString());
                    break;
                case DifficultyLevels.Easy:
                    SetTextBlockContent(EasyCount, value.ToString());
                    break;
                case DifficultyLevels.Medium:
                    SetTextBlockContent(MediumCount, value.ToString());
                    break;
                case DifficultyLevels.Hard:
                    SetTextBlockContent(HardCount, value.ToString());
                    break;
                case DifficultyLevels.Expert:
                    SetTextBlockContent(ExpertCount, value.ToString());
                    break;
            }
        }

        /// <summary>
        /// Disable only disables the button and keeps whatever label it had. Every other state
        /// enables it and sets the label; for example, Pause gives an enabled button reading "Pause
        /// Game".
        /// </summary>
        private void UISetStartButtonState(StartButtonStateEnum state)
        {
            if (state == StartButtonStateEnum.Disable)
                this.StartButton.IsEnabled = false;
            else
            {
                this.StartButton.IsEnabled = true;
                switch (state)
                {
                    case StartButtonStateEnum.Pause:
                        StartButton.Content = "Pause Game";
                        break;
                    case StartButtonStateEnum.Resume:
                        StartButton.Content = "Resume Game";
                        break;
                    case StartButtonStateEnum.Start:
                        StartButton.Content = "Start Game";
                        break;
                }
               
            }
        }

        #region Helpers

        /// <summary>
        /// Checks the target's own dispatcher rather than the page's, then either assigns Text
        /// directly or queues the assignment with BeginInvoke.
        /// </summary>
        private void SetTextBlockContent(TextBlock target, String value)
        {
            if (target.Dispatcher.CheckAccess())
                target.Text = value;
            else
                target.Dispatcher.BeginInvoke(new Action(() =>
                {
                    target.Text = value;
                }));
        }

        private void UISetTextBlockContent(TextBlock target, String value)
        {
            target.Text = value;
        }

        /// <summary>
        /// The RaiseEvent overloads each build a ViewEventArgs from their arguments and funnel into
        /// RaiseEvent(ViewEventArgs), the only place ViewEvent is fired.
        /// </summary>
        private void RaiseEvent(int selectedIndex)
        {
            RaiseEvent(new ViewEventArgs(selectedIndex));
        }

        private void RaiseEvent(int col, int row)
        {
            RaiseEvent(new ViewEventArgs(col, row));
        }        

        private void RaiseEvent(CellIndex callingCell, InputPadStateEnum result)
        {
            RaiseEvent(new ViewEventArgs(callingCell, result));
        }

        private void RaiseEvent(MsgBoxCallerEnum source, Boolean? result)
        {
            RaiseEvent(new ViewEventArgs(source, result));
        }

        private void RaiseEvent(ViewEventEnum eventType)
        {
            RaiseEvent(new ViewEventArgs(eventType));
        }

        private void RaiseEvent(ViewEventArgs e)
        {
            // Copying the delegate to a local before the null check means that if the last handler
            // is removed on another thread between the check and the call, the copy is still
            // invoked and no null reference occurs.
            EventHandler<ViewEventArgs> topHandler = ViewEvent;
            if (topHandler != null)
            {                
                // The page itself is passed as sender for every view event.
                topHandler(this, e);
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
