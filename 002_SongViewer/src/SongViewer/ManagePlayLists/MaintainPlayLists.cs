/*
 * Lets the user create, edit, copy, save and delete playlist files whose lines are song file
 * paths, using a single-column grid as the in-memory list. A playlist of .docx/.txt songs is
 * written with a .tabs extension, and one of .pdf songs with a .sheets extension;
 * playListExtension carries that choice from create or load through to adding songs and saving.
 * The toolbar handlers and menu handlers call the same *_Work methods, each of which sets the
 * eight toolbar buttons and then calls Match_Menu_Items so the menu mirrors them. The dirty flag,
 * together with the grid's row count, decides whether the form may close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using log4net;

namespace SongViewer
{
    public partial class MaintainPlayLists : Form
    {
        /// <summary>
        /// Class-level log4net logger named after the declaring type; messages go to Info and Debug
        /// only.
        /// </summary>
        private static readonly ILog LogThis = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Settings manager passed in by the caller; it is only stored here, while folder settings
        /// are read through Utilities.Settings.
        /// </summary>
        private readonly SettingsManager _settingsManager;

        /// <summary>
        /// Set true whenever rows are added to or removed from the grid, and false on starting a
        /// create, loading, saving or deleting; the closing handler uses it with the row count.
        /// </summary>
        private bool dirty;
        /// <summary>
        /// Per-filename flag used by Add_Songs while it scans existing rows; dgvSongsCreate_Work
        /// declares its own local of the same name that hides this field.
        /// </summary>
        private bool duplicateRow;

        /// <summary>
        /// Win32 DWM call used in PlayListForm_Load to set the caption colour; the return code is
        /// discarded by the caller.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        public static extern int DwmSetWindowAttribute(nint hwnd, int attr, ref int attrValue, int attrSize);

        /// <summary>
        /// Full path of the playlist loaded from disk, or empty for a new or copied playlist;
        /// dgvSongsSave_Work uses empty to mean "ask for a file name".
        /// </summary>
        private string playListName = string.Empty;
        /// <summary>
        /// Either ".tabs" or ".sheets" once a playlist is created or loaded; it picks the add-song
        /// filter and folder and the extension written on save.
        /// </summary>
        private string playListExtension = string.Empty;

        /// <summary>
        /// Takes the owner form and settings manager; KeyPreview is turned on so
        /// PlayListForm_KeyDown sees keystrokes before the grid or toolbar does.
        /// </summary>
        public MaintainPlayLists(Form owner, SettingsManager settingsManager)
        {
            InitializeComponent();
            Owner = owner;
            _settingsManager = settingsManager;
            KeyPreview = true;
        }
        /// <summary>
        /// Once the form is visible, the owner is replaced with the first open MainForm, or null if
        /// none is open, and the shared helper sizes and centres the form.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Owner = Application.OpenForms.OfType<MainForm>().FirstOrDefault();

            // Use the helper to size and center
            ChildFormSizing.SizeChildForm(this, ChildFormSizing.ChildFormType.MaintainPlaylists);
        }
        /// <summary>
        /// On load the caption colour is set on Windows 11 or the resource icon is used otherwise,
        /// then the buttons are put into the idle state: New, Edit, Copy and Delete on, and the
        /// editing buttons off.
        /// </summary>
        private void PlayListForm_Load(object sender, EventArgs e)
        {
            // Set the title bar colour on Windows 11.
            if (Utilities.Check_Windows11())
            {
                LogThis.Info("Windows 11 detected.");
                // Value passed by reference to DwmSetWindowAttribute as the caption colour; its
                // size is taken with Marshal.SizeOf so the attribute size matches an int.
                int attributeValue = 0x00B48246;
                _ = DwmSetWindowAttribute(Handle, (int)DWMWINDOWATTRIBUTE.DWMWA_CAPTION_COLOR, ref attributeValue,
                                           Marshal.SizeOf(attributeValue));
            }
            else
            {
                LogThis.Info("Windows 10 or below detected.");
                Icon = Properties.Resources.Notes;
            }

            btnNew.Enabled = true;
            btnEdit.Enabled = true;
            btnCopy.Enabled = true;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnDelete.Enabled = true;
            Match_Menu_Items();
            Display_Msg("Ready");
        }
        /// <summary>
        /// Any key pressed while Alt is held is marked handled and suppressed; because of that,
        /// Alt+F4 is handled here by calling Close explicitly.
        /// </summary>
        private void PlayListForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt == true)
            {
                // F4 to close
                if (e.KeyCode == Keys.F4)
                {
                    this.Close();
                }
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closing is cancelled only when the grid has rows and dirty is true, so clearing the grid
        /// (cancel or save) is what allows the form to close again.
        /// </summary>
        private void MaintainPlaylists_Closing(object sender, FormClosingEventArgs e)
        {
            if (dgvSongs.Rows.Count > 0 && dirty == true)
            {
                Display_Msg("Unsaved changes exist.  Save them first.", "Red");
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }
        /// <summary>
        /// Appends the songs chosen in a file dialog to the grid; a position of 0 means the grid is
        /// empty, so the clear is effectively a reset, while any other value keeps the existing
        /// rows.
        /// </summary>
        private void Add_Songs(int position)
        {
            if (position == 0)
            {
                dgvSongs.Rows.Clear();
            }
            try
            {
                OpenFileDialog openFileDialog = new()
                {
                    Title = "Add Songs",
                    CheckFileExists = false, // For testing only!
                    CheckPathExists = false, // For testing only!
                    DefaultExt = string.Empty, // Default file extension
                    RestoreDirectory = true
                };

                // A ".sheets" playlist only accepts PDFs from the PDF folder; anything else,
                // including an empty extension, offers Word and text files from the tabs folder.
                if (playListExtension.Equals(".sheets", StringComparison.OrdinalIgnoreCase))
                {
                    openFileDialog.Filter = "PDF|*.pdf";
                    openFileDialog.InitialDirectory = Utilities.Settings.PdfFolder;
                }
                else
                {
                    openFileDialog.Filter = "Word/Text Files (*.docx;*.txt)|*.docx;*.txt";
                    openFileDialog.InitialDirectory = Utilities.Settings.TabsFolder;
                }
                openFileDialog.Multiselect = true;

                openFileDialog.FilterIndex = 2;

                if (openFileDialog.ShowDialog() == DialogResult.OK) // Show the dialog.
                {
                    bool duplicateFound = false;
                    // Each chosen path is compared with every existing row by exact,
                    // case-sensitive string equality; a match selects that row and skips the file,
                    // e.g. picking a.docx twice adds it once and highlights it.
                    foreach (string filename in openFileDialog.FileNames)
                    {
                        // Don't add duplicate songs.
                        duplicateRow = false;
                        foreach (DataGridViewRow row in dgvSongs.Rows)
                        {
                            if (row.Cells[0].Value.ToString() == filename)
                            {
                                duplicateRow = true;
                                duplicateFound = true;
                                row.Selected = true;
                                break;
                            }
                        }
                        if (!duplicateRow)
                        {
                            dgvSongs.Rows.Add(filename);
                            Display_Msg("Song added to playlist.");
                            dirty = true;
                        }
                    }
                    // Duplicates are left selected so they stay highlighted under the message;
                    // with no duplicates the selection is cleared instead.
                    if (duplicateFound)
                    {
                        Display_Msg("Songs highlighted in White cannot be added again.", "Red");
                    }
                    else
                    {
                        dgvSongs.ClearSelection();
                        dgvSongs.Refresh();
                    }
                    LogThis.Debug("Row count for dgvSongs" + dgvSongs.Rows.Count.ToString());
                }
                openFileDialog.Dispose(); // Clean up the dialog
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception occurred: " + ex.Message);
                return;
            }
        }
        /// <summary>
        /// Starts a new playlist from a multi-file selection; all buttons are disabled while the
        /// dialog is open and the outcome decides whether the editing or idle button set is
        /// restored.
        /// </summary>
        private void dgvSongsCreate_Work()
        {
            btnNew.Enabled = false;
            btnEdit.Enabled = false;
            btnCopy.Enabled = false;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnDelete.Enabled = false;
            Match_Menu_Items();
            try
            {
                // The grid is cleared before the dialog opens, so cancelling also leaves an empty
                // grid.
                dgvSongs.Rows.Clear();
                bool duplicateRow;
                using OpenFileDialog openFileDialog = new()
                {
                    Title = "Select one or more songs for this new Playlist",
                    Filter = "Word/Text Files (*.docx;*.txt)|*.docx;*.txt|PDF Files (*.pdf)|*.pdf",
                    CheckFileExists = false, // For testing only!
                    CheckPathExists = false, // For testing only!
                    // Initial folder - use Tabs by default.
                    InitialDirectory = Utilities.Settings.TabsFolder, // Use tabs as default.
                    RestoreDirectory = true
                };
                openFileDialog.Multiselect = true;
                dirty = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The first chosen file decides the playlist type: .pdf gives ".sheets", .docx
                    // or .txt gives ".tabs", and any other extension aborts with only New, Edit,
                    // Copy and Delete re-enabled.
                    var ext = Path.GetExtension(openFileDialog.FileNames[0]);
                    bool pdfs = ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase);
                    bool tabs = ext.Equals(".docx", StringComparison.OrdinalIgnoreCase) ||
                                ext.Equals(".txt", StringComparison.OrdinalIgnoreCase);

                    if (!pdfs && !tabs)
                    {
                        Display_Msg("Unsupported file type selected.", "Red");
                        btnNew.Enabled = btnEdit.Enabled = btnCopy.Enabled = btnDelete.Enabled = true;
                        Match_Menu_Items();
                        return;
                    }
                    if (pdfs)
                    {
                        playListExtension = ".sheets";
                    }
                    else
                    {
                        playListExtension = ".tabs";
                    }
                    // Every file must match the first file's type; e.g. choosing song.pdf and
                    // song.docx sets pdfs from the first, then song.docx fails fPdf and the whole
                    // selection is rejected before any row is added.
                    foreach (var f in openFileDialog.FileNames)
                    {
                        var e = Path.GetExtension(f);
                        bool fPdf = e.Equals(".pdf", StringComparison.OrdinalIgnoreCase);
                        bool fTabs = e.Equals(".docx", StringComparison.OrdinalIgnoreCase) ||
                                     e.Equals(".txt", StringComparison.OrdinalIgnoreCase);
                        if ((pdfs && !fPdf) || (tabs && !fTabs))
                        {
                            Display_Msg("All files in a playlist must be the same type.", "Red");
                            btnNew.Enabled = btnEdit.Enabled = btnCopy.Enabled = btnDelete.Enabled = true;
                            Match_Menu_Items();
                            return;
                        }
                    }
                    // A new playlist has no path, so playListName is emptied and the label shows
                    // "(new)"; Save_With_Dialog checks for that label text.
                    lblPlaylistName.Text = "(new)";
                    playListName = string.Empty;
                    foreach (string filename in openFileDialog.FileNames)
                    {
                        duplicateRow = false;
                        for (int i = 0; i < dgvSongs.Rows.Count; i++)
                        {
                            if (dgvSongs.Rows[i].Cells[0].Value.ToString() == filename)
                            {
                                duplicateRow = true;
                            }
                        }
                        if (!duplicateRow)
                        {
                            dgvSongs.Rows.Add(filename);
                            dirty = true;
                        }
                    }
                    // After a successful create only Add, Remove, Save and Cancel are enabled, so
                    // the list must be saved or cancelled before another playlist can be opened.
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnCopy.Enabled = false;
                    btnAdd.Enabled = true;
                    btnRemove.Enabled = true;
                    btnSave.Enabled = true;
                    btnCancel.Enabled = true;
                    btnDelete.Enabled = false;
                    Match_Menu_Items();
                    dgvSongs.ClearSelection();
                    dgvSongs.Refresh();
                    LogThis.Debug("Row count for dgvSongs" + dgvSongs.Rows.Count.ToString());
                    Display_Msg("Playlist created.");
                }
                else
                {
                    // cancel clicked
                    btnNew.Enabled = true;
                    btnEdit.Enabled = true;
                    btnCopy.Enabled = true;
                    btnAdd.Enabled = false;
                    btnRemove.Enabled = false;
                    btnSave.Enabled = false;
                    btnCancel.Enabled = false;
                    btnDelete.Enabled = true;
                    Match_Menu_Items();
                    Display_Msg("Playlist was not created.", "Red");
                    lblPlaylistName.Text = "";
                }
                openFileDialog.Dispose();
                return;
            }
            catch (Exception ex)
            {
                // On an exception the editing button set is enabled, leaving any rows already
                // added available to save or cancel.
                LogThis.Debug("An exception occurred: " + ex.Message);
                btnNew.Enabled = false;
                btnEdit.Enabled = false;
                btnCopy.Enabled = false;
                btnAdd.Enabled = true;
                btnRemove.Enabled = true;
                btnSave.Enabled = true;
                btnCancel.Enabled = true;
                btnDelete.Enabled = false;
                Match_Menu_Items();

            }
        }
        private void dgvSongsCreate_Click(object sender, EventArgs e)
        {
            dgvSongsCreate_Work();
        }
        /// <summary>
        /// Opens one existing playlist file and fills the grid with one row per line, marking rows
        /// whose path exists as neither a file nor a folder with a red background.
        /// </summary>
        private void dgvSongsLoad_Work()
        {
            btnNew.Enabled = true;
            btnEdit.Enabled = true;
            btnCopy.Enabled = true;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnDelete.Enabled = true;
            Match_Menu_Items();
            try
            {
                Display_Msg("");
                dgvSongs.Rows.Clear();
                lblPlaylistName.Text = "";
                dirty = false;
                // Open exiting playlist.............
                string playListPath;
                int indexRow;

                OpenFileDialog openFileDialog = new()
                {
                    Title = "Select Playlist",
                    CheckFileExists = false, // For testing only!
                    CheckPathExists = false, // For testing only!
                    DefaultExt = "tabs",
                    RestoreDirectory = true,
                    Filter = "Tabs Playlists (*.tabs)|*.tabs|Sheet Music Playlists (*.sheets)|*.sheets",
                    FilterIndex = Utilities.playlistFilterIndex   // Define initial file extension as .tabs
                };
                if (!string.IsNullOrWhiteSpace(Utilities.playlistFolder) &&
                    Directory.Exists(Utilities.playlistFolder))
                {
                    // Use last used folder
                    openFileDialog.InitialDirectory = Utilities.playlistFolder;
                }
                else
                {
                    // When no valid remembered folder exists, index 2 falls back to the PDF folder
                    // and any other index to the tabs folder; a missing or blank folder leaves
                    // InitialDirectory unset.
                    var fallbackDir = (Utilities.playlistFilterIndex == 2)
                        ? Utilities.Settings.PdfFolder
                        : Utilities.Settings.TabsFolder;

                    if (!string.IsNullOrWhiteSpace(fallbackDir) && Directory.Exists(fallbackDir))
                        openFileDialog.InitialDirectory = fallbackDir;
                    // else: leave it unset and WinForms default will apply
                }
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK) // .tabs file selected
                {
                    // Remember what they picked for next time
                    Utilities.playlistFilterIndex = openFileDialog.FilterIndex;
                    Utilities.playlistFolder = Path.GetDirectoryName(openFileDialog.FileName) ?? "";

                    playListPath = openFileDialog.FileName;

                    bool fileMissing = false;

                    using (StreamReader sr = new StreamReader(playListPath))
                    {
                        while (!sr.EndOfStream)
                        {
                            // playListName briefly holds each song line while reading; it is
                            // replaced with the playlist's full path once the file has been read.
                            playListName = sr.ReadLine();
                            indexRow = dgvSongs.Rows.Add(playListName);

                            if (!File.Exists(playListName) && !Directory.Exists(playListName))
                            {
                                // Song file does not exist.  Mark row red.
                                fileMissing = true;

                                // Only the row's own style is changed, so other rows keep the
                                // grid's default colours.
                                dgvSongs.Rows[indexRow].DefaultCellStyle.BackColor = Color.Red;
                            }
                        }
                    }
                    dgvSongs.ClearSelection();
                    dgvSongs.Refresh();
                    LogThis.Debug("Row count for dgvSongs" + dgvSongs.Rows.Count.ToString());
                    // The playlist's file name goes to the label, its full path to playListName
                    // for in-place saving, and its extension to playListExtension for Add_Songs
                    // and saving.
                    var fi = new System.IO.FileInfo(playListPath);
                    lblPlaylistName.Text = fi.Name;
                    playListName = fi.FullName;
                    playListExtension = fi.Extension;
                    if (dgvSongs.Rows.Count > 0)
                    {
                        if (fileMissing)
                        {
                            Display_Msg("ERROR:  songs shown in Red are missing - remove them from this playlist.", "Red");
                        }
                        else
                        {
                            Display_Msg("Playlist loaded.");
                        }
                    }
                    else
                    {
                        // An empty playlist clears the label, but the editing buttons are still
                        // enabled below so songs can be added to it.
                        Display_Msg("Playlist " + playListName + " is empty.");
                        lblPlaylistName.Text = "";
                        openFileDialog.FileName = "";
                    }
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnCopy.Enabled = false;
                    btnAdd.Enabled = true;
                    btnRemove.Enabled = true;
                    btnSave.Enabled = true;
                    btnCancel.Enabled = true;
                    btnDelete.Enabled = false;
                    Match_Menu_Items();
                }
                // Cancel pressed....
                else
                {
                    btnNew.Enabled = true;
                    btnEdit.Enabled = true;
                    btnCopy.Enabled = true;
                    btnAdd.Enabled = false;
                    btnRemove.Enabled = false;
                    btnSave.Enabled = false;
                    btnCancel.Enabled = false;
                    btnDelete.Enabled = true;
                    Match_Menu_Items();
                    lblPlaylistName.Text = "";
                    Display_Msg("Playlist was not selected.", "Red");
                }
                openFileDialog.Dispose();
                return;
            }
            catch (Exception ex)
            {
                btnNew.Enabled = true;
                btnEdit.Enabled = true;
                btnCopy.Enabled = true;
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                btnSave.Enabled = false;
                btnCancel.Enabled = false;
                btnDelete.Enabled = true;
                Match_Menu_Items();
                lblPlaylistName.Text = "";
                Display_Msg("Playlist could not be read.", "Red");
                LogThis.Debug("An exception occurred: " + ex.Message);
                return;
            }
        }

        private void dgvSongsLoad_Click(object sender, EventArgs e)
        {
            dgvSongsLoad_Work();
        }
        /// <summary>
        /// Copies each toolbar button's Enabled state to its matching menu item; every state change
        /// in this form is followed by this call so menu and toolbar stay in step.
        /// </summary>
        private void Match_Menu_Items()
        {
            NewMenuItem.Enabled = btnNew.Enabled;
            EditMenuItem.Enabled = btnEdit.Enabled;
            CopyMenuItem.Enabled = btnCopy.Enabled;
            AddSongMenuItem.Enabled = btnAdd.Enabled;
            RemoveSongMenuItem.Enabled = btnRemove.Enabled;
            SaveMenuItem.Enabled = btnSave.Enabled;
            CancelChangesMenuItem.Enabled = btnCancel.Enabled;
            DeleteMenuItem.Enabled = btnDelete.Enabled;
        }
        /// <summary>
        /// Adds songs to the playlist in the grid; buttons that could start another operation are
        /// disabled during the dialog and the editing set is restored afterwards.
        /// </summary>
        private void dgvSongsAdd_Work()
        {
            btnNew.Enabled = false;
            btnEdit.Enabled = false;
            btnCopy.Enabled = false;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = true;
            btnCancel.Enabled = true;
            btnDelete.Enabled = false;
            Match_Menu_Items();

            // Passing the current row count keeps existing rows, since Add_Songs only clears when
            // the count is 0.
            Add_Songs(dgvSongs.Rows.Count);
            btnNew.Enabled = false;
            btnEdit.Enabled = false;
            btnCopy.Enabled = false;
            btnAdd.Enabled = true;
            btnRemove.Enabled = true;
            btnSave.Enabled = true;
            btnCancel.Enabled = true;
            btnDelete.Enabled = false;
            Match_Menu_Items();
        }
        private void dgvSongsAdd_Click(object sender, EventArgs e)
        {
            dgvSongsAdd_Work();
        }
        /// <summary>
        /// Removes the selected rows; nothing happens at all when the grid is empty, so the button
        /// state is left unchanged in that case.
        /// </summary>
        private void dgvSongsRemove_Work()
        {
            try
            {
                if (dgvSongs.Rows.Count > 0)
                {
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnCopy.Enabled = false;
                    btnAdd.Enabled = false;
                    btnRemove.Enabled = false;
                    btnSave.Enabled = true;
                    btnCancel.Enabled = true;
                    btnDelete.Enabled = false;
                    Match_Menu_Items();
                    if (dgvSongs.SelectedRows.Count > 0)
                    {
                        // The tooltip is updated to the singular or plural form according to how
                        // many rows were selected for this removal.
                        if (dgvSongs.SelectedRows.Count > 1)
                        {
                            btnRemove.ToolTipText = "Remove songs";
                        }
                        else
                        {
                            btnRemove.ToolTipText = "Remove song";
                        }
                        // Each selected row is removed by its current index, and every removal
                        // marks the playlist dirty.
                        foreach (DataGridViewRow row in dgvSongs.SelectedRows)
                        {
                            dgvSongs.Rows.RemoveAt(row.Index);
                            dirty = true;
                        }
                        dgvSongs.Refresh();
                        dgvSongs.ClearSelection();
                        if (dgvSongs.Rows.Count > 0)
                        {
                            Display_Msg("Song removed from playlist.");
                        }
                        else
                        {
                            Display_Msg("Playlist " + lblPlaylistName.Text + " is empty.");
                        }
                    }
                    else if (dgvSongs.Rows.Count == 1)
                    {
                        Display_Msg("No song was selected for removal.  Click on a song to select it.", "Red");
                    }
                    else
                    {
                        Display_Msg("No songs were selected for removal. Click on one or more songs to select them.", "Red");
                    }
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnCopy.Enabled = false;
                    btnAdd.Enabled = true;
                    // Remove stays enabled only while rows remain; Add, Save and Cancel stay
                    // enabled even for an empty grid.
                    if (dgvSongs.Rows.Count > 0)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;
                    }
                    btnSave.Enabled = true;
                    btnCancel.Enabled = true;
                    btnDelete.Enabled = false;
                    Match_Menu_Items();
                }
            }
            catch (Exception ex)
            {
                btnNew.Enabled = true;
                btnEdit.Enabled = true;
                btnCopy.Enabled = true;
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                btnSave.Enabled = false;
                btnCancel.Enabled = false;
                btnDelete.Enabled = true;
                Match_Menu_Items();
                LogThis.Debug("An exception occurred: " + ex.Message);
            }
        }
        private void dgvSongsRemove_Click(object sender, EventArgs e)
        {
            dgvSongsRemove_Work();
        }
        /// <summary>
        /// Saves the grid through a Save dialog, used for new and copied playlists; the chosen name
        /// always ends with playListExtension whatever extension the user typed.
        /// </summary>
        private void Save_With_Dialog()
        {
            SaveFileDialog saveFileDialog = new()
            {
                Title = "Save Playlist",
                CheckFileExists = false, // For testing only!
                CheckPathExists = false, // For testing only!
                RestoreDirectory = true,
            };
            if (playListExtension == ".sheets")
            {
                saveFileDialog.InitialDirectory = Utilities.Settings.PdfFolder;
            }
            else
            {
                saveFileDialog.InitialDirectory = Utilities.Settings.TabsFolder;
            }
            saveFileDialog.Filter = playListExtension == ".sheets"
                    ? "Sheet Music Playlists|*.sheets"
                    : "Tabs Playlists|*.tabs";
            // The dialog's default extension is playListExtension without its dot, e.g. ".sheets"
            // becomes "sheets".
            saveFileDialog.DefaultExt = playListExtension.TrimStart('.');
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.AddExtension = true; // Always add the extension
            saveFileDialog.ValidateNames = true;
            // A label of "(new)" means no name yet, so the dialog opens with an empty file name;
            // otherwise the loaded playlist's name is offered.
            if (lblPlaylistName.Text != "(new)")
            {
                saveFileDialog.FileName = lblPlaylistName.Text;
            }
            else
            {
                saveFileDialog.FileName = "";
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK) // Show the dialog.
            {
                // Get ... folder
                string folder = Path.GetDirectoryName(saveFileDialog.FileName);

                // Start from user typed name
                string baseNameNoExt = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);

                // Strip any known playlist extension(s) the user may have typed
                while (baseNameNoExt.EndsWith(".tabs", StringComparison.OrdinalIgnoreCase) ||
                       baseNameNoExt.EndsWith(".sheets", StringComparison.OrdinalIgnoreCase))
                {
                    // The slices remove exactly the length of ".tabs" (5) or ".sheets" (7); e.g.
                    // "Gig.sheets.tabs" gives "Gig.sheets" from GetFileNameWithoutExtension, the
                    // loop strips ".sheets" to leave "Gig", and the file written is "Gig.tabs".
                    if (baseNameNoExt.EndsWith(".tabs", StringComparison.OrdinalIgnoreCase))
                        baseNameNoExt = baseNameNoExt[..^5];  // remove ".tabs"
                    else
                        baseNameNoExt = baseNameNoExt[..^7];  // remove ".sheets"
                }

                // The cleaned name and the playlist's own extension are combined with the chosen
                // folder to form the path actually written.
                string plistPath = Path.Combine(folder, baseNameNoExt + playListExtension);

                // Don't add the extension since it has aleady been added above.
                StreamWriter sw;
                sw = new StreamWriter(plistPath);

                // Each row's single cell is written as one line, in grid order, matching the
                // one-path-per-line format read by dgvSongsLoad_Work.
                for (int i = 0; i < dgvSongs.Rows.Count; i++)
                {
                    sw.WriteLine(dgvSongs.Rows[i].Cells[0].Value.ToString());
                }
                sw.Close();
                sw.Dispose();
                var fi = new System.IO.FileInfo(plistPath);
                Display_Msg("Playlist " + fi.Name + " saved.");
                lblPlaylistName.Text = Path.GetFileName(plistPath);
                dirty = false;
            }
            else
            {
                // Cancelling returns before the grid is cleared, so the playlist stays loaded for
                // more editing.
                Display_Msg("Playlist was not saved.", "Red");
                return;
            }

            // After a successful save the label and grid are cleared; dgvSongsSave_Work reads the
            // zero row count as "saved" when setting the buttons.
            lblPlaylistName.Text = "";
            dgvSongs.Rows.Clear();
        }
        /// <summary>
        /// Overwrites an existing playlist at the given path with the grid's rows, then clears the
        /// grid and label as a completed save.
        /// </summary>
        private void Save_Without_Dialog(string playlistPath)
        {
            // The old file is removed first and a new one written under the same path with one
            // song path per line.
            File.Delete(playlistPath);
            StreamWriter sw;
            sw = new StreamWriter(playlistPath);

            for (int i = 0; i < dgvSongs.Rows.Count; i++)
            {
                sw.WriteLine(dgvSongs.Rows[i].Cells[0].Value.ToString());
            }
            sw.Close();
            sw.Dispose();
            // Only the name without extension is shown in the status message.
            var fi = Path.GetFileNameWithoutExtension(playlistPath);
            Display_Msg("Playlist " + fi + " saved.");
            lblPlaylistName.Text = fi;
            dirty = false;

            lblPlaylistName.Text = "";
            dgvSongs.Rows.Clear();
        }
        /// <summary>
        /// Disables every button, saves through the dialog or in place, then picks the idle or
        /// editing button set from whether the grid is now empty.
        /// </summary>
        private void dgvSongsSave_Work(string plistPath)
        {
            btnNew.Enabled = false;
            btnEdit.Enabled = false;
            btnCopy.Enabled = false;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnDelete.Enabled = false;
            Match_Menu_Items();
            try
            {
                // An empty grid is never written; it only gets a red message and keeps the editing
                // buttons enabled.
                if (dgvSongs.Rows.Count > 0)
                {
                    // An empty playListName, set by create and copy, sends the save through the
                    // dialog; a loaded playlist's full path is overwritten directly.
                    if (playListName == "")
                    {
                        Save_With_Dialog();
                    }
                    else
                    {
                        Save_Without_Dialog(playListName);
                    }
                }
                else
                {
                    Display_Msg("Empty playlist was not saved.", "Red");
                }
            }
            catch (Exception ex)
            {
                Display_Msg("Playlist was not saved.", "Red");
                LogThis.Debug("An exception occurred: " + ex.Message);
            }
            // A saved playlist is cleared from the grid; one not saved stays to be edited.
            bool saved = dgvSongs.Rows.Count == 0;
            btnNew.Enabled = saved;
            btnEdit.Enabled = saved;
            btnCopy.Enabled = saved;
            btnAdd.Enabled = !saved;
            btnRemove.Enabled = !saved;
            btnCancel.Enabled = !saved;
            btnSave.Enabled = !saved;
            btnDelete.Enabled = saved;
            Match_Menu_Items();
        }
        private void dgvSongsSave_Click(object sender, EventArgs e)
        {
            dgvSongsSave_Work(playListName);
        }
        /// <summary>
        /// Deletes one or more playlist files chosen in a dialog that starts in the tabs folder,
        /// then always returns the buttons to the idle state.
        /// </summary>
        private void dgvSongsDelete_Work()
        {
            btnNew.Enabled = false;
            btnEdit.Enabled = false;
            btnCopy.Enabled = false;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnDelete.Enabled = false;
            Match_Menu_Items();
            try
            {
                string[] files;
                OpenFileDialog openFileDialog = new()
                {
                    Title = "Delete a Playlist",
                    Multiselect = true,
                    CheckFileExists = false, // For testing only!
                    CheckPathExists = false, // For testing only!
                    DefaultExt = "tabs",
                    Filter = "Tabs Playlists (*.tabs)|*.tabs|Sheet Music Playlists (*.sheets)|*.sheets",
                    RestoreDirectory = true,
                    InitialDirectory = Utilities.Settings.TabsFolder
                };
                if (openFileDialog.ShowDialog() == DialogResult.OK) // Show the dialog.
                {
                    files = openFileDialog.FileNames;
                    // Files are deleted one by one; an exception on any file stops the loop,
                    // leaving later files in place and sending control to the catch.
                    foreach (string filename in openFileDialog.FileNames)
                    {
                        File.Delete(filename);
                    }
                    // A single deletion reports that file's full path; more than one gets a
                    // general message.
                    if (files.Count() == 1)
                    {
                        Display_Msg("Playlist " + files[0] + " deleted.");
                    }
                    else
                    {
                        Display_Msg("Multiple playlists deleted.");
                    }
                    dirty = false;
                }
                else
                {
                    lblPlaylistName.Text = "";
                    Display_Msg("No playlist was selected.", "Red");
                }
                btnNew.Enabled = true;
                btnEdit.Enabled = true;
                btnCopy.Enabled = true;
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                btnSave.Enabled = false;
                btnCancel.Enabled = false;
                btnDelete.Enabled = true;
                Match_Menu_Items();
                lblPlaylistName.Text = "";
                openFileDialog.Dispose();
                return;
            }
            catch (Exception ex)
            {
                btnNew.Enabled = true;
                btnEdit.Enabled = true;
                btnCopy.Enabled = true;
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                btnSave.Enabled = false;
                btnCancel.Enabled = false;
                btnDelete.Enabled = true;
                Match_Menu_Items();
                LogThis.Debug("An exception occurred: " + ex.Message);
            }
            lblPlaylistName.Text = "";
        }
        private void dgvSongsDelete_Click(object sender, EventArgs e)
        {
            dgvSongsDelete_Work();
        }
        /// <summary>
        /// Menu handlers below call the same work methods as the toolbar buttons, so both routes
        /// share one behaviour.
        /// </summary>
        private void NewPlaylist_Click(object sender, EventArgs e)
        {
            dgvSongsCreate_Work();
        }
        private void EditPlaylist_Click(object sender, EventArgs e)
        {
            dgvSongsLoad_Work();
        }
        private void SavePlaylist_Click(object sender, EventArgs e)
        {
            dgvSongsSave_Work(playListName);
        }
        private void DeletePlaylist_Click(object sender, EventArgs e)
        {
            dgvSongsDelete_Work();
        }
        private void AddSong_Click(object sender, EventArgs e)
        {
            dgvSongsAdd_Work();
        }
        private void RemoveSong_Click(object sender, EventArgs e)
        {
            dgvSongsRemove_Work();
        }
        private void ClosePlaylistForm_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void cancelChanges_Click(object sender, EventArgs e)
        {
            btnCancel_Work();
        }
        /// <summary>
        /// Throws away the unsaved list by clearing the grid and label, then restores the idle
        /// buttons; since closing checks the row count, the form can close afterwards.
        /// </summary>
        private void btnCancel_Work()
        {
            btnNew.Enabled = false;
            btnEdit.Enabled = false;
            btnCopy.Enabled = false;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnDelete.Enabled = false;
            Match_Menu_Items();
            if (dgvSongs.Rows.Count > 0)
            {
                // The grid is cleared and repainted at once so the empty list is visible before
                // the buttons change.
                dgvSongs.Rows.Clear();
                dgvSongs.Update();
                lblPlaylistName.Text = string.Empty;
                Display_Msg("Playlist editing cancelled.");
            }
            else
            {
                Display_Msg("");
            }
            btnNew.Enabled = true;
            btnEdit.Enabled = true;
            btnCopy.Enabled = true;
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnDelete.Enabled = true;
            Match_Menu_Items();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel_Work();
        }
        /// <summary>
        /// Shows a status message; only the exact colour string "Red" gives a red background, and
        /// any other value, including null, makes it transparent.
        /// </summary>
        private void Display_Msg(string msg, string colour = null)
        {
            if (colour == "Red")
            {
                lblStatus.BackColor = Color.Red;
            }
            else
            {
                lblStatus.BackColor = Color.Transparent;
            }
            lblStatus.ForeColor = Color.White;
            lblStatus.Text = msg;
        }
        /// <summary>
        /// Loads an existing playlist and then marks it as new, so the next save goes through the
        /// dialog and writes a separate file instead of overwriting the source.
        /// </summary>
        private void dgvSongs_CopyWork()
        {
            dgvSongsLoad_Work();
            // Emptying playListName is what routes saving to Save_With_Dialog; the "(new)" label
            // makes that dialog start with a blank file name.
            lblPlaylistName.Text = "(new)";
            playListName = "";
        }
        private void dgvSongs_Copy(object sender, EventArgs e)
        {
            dgvSongs_CopyWork();
        }
        private void CopyPlaylist_Click(object sender, EventArgs e)
        {
            dgvSongs_CopyWork();
        }
    }
}
