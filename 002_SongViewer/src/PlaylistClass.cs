namespace SongViewer
{
    public class PlaylistClass
    {
        public string PathName { get; set; }
        public string SongName { get; set; }
    }
}
