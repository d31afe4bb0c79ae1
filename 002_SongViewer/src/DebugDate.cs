/*
 * Small fixed dialog, centred on its parent, with a date picker across the top and two buttons:
 * Set Date hands the picked date to Utilities.Set_Debug_Date, Reset calls
 * Utilities.Reset_Debug_Date, and either one then closes the dialog.
 */
namespace SongViewer
{
    // Debug mode only (F8): overrides or resets the date that the licence checks use.
    public class DebugDate : Form
    {
        private readonly DateTimePicker dtpDate = new DateTimePicker { Dock = DockStyle.Top };

        public DebugDate()
        {
            Text = "Debug Date";
            ClientSize = new Size(260, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // Starts from the date currently in force, which may already be an earlier override.
            dtpDate.Value = Utilities.Get_Today();
            Button btnSet = new Button { Text = "Set Date", Dock = DockStyle.Left };
            Button btnReset = new Button { Text = "Reset", Dock = DockStyle.Right };
            btnSet.Click += (s, e) => { Utilities.Set_Debug_Date(dtpDate.Value); Close(); };
            btnReset.Click += (s, e) => { Utilities.Reset_Debug_Date(); Close(); };
            Controls.Add(btnSet);
            Controls.Add(btnReset);
            Controls.Add(dtpDate);
        }
    }
}
