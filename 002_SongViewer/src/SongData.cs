using DocumentFormat.OpenXml.Packaging;
using log4net;
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Management;
using Syncfusion.Pdf.Parsing;

//================================ Application Summary ===========================================
// Song Viewer V2.0 gives music lovers the ability to play songs from two different sources - text 
// (tabs) and PDF (sheet music).  Day and Night modes are provided, so that the user can hone the 
// application to meet his preferences.
//-----------------------------------------------------------------------------------------------------
namespace SongViewer
{
    // ************************ Define Classes for loading song(s) into ram memory ************************
    public class PdfSongDataClass
    {
        public string SongName { get; set; } = string.Empty;
        public string FilePath { get; set; } = string.Empty;
        public int PageCount { get; set; }
        public ConcurrentDictionary<int, Image> Pages { get; set; } = new();
        public int RenderWidth { get; set; }
        public int RenderHeight { get; set; }
    }

    public class PageClass
    {
        public int PageNumber { get; set; }
        public int FirstLine { get; set; }
        public int LastLine { get; set; }
    }

    public class PlaylistClass
    {
        public string PathName { get; set; } = string.Empty;
        public string SongName { get; set; } = string.Empty;
    }

    public class SongDataClass
    {
        public string SongName { get; set; } = string.Empty;
        public List<string> SongText { get; set; } = [];
        public List<PageClass> Page { get; set; } = [];
    }
    // *****************************************************************************************************
}
