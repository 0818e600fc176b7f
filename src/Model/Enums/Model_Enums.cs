/*
 * Enumerations for cell states, difficulty levels, number-pad results and settings keys. Each enum
 * sets its first member to 0 and the rest count up by one in declaration order.
 */
namespace Sudoku_Silverlight.Model.Enums
{
    #region CELL_STATE_ENUM

    public enum CellStateEnum
    {
        Blank = 0,
        Answer,
        Hint,
        UserInputCorrect,
        UserInputIncorrect,
        Notes
    }

    #endregion

    #region DIFFICULTY_LEVELS_ENUM

    public enum DifficultyLevels
    {
        VeryEasy = 0,
        Easy,
        Medium,
        Hard,
        Expert
    }

    #endregion

    #region INPUT_PAD_STATES_ENUM

    public enum InputPadStateEnum
    {
        InvalidState = 0,
        /// <summary>
        /// Because InvalidState is 0, Number1 through Number9 get the values 1 through 9, so
        /// casting a digit gives its member.
        /// </summary>
        Number1,
        Number2,
        Number3,
        Number4,
        Number5,
        Number6,
        Number7,
        Number8,
        Number9,
        HintRaised,
        ClearRaised
    }

    #endregion

    #region SETTINGS_ENUM

    /// <summary>
    /// This enum has no access modifier, so it is internal to the assembly.
    /// </summary>
    enum SettingsEnum
    {
        ElapsedTime = 0,
        ElapsedTimeString,
        Level,
        /// <summary>
        /// GamesLevel0 to GamesLevel4 are five keys, as many as the DifficultyLevels values 0 to 4.
        /// </summary>
        GamesLevel0,
        GamesLevel1,
        GamesLevel2,
        GamesLevel3,
        GamesLevel4,
        CurrentGame,
        ShowAllNotes
    }

    #endregion
}
