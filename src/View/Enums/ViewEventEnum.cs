/*
 * Lists the user actions the view can report, such as button clicks, checkbox toggles and dialog
 * results. Most toggles have separate Checked and Unchecked members.
 */
namespace Sudoku_Silverlight.View.Enums
{
    #region VIEW_EVENT_ENUM

    public enum ViewEventEnum
    {
        AboutButtonClicked = 0,
        CellClicked,
        ComboBoxSelected,
        EnterNoteChecked,
        EnterNoteUnchecked,
        InputPadResult,
        MessageBoxResult,
        NewButtonClicked,
        ResetButtonClicked,
        StartButtonClicked,
        ShowNotesChecked,
        ShowNotesUnchecked,
        ShowSolutionChecked,
        ShowSolutionUnchecked,
        StopGame
    }

    #endregion
}
