using System.IO.IsolatedStorage;
using Sudoku_Silverlight.Model.Enums;

namespace Sudoku_Silverlight.Model
{
    /// <summary>
    /// The saved settings: the application settings of isolated storage, keyed by the SettingsEnum
    /// names. Written values are kept only after Save.
    /// </summary>
    internal static class GameSettings
    {
        public static T Read<T>(SettingsEnum key, T defaultValue)
        {
            T value;
            return IsolatedStorageSettings.ApplicationSettings.TryGetValue(key.ToString(), out value) ? value : defaultValue;
        }

        public static void Write(SettingsEnum key, object value)
        {
            IsolatedStorageSettings.ApplicationSettings[key.ToString()] = value;
        }

        public static void Remove(SettingsEnum key)
        {
            IsolatedStorageSettings.ApplicationSettings.Remove(key.ToString());
        }

        public static void Save()
        {
            IsolatedStorageSettings.ApplicationSettings.Save();
        }
    }
}
