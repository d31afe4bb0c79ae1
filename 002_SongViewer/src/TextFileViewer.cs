using System.IO;

namespace SongViewer
{
    // Read-only viewer: kind "text" shows the file at the path, kind "rtf" shows the RTF text it is handed.
    public class TextFileViewer : Form
    {
        public TextFileViewer(string source, string title, string kind)
        {
            Text = title;
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            RichTextBox rtbView = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = Color.White, WordWrap = false, Font = new Font("Courier New", 10F) };
            Controls.Add(rtbView);
            if (kind == "rtf")
            {
                rtbView.Rtf = source;
                return;
            }
            // log4net.config's minimal lock leaves the day's log free to read.
            rtbView.Text = File.ReadAllText(source);
        }
    }
}
