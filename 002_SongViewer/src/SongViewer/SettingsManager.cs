/*
 * Loads and saves the shared AppSettings as XML at the path given to the constructor. Load must
 * run before Settings is used: with no file it stores defaults and writes them out at once, and
 * otherwise it replaces Utilities.Settings with the file's contents.
 */
using System.IO;
using System.Xml.Serialization;

namespace SongViewer
{
    public class SettingsManager
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(AppSettings));
        private readonly string _path;

        public SettingsManager(string path)
        {
            _path = path;
        }

        // The one settings object that MainForm reads and writes as Utilities.Settings.
        public AppSettings Settings
        {
            get => Utilities.Settings;
            private set => Utilities.Settings = value;
        }

        public void Load()
        {
            if (!File.Exists(_path))
            {
                Settings = new AppSettings();
                Save();
                return;
            }
            using (FileStream stream = File.OpenRead(_path))
            {
                Settings = (AppSettings)Serializer.Deserialize(stream);
            }
        }

        public void Save()
        {
            // File.Create truncates any existing file, so Save always rewrites it whole.
            using (FileStream stream = File.Create(_path))
            {
                Serializer.Serialize(stream, Settings);
            }
        }
    }
}
