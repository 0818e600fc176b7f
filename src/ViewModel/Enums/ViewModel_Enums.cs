/*
 * Enumerations for message-box callers, start-button states and the requests the view model
 * raises.
 */
namespace Sudoku_Silverlight.ViewModel.Enums
{
    #region MSG_BOX_CALLER_ENUM

    /// <summary>
    /// MyMessageBox stores one of these values in its Source property.
    /// </summary>
    public enum MsgBoxCallerEnum
    {
        Close = 0,
        Load
    }
    #endregion

    #region START_BUTTON_STATE_ENUM

    public enum StartButtonStateEnum
    {
        Start = 0,
        Pause,
        Resume,
        Disable
    }

    #endregion

    #region VIEW_MODEL_EVENT_ENUM

    public enum ViewModelEventEnum
    {
        ClearCheckboxes = 0,
        EnableGameControls,
        InvokeAboutBox,
        InvokeGameCompleteWindow,
        InvokeMessageBox,
        InvokeNumberPadWindow,
        SetDifficultyLevel,
        SetElapsedTime,
        SetGameCount,
        SetStartButtonState
    }

    #endregion
}
