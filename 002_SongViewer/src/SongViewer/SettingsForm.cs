/*
 * Loads the log level and the two music folder paths from a SettingsManager into the controls,
 * lets the user browse for folders, and writes the values back through the same manager.
 * Load_Settings fills the drop-down before it selects the saved level and sets the text boxes.
 * Save_Settings runs both folder validators first and stops if either cancels. Any close that is
 * not already marked OK also tries to save, and the close is cancelled when validation fails. A
 * change in the drop-down applies the log level at once, and the status label shows feedback, with
 * a red background for failures.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;
using SongViewer.Properties;

namespace SongViewer
{
    public partial class SettingsForm : Form
    {
        private static readonly ILog LogThis = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly SettingsManager _settingsManager;

        public SettingsForm(SettingsManager settingsManager)
        {
            InitializeComponent();
            _settingsManager = settingsManager;
        }

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Owner becomes the first open MainForm, or null when none is open.
            Owner = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            ChildFormSizing.SizeChildForm(this, ChildFormSizing.ChildFormType.SettingsForm);
            LogThis.Debug($"FORM AFTER SIZING: {GetType().Name}, " +
                          $"ClientSize={ClientSize.Width}x{ClientSize.Height}, " +
                          $"DPI={CurrentAutoScaleDimensions.Width}, Scale={(CurrentAutoScaleDimensions.Width / 96.0):F2}");
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Utilities.win11 is set on both branches. If the native call throws, the error is
                // logged and loading still continues.
                if (Utilities.Check_Windows11())
                {
                    int captionColor = 11829830;
                    DwmSetWindowAttribute(Handle, (int)DWMWINDOWATTRIBUTE.DWMWA_CAPTION_COLOR, ref captionColor, Marshal.SizeOf(captionColor));
                    Utilities.win11 = true;
                }
                else
                {
                    Utilities.win11 = false;
                }
            }
            catch (Exception ex)
            {
                LogThis.Error("Error setting window color: " + ex.Message);
            }

            Load_Settings();
            LogThis.Debug($"FORM: {GetType().Name}, " +
                          $"ClientSize={ClientSize.Width}x{ClientSize.Height}, " +
                          $"DPI={CurrentAutoScaleDimensions.Width}, Scale={(CurrentAutoScaleDimensions.Width / 96.0):F2}");
            Display_Msg("Ready");
        }

        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Save button stores the settings and sets OK before it calls Close, so this early
            // return avoids a second save. Other closes, such as the title bar button, save here.
            // On a validation failure they are cancelled, and the red message stays visible.
            if (DialogResult == DialogResult.OK) return;

            if (Save_Settings())
                DialogResult = DialogResult.OK;
            else
                e.Cancel = true;
        }

        private void Load_DropdownLists()
        {
            LogThis.Debug("Entering Load_DropDownLists().");
            // The handler is detached while the list is rebuilt, so clearing and refilling it
            // cannot call SetLoggingLevel or overwrite the status. It is attached again before
            // Load_Settings assigns SelectedItem.
            ddlDebugLevel.SelectedIndexChanged -= DdlDebugLevel_SelectedIndexChanged;
            ddlDebugLevel.Items.Clear();
            ddlDebugLevel.Items.Add("Info");
            ddlDebugLevel.Items.Add("Debug");
            ddlDebugLevel.Items.Add("Warn");
            ddlDebugLevel.Items.Add("Error");
            ddlDebugLevel.Items.Add("Fatal");
            ddlDebugLevel.SelectedIndexChanged += DdlDebugLevel_SelectedIndexChanged;
            LogThis.Debug("Exiting Load_DropDownLists().");
        }

        private void Load_Settings()
        {
            Load_DropdownLists();

            // A stored level that matches none of the five items leaves no selection.
            // Save_Settings then stores "Info". The stored value is still passed to
            // SetLoggingLevel on the next line, whatever the drop-down shows.
            ddlDebugLevel.SelectedItem = _settingsManager.Settings.DebugLevel;
            Utilities.SetLoggingLevel(_settingsManager.Settings.DebugLevel);
            tbTabsFolder.Text = _settingsManager.Settings.TabsFolder;
            tbSheetMusicFolder.Text = _settingsManager.Settings.PdfFolder;
        }

        private bool Save_Settings()
        {
            // The validators are called directly, so the folders are checked even when neither
            // text box ever lost focus. A single CancelEventArgs serves both checks, and the first
            // failure ends the save before any value is written.
            var c = new CancelEventArgs();
            tbTabsFolder_Validating(tbTabsFolder, c);
            if (c.Cancel) return false;
            c.Cancel = false;
            tbSheetMusicFolder_Validating(tbSheetMusicFolder, c);
            if (c.Cancel) return false;
            // With no selection, the saved level falls back to "Info".
            _settingsManager.Settings.DebugLevel = ddlDebugLevel.SelectedItem?.ToString() ?? "Info";
            _settingsManager.Settings.TabsFolder = tbTabsFolder.Text;
            _settingsManager.Settings.PdfFolder = tbSheetMusicFolder.Text;
            // Clears any earlier red message before the manager persists the values.
            Display_Msg("");
            _settingsManager.Save();
            return true;
        }

        private void Folder_TextChanged(object sender, EventArgs e)
        {
            Display_Msg("");
        }

        private void DdlDebugLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            Display_Msg("");
            if (ddlDebugLevel.SelectedItem == null) return;

            // SetLoggingLevel reports success as a bool. A false result is shown in red and leaves
            // the selection as it is.
            if (Utilities.SetLoggingLevel(ddlDebugLevel.SelectedItem.ToString()))
                Display_Msg($"Logging level was set to {ddlDebugLevel.SelectedItem}");
            else
                Display_Msg($"Logging level was not set to {ddlDebugLevel.SelectedItem}", "Red");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!Save_Settings()) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BorderStyle = BorderStyle.Fixed3D;
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Only the exact string "Red" gives a red background. Null or any other value gives a
        /// transparent one, and the text is always white.
        /// </summary>
        private void Display_Msg(string msg, string colour = null)
        {
            if (colour == "Red") lblStatus.BackColor = Color.Red;
            else lblStatus.BackColor = Color.Transparent;
            lblStatus.ForeColor = Color.White;
            lblStatus.Text = msg;
        }

        private void BtnBrowseTabsFolder_Click(object sender, EventArgs e)
        {
            Display_Msg("");
            using var folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "Select the Source folder";

            // An empty box leaves the dialog's default starting folder in place.
            if (tbTabsFolder.Text != "")
                folderBrowser.SelectedPath = tbTabsFolder.Text;

            if (folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                tbTabsFolder.Text = folderBrowser.SelectedPath;
                // Setting Text already raised Folder_TextChanged, which cleared the status. Update
                // only forces an immediate repaint.
                tbTabsFolder.Update();
            }
        }

        private void BtnBrowseSheetsFolder_Click(object sender, EventArgs e)
        {
            Display_Msg("");
            using var folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "Select the Source folder";

            if (tbSheetMusicFolder.Text != "")
                folderBrowser.SelectedPath = tbSheetMusicFolder.Text;

            if (folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                tbSheetMusicFolder.Text = folderBrowser.SelectedPath;
                tbSheetMusicFolder.Update();
            }
        }

        private void tbTabsFolder_Validating(object sender, CancelEventArgs e)
        {
            // An empty or whitespace-only path is accepted, so a folder may be left unset. Only a
            // non-empty path that Directory.Exists rejects cancels validation and shows the red
            // message.
            if (string.IsNullOrWhiteSpace(tbTabsFolder.Text)) return;

            if (!Directory.Exists(tbTabsFolder.Text))
            {
                Display_Msg("Tabs Music Folder does not exist.", "Red");
                e.Cancel = true;
            }
        }

        private void tbSheetMusicFolder_Validating(object sender, CancelEventArgs e)
        {
            // Uses the same rules as the tabs folder check: blank passes, and a non-empty path
            // that does not exist cancels.
            if (string.IsNullOrWhiteSpace(tbSheetMusicFolder.Text)) return;

            if (!Directory.Exists(tbSheetMusicFolder.Text))
            {
                Display_Msg("Sheet Music Folder does not exist.", "Red");
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent, so it is disposed
            // together with the form.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
