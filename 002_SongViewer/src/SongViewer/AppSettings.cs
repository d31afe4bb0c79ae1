/*
 * Settings that SettingsManager stores as XML; each initializer gives the value used for a new
 * file and for any element the file lacks.
 */
namespace SongViewer
{
    public class AppSettings
    {
        public string DebugLevel { get; set; } = "Debug";
        public float PdfZoom { get; set; } = 1f;
        public string FileFilter { get; set; } = "Tab File";
        public string Font { get; set; } = "Courier New, 11pt";
        public string TabsFolder { get; set; } = string.Empty;
        public string PdfFolder { get; set; } = string.Empty;
    }
}
