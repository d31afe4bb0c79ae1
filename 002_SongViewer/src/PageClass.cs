namespace SongViewer
{
    public class PageClass
    {
        public int PageNumber { get; set; }
        public int FirstLine { get; set; }
        public int LastLine { get; set; }
    }
}
