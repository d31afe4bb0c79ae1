/*
 * Fixed, centred status window without a control box, showing one centred line of text.
 */
namespace SongViewer
{
    public class StartupUpdaterForm : Form
    {
        private readonly Label lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public StartupUpdaterForm()
        {
            Text = "SongViewer Update";
            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lblStatus);
        }

        public void SetStatus(string status)
        {
            lblStatus.Text = status;
            // Repaints at once, so the text shows even while the UI thread is busy and not pumping
            // messages.
            lblStatus.Refresh();
        }
    }
}
