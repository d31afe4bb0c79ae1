using System.Collections.Generic;
using System.Drawing;

namespace SongViewer
{
    public class PdfSongDataClass
    {
        public string SongName { get; set; }
        public string FilePath { get; set; }
        public int PageCount { get; set; }
        public int RenderWidth { get; set; }
        public int RenderHeight { get; set; }
        public Dictionary<int, Image> Pages { get; set; } = new Dictionary<int, Image>();
    }

}
