// NOT Silverlight: a stand-in for its IsolatedStorageSettings, for the .NET build only, with just the
// members that the model calls. It keeps the values in a file beside the running program, so that
// a new process reads them back.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private static readonly string FilePath =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IsolatedStorageSettings.xml");

        private static IsolatedStorageSettings _applicationSettings;

        private readonly DataContractSerializer _serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        private IsolatedStorageSettings()
        {
            if (File.Exists(FilePath))
            {
                using (FileStream stream = File.OpenRead(FilePath))
                    _values = (Dictionary<string, object>)_serializer.ReadObject(stream);
            }
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (_applicationSettings == null)
                    _applicationSettings = new IsolatedStorageSettings();
                return _applicationSettings;
            }
        }

        public object this[string key]
        {
            set { _values[key] = value; }
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            object stored;
            bool found = _values.TryGetValue(key, out stored);
            value = found ? (T)stored : default(T);
            return found;
        }

        public bool Remove(string key)
        {
            return _values.Remove(key);
        }

        public void Save()
        {
            using (FileStream stream = File.Create(FilePath))
                _serializer.WriteObject(stream, _values);
        }
    }
}
