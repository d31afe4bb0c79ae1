/*
 * Attribute id passed to DwmSetWindowAttribute to set a window's title-bar colour.
 */
namespace SongViewer
{
    public enum DWMWINDOWATTRIBUTE
    {
        DWMWA_CAPTION_COLOR = 35
    }
}
