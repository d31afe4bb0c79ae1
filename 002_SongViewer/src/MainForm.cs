/*
 * Runs the main window of a two-page song viewer. The user picks a tab file, a tabs playlist, a
 * PDF or a sheets playlist; Load_Playlist turns that choice into Utilities.playList, and
 * Load_SongData either splits each text song into screen-height pages or hands PDFs to
 * Load_PdfSongData. Load_TwoPages or Display_PdfPages then shows the current page and the one
 * after it side by side. All paging state lives in the static Utilities.currentSong and
 * Utilities.currentPage, which Button_Next, Button_Prev, Reload and the resize handler read and
 * move in steps of two. MainForm_Load runs the update check, dropdown and settings load, and
 * license check in that order before the form becomes visible.
 */
using log4net;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SongViewer
{
    public class MainForm : Form
    {
        private static readonly ILog LogThis = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds the persisted settings; MainForm_Closing saves it only when
        /// Utilities.settingsChanged is set, and it is passed on to the settings and playlist
        /// dialogs.
        /// </summary>
        private readonly SettingsManager _settingsManager;
        /// <summary>
        /// Read by Load_Into_RTB each time a page is rendered, so a change only shows after the
        /// pages are reloaded.
        /// </summary>
        private bool showLineNumbers;
        /// <summary>
        /// Set by Load_Playlist from the file extension (.pdf or .sheets); every navigation method
        /// checks it to decide whether to work on Utilities.pdfSongData or Utilities.songData.
        /// </summary>
        private bool isPdfMode;
        /// <summary>
        /// Both captioned combo boxes are created in the constructor rather than in
        /// InitializeComponent and are placed on the toolbar through the two host fields below.
        /// </summary>
        private ToolStripComboCaption ddlPdfZoom;
        private ToolStripComboCaption ddlFilter;
        /// <summary>
        /// zoomHost starts hidden and is shown only in PDF mode, through
        /// SetTextControlsVisible(false).
        /// </summary>
        private ToolStripControlHost zoomHost;
        private ToolStripControlHost filterHost;
        /// <summary>
        /// True only while Load_Settings runs. The filter, menu-filter, log and zoom
        /// SelectedIndexChanged handlers return early while it is set, so restoring stored values
        /// neither marks settings as changed nor redraws pages.
        /// </summary>
        private bool _loadingSettings;
        /// <summary>
        /// Makes the body of MainForm_Load run only once, even if the Load event is raised again.
        /// </summary>
        private bool _updateChecked;

        private IContainer components;
        private OpenFileDialog selectSong;
        private FontDialog fontSong;
        private ToolTip toolTips;
        private Label lblSongPath;
        public MenuStrip mainMenu;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem EditMenu;
        private ToolStripMenuItem OptionsMenu;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem LoadPlaylist;
        private ToolStripMenuItem ReloadPlaylist;
        private ToolStripMenuItem LineNumbers;
        private ToolStripMenuItem maintainPlaylists;
        private ToolStripMenuItem setUpFootPedal;
        private ToolStripMenuItem changeSongFont;
        private ToolStripMenuItem dayNightMode;
        private Label lblPlaylistName;
        private ToolStripMenuItem ExitMenu;
        private ToolStripMenuItem ExitApp;
        private ToolStripMenuItem FileFilterMenu;
        private ToolStripComboBox ddlMenuFilter;
        private ToolStrip toolBar;
        private ToolStripButton btnLoad;
        private ToolStripButton btnReload;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnLineNumbers;
        private ToolStripButton btnPrev;
        private ToolStripButton btnNext;
        private ToolStripButton btnPlaylists;
        private ToolStripButton btnFont;
        private ToolStripButton btnMode;
        private ToolStripButton btnElfKey;
        private ToolStripSeparator toolStripSeparator5;
        private Panel topPanel;
        private Panel middlePanel2;
        private ToolStripSeparator toolStripSeparator8;
        private NotifyIcon notifyIcon;
        private Panel middlePanel1;
        private Label lblSongProgress;
        private ToolStripMenuItem viewLogs;
        private ToolStripMenuItem AboutMenu;
        private ToolStripButton btnSubmit;
        private ToolStripMenuItem AboutSongViewer;
        private System.Windows.Forms.Timer currentTimer;
        private ToolStripMenuItem viewReleaseNotes;
        public ToolStripComboBox ddlViewLogs;
        private ToolStripMenuItem RegisterMenu;
        private ToolStripMenuItem RegisterMenuItem;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem submitBugFeature;
        private ToolStripMenuItem footPedalHelp;
        private ToolStripButton btnBrowse;
        private TableLayoutPanel headerTable;
        private TableLayoutPanel DualPanel;
        private RichTextBox rtbLeft;
        private RichTextBox rtbRight;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private TableLayoutPanel tblMain;
        private Panel leftPagePanel;
        private Panel rightPagePanel;
        private PictureBox pdfViewerLeft;
        private PictureBox pdfViewerRight;
        private ToolStripMenuItem pdfZoomLevel;
        private ToolStripMenuItem zoom75ToolStripMenuItem;
        private ToolStripMenuItem zoom80ToolStripMenuItem;
        private ToolStripMenuItem zoom90ToolStripMenuItem;
        private ToolStripMenuItem zoom100ToolStripMenuItem;
        private ToolStripButton btnSettings;
        private ToolStripMenuItem settingsMenuItem;
        private ToolStripDropDownButton tsbNORROVOProducts;

        /// <summary>
        /// Desktop Window Manager call; MainForm_Load uses it only on Windows 11, to colour the
        /// title bar.
        /// </summary>
        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(nint hwnd, int attr, ref int attrValue, int attrSize);

        /// <summary>
        /// Called once, in MainForm_Load, with ES_CONTINUOUS | ES_DISPLAY_REQUIRED, which asks
        /// Windows to keep the display on while that request stands.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        /// <summary>
        /// Flag values for SetThreadExecutionState; they are combined with bitwise OR, as in the
        /// ES_DISPLAY_REQUIRED property.
        /// </summary>
        [Flags]
        public enum EXECUTION_STATE : uint
        {
            ES_AWAYMODE_REQUIRED = 0x00000040,
            ES_CONTINUOUS = 0x80000000,
            ES_DISPLAY_REQUIRED = 0x00000002,
            ES_SYSTEM_REQUIRED = 0x00000001
        }

        /// <summary>
        /// Attribute identifier passed to DwmSetWindowAttribute to select the caption colour.
        /// </summary>
        private const int DWMWA_CAPTION_COLOR = 35;

        private readonly HashSet<string> _pdfPrefetching = new HashSet<string>();
        private readonly object _pdfPrefetchLock = new object();
        /// <summary>
        /// These measure the time since the last PageUp press and the last Space/PageDown press.
        /// Page renders also Start them, and MainForm_KeyDown ignores a press that comes less than
        /// threshold_ms later.
        /// </summary>
        private Stopwatch upTimer = new Stopwatch();
        private Stopwatch downTimer = new Stopwatch();
        /// <summary>
        /// Example: two PageDown presses 300 ms apart cause one page turn, because 300 &lt; 500 and
        /// the second press is suppressed.
        /// </summary>
        private long threshold_ms = 500;
        /// <summary>
        /// Attached to toolBar in MainForm_Load; it turns raw item clicks into delayed single-click
        /// or double-click events.
        /// </summary>
        private ToolStripDoubleClickHelper _doubleClickHelper = new ToolStripDoubleClickHelper();

        /// <summary>
        /// Builds the designer controls, fills the products dropdown, hosts the two captioned combo
        /// boxes, sizes the form to 90% of the primary working area and centres it, then checks the
        /// zoom menu item that matches the stored PdfZoom.
        /// </summary>
        public MainForm(SettingsManager settingsManager)
        {
            InitializeComponent();
            Load_NORROVO_Products();
            _settingsManager = settingsManager;
            pdfZoomLevel.Visible = false;
            // The window stays fully transparent until MainForm_Load finishes its startup steps
            // and sets Opacity back to 1.
            Opacity = 0;
            // Lets the form's KeyDown handler see Space, PageDown and PageUp before the focused
            // RichTextBox does.
            KeyPreview = true;

            ddlFilter = new ToolStripComboCaption { Caption = "Filter", Padding = new Padding(0, 5, 0, 0) };
            filterHost = new ToolStripControlHost(ddlFilter);
            // btnLoad sits at index 1, after the leading separator, so inserting at index 0 puts
            // the filter box at the far left, ahead of that separator.
            toolBar.Items.Insert(toolBar.Items.IndexOf(btnLoad) - 1, filterHost);

            ddlPdfZoom = new ToolStripComboCaption { Caption = "PDF Zoom Level", Padding = new Padding(0, 5, 0, 0) };
            zoomHost = new ToolStripControlHost(ddlPdfZoom);
            // The zoom box goes directly after btnBrowse, and its visibility then follows PDF
            // mode.
            toolBar.Items.Insert(toolBar.Items.IndexOf(btnBrowse) + 1, zoomHost);
            zoomHost.Visible = false;

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Example: a 1920×1040 working area gives a 1728×936 form, placed 96 px in from the
            // left and 52 px down from the top of the working area.
            Size = new Size((int)(workingArea.Width * 0.9), (int)(workingArea.Height * 0.9));
            Location = new Point(workingArea.Left + (workingArea.Width - Width) / 2, workingArea.Top + (workingArea.Height - Height) / 2);

            zoom75ToolStripMenuItem.Checked = false;
            zoom80ToolStripMenuItem.Checked = false;
            zoom90ToolStripMenuItem.Checked = false;
            zoom100ToolStripMenuItem.Checked = false;
            // The menu checks are set here because Load_Settings sets ddlPdfZoom while
            // _loadingSettings makes the handler skip the menu sync. Any stored value other than
            // 0.75, 0.8 or 0.9, including 0, checks 100%.
            float zoom = Utilities.Settings.PdfZoom;
            if (zoom == 0.75f)
            {
                zoom75ToolStripMenuItem.Checked = true;
            }
            else if (zoom == 0.8f)
            {
                zoom80ToolStripMenuItem.Checked = true;
            }
            else if (zoom == 0.9f)
            {
                zoom90ToolStripMenuItem.Checked = true;
            }
            else
            {
                zoom100ToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Redraws the current PDF page pair at the zoom taken from the menu checks. It does
        /// nothing in text mode or when currentSong is outside pdfSongData.
        /// </summary>
        private void RefreshPdfZoom()
        {
            if (!isPdfMode || Utilities.currentSong < 0 || Utilities.currentSong >= Utilities.pdfSongData.Count)
            {
                return;
            }
            PdfSongDataClass pdf = Utilities.pdfSongData[Utilities.currentSong];
            Display_PdfPages(pdf, Utilities.currentPage, GetPdfZoom());
        }

        /// <summary>
        /// Switches between the text controls and the PDF controls: the text-only items take the
        /// visible value and the PDF viewers and zoom controls take its opposite, so only one set
        /// is shown at a time.
        /// </summary>
        private void SetTextControlsVisible(bool visible)
        {
            btnLineNumbers.Visible = visible;
            btnFont.Visible = visible;
            btnMode.Visible = visible;
            LineNumbers.Visible = visible;
            changeSongFont.Visible = visible;
            dayNightMode.Visible = visible;
            rtbLeft.Visible = visible;
            rtbRight.Visible = visible;
            pdfZoomLevel.Visible = !visible;
            zoomHost.Visible = !visible;
            pdfViewerLeft.Visible = !visible;
            pdfViewerRight.Visible = !visible;
        }

        /// <summary>
        /// The zoom menu checks are the source of truth. The first checked item in 75, 80, 90 order
        /// wins, and with none of those checked the zoom is 1.
        /// </summary>
        private float GetPdfZoom()
        {
            if (zoom75ToolStripMenuItem.Checked)
            {
                return 0.75f;
            }
            if (zoom80ToolStripMenuItem.Checked)
            {
                return 0.8f;
            }
            if (zoom90ToolStripMenuItem.Checked)
            {
                return 0.9f;
            }
            return 1f;
        }

        /// <summary>
        /// Holds the combined flags that MainForm_Load passes to SetThreadExecutionState.
        /// </summary>
        public EXECUTION_STATE ES_DISPLAY_REQUIRED { get; private set; } = EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED;

        /// <summary>
        /// Startup sequence, run once. It checks for updates and closes if the check says so, then
        /// reads the version, fills the dropdowns, applies the settings, detects Windows 11,
        /// resolves the license, flushes queued mail, styles the window, routes toolbar clicks
        /// through the double-click helper and finally reveals the form.
        /// </summary>
        private async void MainForm_Load(object sender, EventArgs e)
        {
            if (_updateChecked)
            {
                return;
            }
            _updateChecked = true;

            if (!Utilities.IsDebugMode())
            {
                // A true result from the update check closes the form before any settings or
                // license work runs.
                if (await UpdateStartup.CheckAndHandleUpdates())
                {
                    Close();
                    return;
                }
            }

            Get_AppVersion();
            // This must come before Load_Settings, which selects items in these freshly filled
            // lists by text and by index.
            Load_Dropdowns();
            Load_Settings();
            Utilities.win11 = Utilities.Check_Windows11();
            await Get_LicenseStatus();
            // Any mail queued while offline is sent now if a connection is available.
            Utilities.Send_Queued_Mail();
            DoubleBuffered = true;

            // On Windows 11 the caption colour is set through DWM; other systems get the Notes
            // icon instead.
            if (Utilities.win11)
            {
                int captionColor = 0x00B48246; // SteelBlue as COLORREF (0x00BBGGRR)
                DwmSetWindowAttribute(Handle, DWMWA_CAPTION_COLOR, ref captionColor, Marshal.SizeOf(captionColor));
            }
            else
            {
                Icon = Properties.Resources.Notes;
            }

            Set_Window_Title();
            // Asks Windows to keep the display on while the app runs.
            SetThreadExecutionState(ES_DISPLAY_REQUIRED);
            LogThis.Info("Laptop will not sleep while this app is running.");
            Utilities.resolution = Screen.PrimaryScreen.Bounds;
            LogThis.Debug("Screen Resolution:  " + Utilities.resolution.Width.ToString() + " by " + Utilities.resolution.Height.ToString());
            LogThis.Debug("Original Form Size: " + Width.ToString() + " by " + Height.ToString());

            // From here on, toolbar clicks reach Helper_ItemSingleClicked after the double-click
            // window has passed.
            _doubleClickHelper.Attach(toolBar);
            _doubleClickHelper.ItemSingleClicked += Helper_ItemSingleClicked;
            _doubleClickHelper.ItemDoubleClicked += DoubleClickHelper_ItemDoubleClicked;

            // The designer Click handlers are removed so that these buttons act only through the
            // helper's events; otherwise each click would run its action twice.
            btnNext.Click -= buttonNext_Click;
            btnPrev.Click -= buttonPrev_Click;
            btnReload.Click -= buttonReload_Click;
            btnMode.Click -= buttonDayNight_Click;
            btnFont.Click -= buttonFont_Click;
            btnLoad.Click -= buttonLoad_Click;
            btnPlaylists.Click -= buttonPlayLists_Click;
            btnElfKey.Click -= buttonElfKey_Click;
            btnLineNumbers.Click -= pbNumbers_Click;

            rtbLeft.Focus();
            // The browser button is shown only if the internet check succeeds at startup.
            btnBrowse.Visible = Utilities.IsInternetAvailable();
            Opacity = 1;
            Activate();
            Display_Msg("Ready");
        }

        /// <summary>
        /// Rebuilds the vendor dropdown. Two items open Windows Store product pages by id and the
        /// last opens a web page. Clearing first keeps repeated calls from adding duplicate items.
        /// </summary>
        private void Load_NORROVO_Products()
        {
            tsbNORROVOProducts.DropDownItems.Clear();

            ToolStripMenuItem movieRenamer = new ToolStripMenuItem("MovieRenamer")
            {
                ForeColor = Color.White,
                BackColor = Color.SlateGray
            };
            movieRenamer.Click += (s, e) => Open_Store_Product("<MOVIE_RENAMER_STORE_PRODUCT_ID>");

            ToolStripMenuItem videoScaler = new ToolStripMenuItem("VideoScaler")
            {
                ForeColor = Color.White,
                BackColor = Color.SlateGray
            };
            videoScaler.Click += (s, e) => Open_Store_Product("<VIDEO_SCALER_STORE_PRODUCT_ID>");

            ToolStripMenuItem allProducts = new ToolStripMenuItem("NORROVO Software - Products")
            {
                ForeColor = Color.White,
                BackColor = Color.SlateGray
            };
            allProducts.Click += (s, e) => Open_Url("https://www.vendor.example/home/index.html#products");

            tsbNORROVOProducts.DropDown.BackColor = Color.SlateGray;
            tsbNORROVOProducts.DropDownItems.Add(movieRenamer);
            tsbNORROVOProducts.DropDownItems.Add(videoScaler);
            tsbNORROVOProducts.DropDownItems.Add(new ToolStripSeparator());
            tsbNORROVOProducts.DropDownItems.Add(allProducts);
        }

        /// <summary>
        /// UseShellExecute hands the address to the system's default handler, here the browser.
        /// </summary>
        private void Open_Url(string url)
        {
            Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
        }

        /// <summary>
        /// Opens the Store product page through the ms-windows-store protocol.
        /// </summary>
        private void Open_Store_Product(string productId)
        {
            Process.Start(new ProcessStartInfo { FileName = "ms-windows-store://pdp/?productid=" + productId, UseShellExecute = true });
        }

        /// <summary>
        /// Takes the executable's FileVersion and cuts it at the first '+'. Example:
        /// "a.b.c+metadata" becomes "a.b.c". A '+' at index 0 or no '+' leaves the string
        /// unchanged.
        /// </summary>
        private void Get_AppVersion()
        {
            string version = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
            int plus = version.IndexOf('+');
            if (plus > 0)
            {
                version = version.Substring(0, plus);
            }
            Utilities.appVersion = version;
        }

        /// <summary>
        /// F8 opens the DebugDate dialog when Utilities.debugMode is set. Space or PageDown moves
        /// forward and PageUp moves back, with a per-direction Stopwatch guard. Because the
        /// Stopwatch is restarted after every press, accepted or not, a held key that repeats
        /// faster than 500 ms keeps being ignored. Example: presses at 0, 300 and 900 ms give turns
        /// at 0 and 900.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (Utilities.debugMode && e.KeyCode == Keys.F8)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                using (DebugDate debugDate = new DebugDate())
                {
                    debugDate.ShowDialog(this);
                }
                return;
            }

            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.PageDown)
            {
                // Stopping the watch first freezes ElapsedMilliseconds at the time since the
                // previous Restart or Start.
                downTimer.Stop();
                if (downTimer.ElapsedMilliseconds >= threshold_ms)
                {
                    LogThis.Debug("Button_Next is called.");
                    Button_Next();
                }
                else
                {
                    LogThis.Debug("Spacebar/PageDn ignored.");
                    // Keeps the ignored key from reaching the text box.
                    e.SuppressKeyPress = true;
                }
                downTimer.Restart();
            }

            if (e.KeyCode == Keys.PageUp)
            {
                upTimer.Stop();
                if (upTimer.ElapsedMilliseconds >= threshold_ms)
                {
                    LogThis.Debug("Button_Prev is called.");
                    Button_Prev();
                }
                else
                {
                    LogThis.Debug("Button_Prev ignored.");
                    e.SuppressKeyPress = true;
                }
                upTimer.Restart();
            }
        }

        /// <summary>
        /// Stops the key timers, saves settings only if something marked them changed, and trims
        /// the log folder to the newest ten files before the closing banner is written.
        /// </summary>
        private void MainForm_Closing(object sender, FormClosingEventArgs e)
        {
            downTimer.Stop();
            upTimer.Stop();
            LogThis.Info($"Settings changed: {Utilities.settingsChanged}");
            if (Utilities.settingsChanged)
            {
                Save_Settings();
            }
            Utilities.Cleanup_Logs();
            LogThis.Info("");
            LogThis.Info("********************************* Application Close *********************************");
            LogThis.Info("");
        }

        /// <summary>
        /// Resolves the license in one of three ways: the debug path, the path for the two account
        /// names matched below, or the normal path. In each case it reads the stored license
        /// through Licensing.License_Check and then reacts to Utilities.licenseStatus and
        /// Utilities.licenseType.
        /// </summary>
        private async Task Get_LicenseStatus()
        {
            if (Utilities.IsDebugMode())
            {
                Licensing.License_Check();
                switch (Utilities.licenseStatus)
                {
                    // A first run tries to create a trial. If that reports the trial as already
                    // used (status set to "Expired"), the purchase dialog opens instead.
                    case "New":
                        await Setup_Trial();
                        if (Utilities.licenseStatus == "Expired")
                        {
                            Register_Product();
                            return;
                        }
                        break;
                    case "Expired":
                        Register_Product();
                        return;
                }
                Set_Window_Title();
                return;
            }

            string userName = Utilities.UserName;
            // For these account names the method makes sure a lifetime developer license exists.
            // It recreates the license when the stored user data (email, user name, role) doesn't
            // match, and it hides the Licensing menu.
            if (userName == "jsmith" || userName == "jsmit")
            {
                Licensing.License_Check();
                List<string> userData = Cryptography.Get_UserData();
                bool isDeveloperLicense = Utilities.licenseStatus == "Active"
                    && Utilities.licenseType == "Lifetime"
                    && userData != null
                    && userData.Count >= 3
                    && userData[0] == "developer@local"
                    && userData[1] == userName
                    && userData[2] == "Developer";
                if (!isDeveloperLicense)
                {
                    await Setup_Developer_License();
                }
                else
                {
                    ApplyLicense("Lifetime", "Active");
                }
                Hide_Register_Menu();
                return;
            }

            // Normal path: "New" starts a trial, "Active" shows the Licensing menu only for trial
            // licenses, and "Expired" opens the purchase dialog.
            Licensing.License_Check();
            switch (Utilities.licenseStatus)
            {
                case "New":
                    await Setup_Trial();
                    if (Utilities.licenseStatus == "Expired")
                    {
                        Register_Product();
                        return;
                    }
                    break;
                case "Active":
                    if (Utilities.licenseType == "Trial")
                    {
                        Show_Register_Menu();
                    }
                    else
                    {
                        Hide_Register_Menu();
                    }
                    // The title suffix follows the license type: trial copies say Trial, every
                    // other active type says Registered.
                    Utilities.titleAddOn = Utilities.licenseType == "Trial" ? " (Trial Copy)" : " (Registered Copy)";
                    ApplyLicense(Utilities.licenseType, "Active");
                    break;
                case "Expired":
                    ApplyLicense(Utilities.licenseType, "Active");
                    Register_Product();
                    break;
            }
            Set_Window_Title();
        }

        /// <summary>
        /// Writes the two static license fields and refreshes the title, which derives its suffix
        /// from licenseType.
        /// </summary>
        private void ApplyLicense(string type, string status)
        {
            Utilities.licenseType = type;
            Utilities.licenseStatus = status;
            Set_Window_Title();
        }

        /// <summary>
        /// Deletes the existing licensing files first so Create_License starts from nothing, then
        /// marks the session as an active lifetime license.
        /// </summary>
        private async Task Setup_Developer_License()
        {
            Cryptography.Delete_Licensing_Files();
            await Licensing.Create_License("Lifetime", "developer@local", "Developer");
            Utilities.licenseStatus = "Active";
            Utilities.licenseType = "Lifetime";
            Utilities.titleAddOn = " (Developer Copy)";
            Hide_Register_Menu();
            Set_Window_Title();
        }

        /// <summary>
        /// Both flags are reset before Licensing.Create_License so the outcome is read from fresh
        /// values. A granted trial becomes active; a trial already used becomes "Expired" so the
        /// caller opens the purchase dialog; an unreachable registration or any other failure shows
        /// a warning and exits.
        /// </summary>
        private async Task Setup_Trial()
        {
            Utilities.trialGranted = false;
            Utilities.licensedUser = false;
            await Licensing.Create_License("Trial", "anonymous@home.com", "Trial User");
            if (Utilities.trialGranted)
            {
                Utilities.licenseType = "Trial";
                Utilities.licenseStatus = "Active";
                Utilities.titleAddOn = " (Trial Copy)";
                Show_Register_Menu();
                Set_Window_Title();
                return;
            }
            if (Licensing.TrialAlreadyUsed)
            {
                Utilities.licenseStatus = "Expired";
                Utilities.licenseType = "Trial";
                return;
            }
            if (Licensing.TrialRegistrationUnavailable)
            {
                MessageBox.Show("Unable to register a trial. Please check your internet connection and try again.", "SongViewer Licensing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
                return;
            }
            MessageBox.Show("A trial license could not be confirmed. SongViewer will close.", "SongViewer Licensing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Application.Exit();
        }

        /// <summary>
        /// Opens the purchase dialog with the type to buy: trial users buy "Year 1" and others
        /// "Annual", both at 25.00. A purchase is recognised only through Utilities.licensedUser
        /// after the modal dialog closes.
        /// </summary>
        private void Register_Product()
        {
            string licenseType;
            decimal price;
            if (Utilities.licenseType == "Trial")
            {
                licenseType = "Year 1";
                price = 25.00m;
            }
            else
            {
                licenseType = "Annual";
                price = 25.00m;
            }

            new RegisterForm(price, licenseType).ShowDialog(this);
            if (!Utilities.licensedUser)
            {
                // If nothing was bought and the license is expired the app exits; otherwise it
                // keeps running with the license it had.
                if (Utilities.licenseStatus == "Expired")
                {
                    Application.Exit();
                }
                return;
            }
            Utilities.licenseType = licenseType;
            Utilities.licenseStatus = "Active";
            Utilities.titleAddOn = " (Registered Copy)";
            Hide_Register_Menu();
            Set_Window_Title();
        }

        /// <summary>
        /// Makes the Licensing menu and its Buy item usable; Hide_Register_Menu reverses both.
        /// </summary>
        private void Show_Register_Menu()
        {
            RegisterMenu.Visible = true;
            RegisterMenuItem.Enabled = true;
        }

        private void Hide_Register_Menu()
        {
            RegisterMenu.Visible = false;
            RegisterMenuItem.Enabled = false;
        }

        /// <summary>
        /// Refills the four dropdowns with their handlers detached, so setting SelectedIndex here
        /// raises no events.
        /// </summary>
        private void Load_Dropdowns()
        {
            ddlFilter.SelectedIndexChanged -= ddlFilter_SelectedIndexChanged;
            ddlFilter.Items.Clear();
            ddlFilter.Items.Add("Tab File");
            ddlFilter.Items.Add("Tabs Playlist");
            ddlFilter.Items.Add("Sheet Music");
            ddlFilter.Items.Add("Sheet Music Playlist");
            ddlFilter.SelectedIndex = 0;
            ddlFilter.SelectedIndexChanged += ddlFilter_SelectedIndexChanged;

            ddlMenuFilter.SelectedIndexChanged -= ddlMenuFilter_SelectedIndexChanged;
            ddlMenuFilter.Items.Clear();
            ddlMenuFilter.Items.Add("Tab File");
            ddlMenuFilter.Items.Add("Tabs Playlist");
            ddlMenuFilter.Items.Add("Sheet Music");
            ddlMenuFilter.Items.Add("Sheet Music Playlist");
            ddlMenuFilter.SelectedIndex = 0;
            ddlMenuFilter.SelectedIndexChanged += ddlMenuFilter_SelectedIndexChanged;

            // Log names of the form yyyy-MM-dd.log sort as text in date order, so descending order
            // lists the newest log first.
            string[] logFiles = Directory.GetFiles(Utilities.logFolder, Utilities.logExtension).OrderByDescending(s => s).ToArray();
            ddlViewLogs.SelectedIndexChanged -= ddlViewLogs_SelectedIndexChanged;
            ddlViewLogs.Items.Clear();
            // Index 0 is a placeholder; ddlViewLogs_Work acts only on indices above 0.
            ddlViewLogs.Items.Add("<Select>");
            string pattern = @"^\d{4}-\d{2}-\d{2}\.log$";
            foreach (string logFile in logFiles)
            {
                if (Regex.IsMatch(Path.GetFileName(logFile), pattern))
                {
                    ddlViewLogs.Items.Add(Path.GetFileName(logFile));
                }
            }
            ddlViewLogs.SelectedIndex = 0;
            ddlViewLogs.SelectedIndexChanged += ddlViewLogs_SelectedIndexChanged;

            // The item order fixes the index mapping used everywhere else: 0 = 75%, 1 = 80%, 2 =
            // 90%, 3 = 100%. No item is selected here; Load_Settings does that.
            ddlPdfZoom.SelectedIndexChanged -= ddlPdfZoom_SelectedIndexChanged;
            ddlPdfZoom.Items.Clear();
            ddlPdfZoom.Items.Add("Zoom to 75%");
            ddlPdfZoom.Items.Add("Zoom to 80%");
            ddlPdfZoom.Items.Add("Zoom to 90%");
            ddlPdfZoom.Items.Add("Zoom to 100%");
            ddlPdfZoom.SelectedIndexChanged += ddlPdfZoom_SelectedIndexChanged;
        }

        /// <summary>
        /// Applies the stored filter, zoom and font to the controls. _loadingSettings is held for
        /// the whole block and cleared in finally, so an exception cannot leave the handlers muted.
        /// </summary>
        private void Load_Settings()
        {
            _loadingSettings = true;
            try
            {
                // IndexOf gives -1 for a stored filter text that isn't in the list, and the check
                // below falls back to the first item, "Tab File".
                ddlFilter.SelectedIndex = ddlFilter.Items.IndexOf(Utilities.Settings.FileFilter);
                if (ddlFilter.SelectedIndex < 0)
                {
                    ddlFilter.SelectedIndex = 0;
                }
                // Keeps the menu copy of the filter in step with the toolbar copy.
                ddlMenuFilter.SelectedItem = ddlFilter.SelectedItem;

                float zoom = Utilities.Settings.PdfZoom;
                if (zoom == 0.75f)
                {
                    ddlPdfZoom.SelectedIndex = 0;
                }
                else if (zoom == 0.8f)
                {
                    ddlPdfZoom.SelectedIndex = 1;
                }
                else if (zoom == 0.9f)
                {
                    ddlPdfZoom.SelectedIndex = 2;
                }
                else
                {
                    ddlPdfZoom.SelectedIndex = 3;
                }

                btnLoad.ToolTipText = "Load " + Utilities.Settings.FileFilter;
                LoadPlaylist.Text = btnLoad.ToolTipText;
                // The font string is the FontConverter text written by buttonFont_Work; if it
                // cannot be parsed, the current text box font is kept.
                Font songFont = Convert_String_To_Font(Utilities.Settings.Font);
                rtbLeft.Font = songFont;
                rtbRight.Font = songFont;
                // filterIndex later picks the file dialog's filter and its starting folder in
                // buttonLoad_Work.
                Utilities.filterIndex = ddlFilter.SelectedIndex;
            }
            finally
            {
                _loadingSettings = false;
            }
        }

        /// <summary>
        /// Builds the caption as "SongViewer V" + version + suffix. An unlisted licenseType leaves
        /// the previous titleAddOn, and a null suffix adds nothing to the caption.
        /// </summary>
        private void Set_Window_Title()
        {
            switch (Utilities.licenseType)
            {
                case "Trial":
                    Utilities.titleAddOn = " (Trial Copy)";
                    break;
                case "Year 1":
                    Utilities.titleAddOn = " (Registered Copy)";
                    break;
                case "Annual":
                    Utilities.titleAddOn = " (Registered Copy)";
                    break;
                case "Lifetime":
                    Utilities.titleAddOn = " (Registered Copy)";
                    break;
            }
            Text = "SongViewer V" + Utilities.appVersion + Utilities.titleAddOn;
        }

        /// <summary>
        /// The tray icon is shown exactly when the form is hidden.
        /// </summary>
        private void MainForm_VisibleChanged(object sender, EventArgs e)
        {
            notifyIcon.Visible = !Visible;
        }

        /// <summary>
        /// Restoring from the tray always maximises the window rather than returning it to its
        /// earlier size.
        /// </summary>
        private void RestoreWindow_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            notifyIcon.Visible = false;
            Show();
            Refresh();
            LogThis.Info("App was restored from the task bar.");
        }

        /// <summary>
        /// Only a minimised window is hidden to the tray.
        /// </summary>
        private void Minimize_To_Taskbar()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                notifyIcon.Visible = true;
                LogThis.Info("Application form was minimized to task bar.");
            }
        }

        /// <summary>
        /// A PDF is redrawn because a new viewer size invalidates the page image cache in
        /// EnsurePdfPageRendered. Loaded text is redisplayed from its first page.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Minimize_To_Taskbar();
                return;
            }
            LogThis.Debug("Maximized Form Size: " + Width.ToString() + " by " + Height.ToString());
            if (isPdfMode)
            {
                if (Utilities.pdfSongData.Count > 0 && Utilities.currentSong >= 0 && Utilities.currentSong < Utilities.pdfSongData.Count)
                {
                    PdfSongDataClass pdf = Utilities.pdfSongData[Utilities.currentSong];
                    Display_PdfPages(pdf, Utilities.currentPage, GetPdfZoom());
                }
                return;
            }
            if (rtbLeft != null && rtbLeft.TextLength > 0)
            {
                Reload(0);
            }
        }

        /// <summary>
        /// Moves forward two pages. In PDF mode it moves within the song while a page two ahead
        /// exists, and otherwise to page 0 of the next PDF. At the end of the last song nothing
        /// changes.
        /// </summary>
        private void Button_Next()
        {
            if (isPdfMode)
            {
                if (Utilities.pdfSongData.Count == 0)
                {
                    return;
                }
                int songIndex = Utilities.currentSong;
                if (songIndex < 0 || songIndex >= Utilities.pdfSongData.Count)
                {
                    return;
                }
                PdfSongDataClass pdf = Utilities.pdfSongData[songIndex];
                // Example: 5 pages at page 2 gives 4 < 5, so page 4 shows; at page 4, 6 < 5 fails
                // and the next song loads.
                if (Utilities.currentPage + 2 < pdf.PageCount)
                {
                    Utilities.currentPage += 2;
                    Display_PdfPages(pdf, Utilities.currentPage, GetPdfZoom());
                    return;
                }
                if (songIndex + 1 < Utilities.pdfSongData.Count)
                {
                    Utilities.currentSong++;
                    Utilities.currentPage = 0;
                    PdfSongDataClass nextPdf = Utilities.pdfSongData[Utilities.currentSong];
                    Display_PdfPages(nextPdf, Utilities.currentPage, GetPdfZoom());
                }
                return;
            }

            if (rtbLeft.TextLength == 0)
            {
                return;
            }
            // Clears any earlier status message before the page changes.
            Display_Msg("");
            int totalPages = Utilities.songData[Utilities.currentSong].Page.Count;
            int nextPage = Utilities.currentPage + 2;
            // Example: 3 pages at page 0 gives nextPage 2 < 3, so pages 3-3 show; at page 2, 4 >=
            // 3 and the next song loads instead.
            if (nextPage >= totalPages)
            {
                Next_Song();
                return;
            }
            Utilities.currentPage = NormalizePage(nextPage, totalPages);
            Load_TwoPages(Utilities.currentSong, Utilities.currentPage);
        }

        /// <summary>
        /// Advances to the next song and shows its first pair of pages. Past the end of the list it
        /// steps back, sets currentPage to the last even page of the current song and leaves the
        /// display as it was.
        /// </summary>
        private void Next_Song()
        {
            Utilities.currentSong++;
            if (Utilities.currentSong < Utilities.songData.Count)
            {
                Utilities.currentPage = 0;
                Load_TwoPages(Utilities.currentSong, Utilities.currentPage);
                Display_Msg("Next song loaded (Page 1)");
                return;
            }
            Utilities.currentSong--;
            Utilities.currentPage = NormalizePage(Utilities.songData[Utilities.currentSong].Page.Count - 1, Utilities.songData[Utilities.currentSong].Page.Count);
        }

        /// <summary>
        /// Moves back two pages. In PDF mode, from page 0 it goes to the previous PDF, which opens
        /// at page 0 rather than at its last pages.
        /// </summary>
        private void Button_Prev()
        {
            if (isPdfMode)
            {
                if (Utilities.pdfSongData.Count == 0)
                {
                    return;
                }
                int songIndex = Utilities.currentSong;
                if (songIndex < 0 || songIndex >= Utilities.pdfSongData.Count)
                {
                    return;
                }
                if (Utilities.currentPage > 0)
                {
                    // currentPage is 0 or even here, so subtracting 2 never goes below 0.
                    Utilities.currentPage -= 2;
                    PdfSongDataClass pdf = Utilities.pdfSongData[Utilities.currentSong];
                    Display_PdfPages(pdf, Utilities.currentPage, GetPdfZoom());
                    return;
                }
                if (songIndex > 0)
                {
                    Utilities.currentSong--;
                    Utilities.currentPage = 0;
                    PdfSongDataClass prevPdf = Utilities.pdfSongData[Utilities.currentSong];
                    Display_PdfPages(prevPdf, Utilities.currentPage, GetPdfZoom());
                }
                return;
            }

            if (rtbLeft.TextLength == 0)
            {
                return;
            }
            Display_Msg("");
            // From the first page, text mode also moves to the previous song and opens it at page
            // 0.
            if (Utilities.currentPage == 0)
            {
                Prev_Song();
                return;
            }
            int totalPages = Utilities.songData[Utilities.currentSong].Page.Count;
            int prevPage = Utilities.currentPage - 2;
            // NormalizePage clamps the target and makes it even. Example: page 4 of 5 gives 2.
            Utilities.currentPage = NormalizePage(prevPage, totalPages);
            Load_TwoPages(Utilities.currentSong, Utilities.currentPage);
        }

        /// <summary>
        /// On the first song it stays at song 0, page 0 and does not redraw.
        /// </summary>
        private void Prev_Song()
        {
            if (Utilities.currentSong > 0)
            {
                Utilities.currentSong--;
                Utilities.currentPage = 0;
                Load_TwoPages(Utilities.currentSong, Utilities.currentPage);
                Display_Msg("Previous song loaded (Page 1)");
                return;
            }
            Utilities.currentSong = 0;
            Utilities.currentPage = 0;
        }

        /// <summary>
        /// Estimates how many text lines fit in rtbLeft. It measures a sample of every character
        /// class, takes the taller of that height and the font height, adds half a pixel, and
        /// divides the box height by that. Example: a 440 px box and a letterHeight of 20.5 give
        /// (int)21.46 = 21 lines. Build_Playlist_Pages splits songs with this value.
        /// </summary>
        public void Calc_linesPerPage()
        {
            try
            {
                Size proposedSize = new Size(int.MaxValue, int.MaxValue);
                SizeF textSize = TextRenderer.MeasureText("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789?><!@#$%^&*(){}[]-_=+|\\':;,./", rtbLeft.Font, proposedSize, TextFormatFlags.NoPadding);
                float letterHeight = Math.Max(textSize.Height, rtbLeft.Font.Height) + 0.5f;
                Utilities.linesPerPage = (int)(rtbLeft.Height / letterHeight);
                LogThis.Debug("letterHeight: " + letterHeight.ToString());
                LogThis.Debug("rtbLeft.Height = " + rtbLeft.Height.ToString());
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
        }

        /// <summary>
        /// Reports whether s, drawn in either box's font, is wider than that box. A measuring
        /// failure counts as not truncated.
        /// </summary>
        public bool Is_Truncated(string s)
        {
            try
            {
                int leftWidth, rightWidth;
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    leftWidth = (int)graphics.MeasureString(s, rtbLeft.Font).Width;
                    rightWidth = (int)graphics.MeasureString(s, rtbRight.Font).Width;
                }
                if (leftWidth > rtbLeft.Width || rightWidth > rtbRight.Width)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Redisplays the current song. PDF mode always restarts at page 0; text mode starts at the
        /// given page, which Load_TwoPages normalises. Both paths Start the key Stopwatches so the
        /// next key press is compared with this redraw.
        /// </summary>
        private void Reload(int start)
        {
            if (isPdfMode)
            {
                if (Utilities.pdfSongData.Count == 0)
                {
                    Display_Msg("No song is loaded", "Red");
                    btnPrev.Enabled = false;
                    btnNext.Enabled = false;
                    return;
                }
                if (Utilities.currentSong < 0 || Utilities.currentSong >= Utilities.pdfSongData.Count)
                {
                    Display_Msg("No song is loaded", "Red");
                    btnPrev.Enabled = false;
                    btnNext.Enabled = false;
                    return;
                }
                PdfSongDataClass pdf = Utilities.pdfSongData[Utilities.currentSong];
                Utilities.currentPage = 0;
                Display_PdfPages(pdf, Utilities.currentPage, GetPdfZoom());
                Display_Msg("Re-loaded");
                LogThis.Debug($"PDF re-loaded: {pdf.SongName}, Page = {Utilities.currentPage}");
                downTimer.Start();
                upTimer.Start();
                return;
            }

            if (rtbLeft.TextLength > 0)
            {
                Utilities.currentPage = start;
                Load_TwoPages(Utilities.currentSong, Utilities.currentPage);
                string msg = "Re-loaded";
                if (showLineNumbers)
                {
                    msg += " with line numbers";
                }
                Display_Msg(msg);
                LogThis.Debug("Re-loaded:  " + lblSongPath.Text + ", Page = " + Utilities.currentPage.ToString());
            }
            else
            {
                Display_Msg("No song is loaded", "Red");
                btnPrev.Enabled = false;
                btnNext.Enabled = false;
            }
            downTimer.Start();
            upTimer.Start();
        }

        /// <summary>
        /// Parses a FontConverter string. On failure it returns rtbLeft's current font so the
        /// caller always gets a usable Font.
        /// </summary>
        private Font Convert_String_To_Font(string sFont)
        {
            try
            {
                FontConverter converter = new FontConverter();
                return (Font)converter.ConvertFromString(sFont);
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
                return rtbLeft.Font;
            }
        }

        /// <summary>
        /// Clamps a page index to 0..totalPages-1 and drops odd values by one, so a pair always
        /// starts on an even page. Examples: 7 with 6 pages gives 5, then 4; -2 gives 0. With
        /// totalPages 0 the result is -2, so callers rely on at least one page.
        /// </summary>
        private int NormalizePage(int page, int totalPages)
        {
            if (page < 0)
            {
                page = 0;
            }
            if (page >= totalPages)
            {
                page = totalPages - 1;
            }
            if (page % 2 != 0)
            {
                page--;
            }
            return page;
        }

        /// <summary>
        /// Renders the normalised page pair of one text song, writes the song and progress labels,
        /// and sets which navigation buttons are usable.
        /// </summary>
        private void Load_TwoPages(int songNumber, int pageNumber)
        {
            SetTextControlsVisible(true);
            int totalPages = Utilities.songData[songNumber].Page.Count;
            pageNumber = NormalizePage(pageNumber, totalPages);
            Utilities.currentPage = pageNumber;

            rtbLeft.Clear();
            rtbRight.Clear();
            rtbRight.Font = rtbLeft.Font;
            lblSongPath.Text = "Song: " + Utilities.songData[songNumber].SongName;

            Load_Into_RTB(rtbLeft, songNumber, pageNumber);
            // With an odd page count the last pair shows only the left page and leaves the right
            // box empty.
            if (pageNumber + 1 < totalPages)
            {
                Load_Into_RTB(rtbRight, songNumber, pageNumber + 1);
            }

            downTimer.Start();
            upTimer.Start();

            int displayPage = pageNumber + 1;
            // Example: page index 4 of 5 pages reads "Page 5-5 of 5", because Math.Min caps the
            // second number at the page count.
            lblSongProgress.Text = $"Song {songNumber + 1} of {Utilities.playList.Count}    " + $"Page {displayPage}-{Math.Min(displayPage + 1, totalPages)} of {totalPages}";

            int lastPage = totalPages - 1;
            // Next stays usable on the last pair only when another song follows; Prev is usable
            // unless this is the first page of the first song.
            bool onLastPages = pageNumber == lastPage || pageNumber + 1 == lastPage;
            bool hasNextSong = Utilities.currentSong < Utilities.songData.Count - 1;
            btnNext.Visible = true;
            btnNext.Enabled = !onLastPages || hasNextSong;
            btnPrev.Visible = true;
            btnPrev.Enabled = Utilities.currentSong > 0 || pageNumber > 0;
            btnReload.Enabled = true;
            btnLineNumbers.Enabled = true;
        }

        /// <summary>
        /// Fills one box with the lines from FirstLine to LastLine of a page. Each line gets a
        /// leading tab to the first tab stop at 50 px, plus a three-wide right-aligned 1-based
        /// number when line numbers are on. Example: index 4 becomes "  5   " followed by the tab
        /// and the text.
        /// </summary>
        private void Load_Into_RTB(RichTextBox rtb, int songNumber, int pageNumber)
        {
            rtb.Clear();
            rtb.SelectionTabs = new int[] { 50, 60, 70, 80 };
            int firstLine = Utilities.songData[songNumber].Page[pageNumber].FirstLine;
            int lastLine = Utilities.songData[songNumber].Page[pageNumber].LastLine;
            List<string> lines = new List<string>();
            for (int i = firstLine; i <= lastLine; i++)
            {
                string line = "\t" + Utilities.songData[songNumber].SongText[i];
                if (showLineNumbers)
                {
                    string lineNumber = string.Format("{0,3}", i + 1);
                    lines.Add(lineNumber + "   " + line);
                }
                else
                {
                    lines.Add(line);
                }
            }
            rtb.Text = string.Join("\n", lines);
            // Puts the caret at the start and scrolls there, so each page is shown from its first
            // line.
            rtb.SelectionStart = 0;
            rtb.SelectionLength = 0;
            rtb.ScrollToCaret();
        }

        /// <summary>
        /// Builds Utilities.playList from the chosen file. .tabs and .sheets files list one song
        /// path per line; paths that don't exist are skipped, counted and logged. Any other file
        /// becomes a one-song list with the playlist name "(none)".
        /// </summary>
        private void Load_Playlist(string filePath)
        {
            try
            {
                string extension = Path.GetExtension(filePath);
                isPdfMode = extension.Equals(".sheets", StringComparison.OrdinalIgnoreCase) || extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase);
                Utilities.playList.Clear();
                int missingCount = 0;

                if (extension.Equals(".sheets", StringComparison.OrdinalIgnoreCase) || extension.Equals(".tabs", StringComparison.OrdinalIgnoreCase))
                {
                    Utilities.playListName = Path.GetFileNameWithoutExtension(Path.GetFileName(filePath));
                    using (StreamReader reader = new StreamReader(filePath))
                    {
                        while (!reader.EndOfStream)
                        {
                            string songPath = reader.ReadLine();
                            if (File.Exists(songPath))
                            {
                                string songName = Path.GetFileNameWithoutExtension(Path.GetFileName(songPath));
                                Utilities.playList.Add(new PlaylistClass { PathName = songPath, SongName = songName });
                            }
                            else
                            {
                                missingCount++;
                                LogThis.Info("Missing song in Playlist " + filePath + ": " + songPath);
                            }
                        }
                    }
                    LogThis.Debug("Songs loaded from playlist: " + Utilities.playList.Count.ToString() + filePath);
                    if (missingCount > 0)
                    {
                        // Example: 2 missing songs with 8 loaded reads "2 songs not found in
                        // playlist - check today's Log  Songs loaded: 8".
                        string songWord;
                        if (missingCount == 1)
                        {
                            songWord = "song ";
                        }
                        else
                        {
                            songWord = "songs ";
                        }
                        string msg = missingCount.ToString() + " " + songWord + "not found in playlist - check today's Log";
                        msg = msg + "  Songs loaded: " + Utilities.playList.Count.ToString();
                        Display_Msg(msg, "Red");
                    }
                }
                else
                {
                    Utilities.playListName = "(none)";
                    string songName = Path.GetFileNameWithoutExtension(Path.GetFileName(filePath));
                    Utilities.playList.Add(new PlaylistClass { PathName = filePath, SongName = songName });
                    LogThis.Debug(Utilities.playList.Count.ToString() + " song was loaded: " + filePath);
                }
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
                Display_Msg("Playlist could not be read - check today's Log", "Red");
            }
        }

        /// <summary>
        /// Rebuilds Utilities.songData from the playlist for text songs, or calls Load_PdfSongData
        /// for PDFs. Any exception stops the loop, and the songs read so far are kept.
        /// </summary>
        private void Load_SongData()
        {
            try
            {
                Utilities utilities = new Utilities(this);
                List<string> songText = new List<string>();
                List<PageClass> pages = new List<PageClass>();
                lblPlaylistName.Text = "Playlist: " + Utilities.playListName;
                Utilities.songData.Clear();
                // The line count per page must be known before Build_Playlist_Pages splits each
                // song into pages.
                Calc_linesPerPage();
                foreach (PlaylistClass song in Utilities.playList)
                {
                    lblSongPath.Text = song.SongName;
                    if (!isPdfMode)
                    {
                        songText = utilities.Open_Song(song.PathName);
                        pages = Build_Playlist_Pages(songText);
                        Utilities.songData.Add(new SongDataClass { SongName = song.SongName, SongText = songText, Page = pages });
                    }
                }
                if (isPdfMode)
                {
                    Load_PdfSongData();
                }
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
        }

        /// <summary>
        /// Registers every PDF in the playlist with its page count. Rendering happens later, page
        /// by page, in EnsurePdfPageRendered. An unreadable file stops the loop and reports how
        /// many songs were registered.
        /// </summary>
        private void Load_PdfSongData()
        {
            try
            {
                Utilities.pdfSongData.Clear();
                foreach (PlaylistClass song in Utilities.playList)
                {
                    lblSongPath.Text = song.SongName;
                    // The document is opened here only to read its page count.
                    using (PdfLoadedDocument document = new PdfLoadedDocument(song.PathName))
                    {
                        int pageCount = document.Pages.Count;
                        LogThis.Debug($"PDF loaded: {song.SongName}, Pages = {pageCount}");
                        PdfSongDataClass pdf = new PdfSongDataClass { SongName = song.SongName, FilePath = song.PathName, PageCount = pageCount };
                        Utilities.pdfSongData.Add(pdf);
                        LogThis.Debug($"PDF registered: {pdf.SongName}, Pages={pdf.PageCount}");

                        // After each PDF is added, the PDF controls are shown and laid out so
                        // their client sizes are current, and page 0 of the first PDF is drawn.
                        if (Utilities.pdfSongData.Count > 0)
                        {
                            PdfSongDataClass firstPdf = Utilities.pdfSongData[0];
                            SetTextControlsVisible(false);
                            pdfViewerLeft.BackColor = Color.White;
                            pdfViewerRight.BackColor = Color.White;
                            leftPagePanel.PerformLayout();
                            rightPagePanel.PerformLayout();
                            LogThis.Debug($"PDF parent sizes: Left={leftPagePanel.ClientSize.Width}x{leftPagePanel.ClientSize.Height}, Right={rightPagePanel.ClientSize.Width}x{rightPagePanel.ClientSize.Height}");
                            LogThis.Debug($"PDF viewer sizes before display: Left={pdfViewerLeft.ClientSize.Width}x{pdfViewerLeft.ClientSize.Height}, Right={pdfViewerRight.ClientSize.Width}x{pdfViewerRight.ClientSize.Height}");
                            Display_PdfPages(firstPdf, 0, GetPdfZoom());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
                Display_Msg("A song could not be read - check today's Log  Songs loaded: " + Utilities.pdfSongData.Count.ToString(), "Red");
            }
        }

        /// <summary>
        /// Splits a song's lines into consecutive pages of linesPerPage lines, clamping the last
        /// page to the final line. Example: 50 lines at 20 per page gives Ceiling(2.5) = 3 pages
        /// covering 0-19, 20-39 and 40-49. An empty song gives no pages.
        /// </summary>
        private List<PageClass> Build_Playlist_Pages(List<string> tabs)
        {
            int firstLine = 0;
            int lastLine = Utilities.linesPerPage - 1;
            float lineCount = tabs.Count;
            float linesPerPage = Utilities.linesPerPage;
            int pageCount = (int)Math.Ceiling(lineCount / linesPerPage);
            List<PageClass> pages = new List<PageClass>();
            try
            {
                pages.Clear();
                for (int page = 0; page < pageCount; page++)
                {
                    if (lastLine > tabs.Count - 1)
                    {
                        lastLine = tabs.Count - 1;
                    }
                    pages.Add(new PageClass { PageNumber = page, FirstLine = firstLine, LastLine = lastLine });
                    firstLine = lastLine + 1;
                    lastLine = firstLine + Utilities.linesPerPage - 1;
                }
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
            return pages;
        }

        /// <summary>
        /// Shows a PDF page and the page after it at one common scale, updates the labels and
        /// buttons, then starts prefetching the following pair. A page index outside the document
        /// does nothing.
        /// </summary>
        private void Display_PdfPages(PdfSongDataClass pdf, int pageNumber, float zoom)
        {
            if (pageNumber < 0 || pageNumber >= pdf.PageCount)
            {
                return;
            }

            // The left viewer's client size is both the render size for both pages and part of the
            // cache key checked in EnsurePdfPageRendered.
            int renderWidth = pdfViewerLeft.ClientSize.Width;
            int renderHeight = pdfViewerLeft.ClientSize.Height;
            EnsurePdfPageRendered(pdf, pageNumber, renderWidth, renderHeight);
            Image leftImage = pdf.Pages[pageNumber];

            lblSongPath.Text = "Song: " + pdf.SongName;
            int displayPage = pageNumber + 1;
            int totalPages = pdf.PageCount;
            lblSongProgress.Text = $"Song {Utilities.currentSong + 1} of {Utilities.pdfSongData.Count}    Page {displayPage}-{Math.Min(displayPage + 1, totalPages)} of {totalPages}";

            Image rightImage = null;
            if (pageNumber + 1 < pdf.PageCount)
            {
                EnsurePdfPageRendered(pdf, pageNumber + 1, renderWidth, renderHeight);
                rightImage = pdf.Pages[pageNumber + 1];
            }

            LogThis.Debug($"PDF viewer sizes: Left={pdfViewerLeft.ClientSize.Width}x{pdfViewerLeft.ClientSize.Height}, Right={pdfViewerRight.ClientSize.Width}x{pdfViewerRight.ClientSize.Height}");

            // One scale, the smaller fit of the two pages, keeps the pair the same size. Example:
            // a 700×900 viewer and a 1000×1200 image give Min(0.7, 0.75) = 0.7, and zoom 0.9 makes
            // it 0.63, so the image is shown at 630×756.
            float scale = Math.Min((float)pdfViewerLeft.ClientSize.Width / leftImage.Width, (float)pdfViewerLeft.ClientSize.Height / leftImage.Height);
            if (rightImage != null)
            {
                float rightScale = Math.Min((float)pdfViewerRight.ClientSize.Width / rightImage.Width, (float)pdfViewerRight.ClientSize.Height / rightImage.Height);
                scale = Math.Min(scale, rightScale);
            }
            scale *= zoom;
            LogThis.Debug($"PDF display scale: {scale:F3} (Zoom={zoom:P0})");

            // Only the scaled copies on screen are disposed; the cached page images stay, because
            // ScaleImage returns new bitmaps.
            pdfViewerLeft.Image?.Dispose();
            pdfViewerRight.Image?.Dispose();
            pdfViewerLeft.Image = ScaleImage(leftImage, scale);
            if (rightImage != null)
            {
                pdfViewerRight.Image = ScaleImage(rightImage, scale);
            }
            else
            {
                pdfViewerRight.Image = null;
            }

            int lastPage = pdf.PageCount - 1;
            bool onLastPages = pageNumber == lastPage || pageNumber + 1 == lastPage;
            bool hasNextSong = Utilities.currentSong < Utilities.pdfSongData.Count - 1;
            btnNext.Enabled = !onLastPages || hasNextSong;
            btnPrev.Enabled = Utilities.currentSong > 0 || pageNumber > 0;
            btnReload.Enabled = true;

            // Renders the next two pages in the background so the next forward turn can use the
            // cache.
            PrefetchPdfPages(pdf, pageNumber + 2, renderWidth, renderHeight);
        }

        /// <summary>
        /// Starts a thread-pool render for each of at most two pages from startPage that aren't
        /// cached yet. Failures are only logged, and a page that isn't ready is rendered on demand
        /// when it is displayed.
        /// </summary>
        private void PrefetchPdfPages(PdfSongDataClass pdf, int startPage, int renderWidth, int renderHeight)
        {
            for (int page = startPage; page < Math.Min(startPage + 2, pdf.PageCount); page++)
            {
                if (!pdf.Pages.ContainsKey(page))
                {
                    int pageToRender = page;
                    Task.Run(() =>
                    {
                        try
                        {
                            EnsurePdfPageRendered(pdf, pageToRender, renderWidth, renderHeight);
                        }
                        catch (Exception ex)
                        {
                            LogThis.Debug($"PDF prefetch failed: {pdf.SongName}, " + $"Page={pageToRender + 1}: {ex.Message}");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Renders one page into the song's page cache at the given size. When the size differs
        /// from the cached size, every cached image is disposed and the cache restarts at the new
        /// size. Each render opens the PDF file again.
        /// </summary>
        private void EnsurePdfPageRendered(PdfSongDataClass pdf, int pageNumber, int renderWidth, int renderHeight)
        {
            if (pdf.Pages.ContainsKey(pageNumber) && pdf.RenderWidth == renderWidth && pdf.RenderHeight == renderHeight)
            {
                return;
            }
            if (pdf.RenderWidth != renderWidth || pdf.RenderHeight != renderHeight)
            {
                foreach (Image image in pdf.Pages.Values)
                {
                    image.Dispose();
                }
                pdf.Pages.Clear();
                pdf.RenderWidth = renderWidth;
                pdf.RenderHeight = renderHeight;
            }
            using (PdfLoadedDocument document = new PdfLoadedDocument(pdf.FilePath))
            {
                Bitmap bitmap = document.ExportAsImage(pageNumber, new SizeF(renderWidth, renderHeight), true);
                // If another thread already stored this page, TryAdd leaves that image in place
                // and this bitmap is not cached.
                pdf.Pages.TryAdd(pageNumber, bitmap);
            }
        }

        /// <summary>
        /// Returns a new bitmap at the scaled size, at least 1×1 pixel, so a tiny scale still
        /// yields a valid image.
        /// </summary>
        private Image ScaleImage(Image image, float scale)
        {
            int width = Math.Max(1, (int)(image.Width * scale));
            int height = Math.Max(1, (int)(image.Height * scale));
            LogThis.Debug($"ScaleImage: Original={image.Width}x{image.Height}, Scale={scale:F3}, Result={width}x{height}");
            return new Bitmap(image, new Size(width, height));
        }

        /// <summary>
        /// Only the colour "Red" gives the status bar a red background; any other value, including
        /// null, leaves it transparent.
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
        /// A failed save is logged and not shown to the user.
        /// </summary>
        private void Save_Settings()
        {
            try
            {
                _settingsManager.Save();
                LogThis.Info("Settings were saved");
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
        }

        private void btnSettings_Work()
        {
            new SettingsForm(_settingsManager).ShowDialog(this);
        }

        /// <summary>
        /// The helper raises this instead of a second single click, so a quick double click runs
        /// the button's action once.
        /// </summary>
        private void DoubleClickHelper_ItemDoubleClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Helper_ItemSingleClicked(sender, e);
        }

        /// <summary>
        /// Dispatches by the clicked item's Name. Items not listed here, such as settings, submit,
        /// browser and the products dropdown, keep their own Click handlers and are ignored.
        /// </summary>
        private void Helper_ItemSingleClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "btnNext":
                    Button_Next();
                    return;
                case "btnPrev":
                    Button_Prev();
                    return;
                case "btnReload":
                    Reload(0);
                    return;
                case "btnMode":
                    buttonDayNight_Work();
                    return;
                case "btnFont":
                    buttonFont_Work();
                    return;
                case "btnLoad":
                    buttonLoad_Work();
                    return;
                case "btnPlaylists":
                    buttonPlayLists_Work();
                    return;
                case "btnElfKey":
                    buttonElfKey_Work();
                    return;
                case "btnLineNumbers":
                    pbNumbers_Work();
                    break;
            }
        }

        /// <summary>
        /// Hover highlight for the dropdowns; the Leave handler below restores the SlateGray base
        /// colour.
        /// </summary>
        private void ddl_Hover(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripComboBox)sender).BackColor = Color.LightSlateGray;
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
        }

        private void ddl_Leave(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripComboBox)sender).BackColor = Color.SlateGray;
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
        }

        /// <summary>
        /// Toggles Utilities.night, which starts true, and recolours both text boxes. Night mode
        /// shows the sun icon and offers a switch to Day, and the reverse in Day mode. The menu
        /// item mirrors the button tooltip.
        /// </summary>
        private void buttonDayNight_Work()
        {
            if (!Utilities.night)
            {
                btnMode.Image = Properties.Resources.sun;
                rtbLeft.BackColor = Color.Black;
                rtbRight.BackColor = rtbLeft.BackColor;
                rtbLeft.ForeColor = Color.White;
                rtbRight.ForeColor = rtbLeft.ForeColor;
                btnMode.ToolTipText = "Switch to Day mode";
                Utilities.night = true;
                Display_Msg("Night mode is active");
                LogThis.Info("Night mode is active");
            }
            else
            {
                btnMode.Image = Properties.Resources.moon_and_stars_40;
                rtbLeft.BackColor = Color.White;
                rtbRight.BackColor = rtbLeft.BackColor;
                rtbLeft.ForeColor = Color.Black;
                rtbRight.ForeColor = rtbLeft.ForeColor;
                btnMode.ToolTipText = "Switch to Night mode";
                Utilities.night = false;
                Display_Msg("Day mode is active");
                LogThis.Info("Day mode is active");
            }
            dayNightMode.Text = btnMode.ToolTipText;
            dayNightMode.ToolTipText = btnMode.ToolTipText;
        }

        private void buttonDayNight_Click(object sender, EventArgs e)
        {
            buttonDayNight_Work();
        }

        /// <summary>
        /// Starts the program at Utilities.elfKeyPath through the shell and blocks the UI thread
        /// until it exits. A launch failure is only logged.
        /// </summary>
        private void buttonElfKey_Work()
        {
            try
            {
                Process process = new Process
                {
                    StartInfo =
                    {
                        FileName = Utilities.elfKeyPath,
                        UseShellExecute = true,
                        WindowStyle = ProcessWindowStyle.Normal,
                        CreateNoWindow = false,
                        RedirectStandardOutput = false,
                        RedirectStandardError = false
                    }
                };
                process.Start();
                process.WaitForExit();
                process.Close();
                process.Dispose();
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
        }

        private void buttonElfKey_Click(object sender, EventArgs e)
        {
            buttonElfKey_Work();
        }

        /// <summary>
        /// Applies the chosen font to both boxes and, when a song is showing, reloads all song
        /// data, because lines per page depend on font height. The font is then stored as a
        /// FontConverter string, the format Convert_String_To_Font reads back at startup.
        /// </summary>
        private void buttonFont_Work()
        {
            Font currentFont = rtbLeft.Font;
            fontSong.Font = currentFont;
            if (fontSong.ShowDialog() == DialogResult.OK)
            {
                rtbLeft.SelectAll();
                rtbLeft.SelectionFont = fontSong.Font;
                rtbLeft.DeselectAll();
                LogThis.Debug("Song font size was changed");
                rtbLeft.Font = fontSong.Font;
                rtbRight.Font = rtbLeft.Font;
                if (rtbLeft.TextLength > 0 || rtbRight.TextLength > 0)
                {
                    // Load_SongData recomputes linesPerPage and the pages, and Reload(0) then
                    // shows the first pair.
                    Load_SongData();
                    Reload(0);
                }
                FontConverter converter = new FontConverter();
                Utilities.Settings.Font = converter.ConvertToString(fontSong.Font);
                LogThis.Debug("Saving Font = " + Utilities.Settings.Font);
                Utilities.settingsChanged = true;
                Display_Msg("Song font size was changed and paging was recalculated.");
            }
            fontSong.Dispose();
            Utilities.tooLong = false;
        }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            buttonFont_Work();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            Button_Next();
        }

        private void ReleaseNotes_Work()
        {
            Utilities.ShowRtfDocument(Utilities.LoadEmbeddedRtf("SongViewer.ReleaseNotes.rtf"), "Release Notes");
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            Button_Prev();
        }

        private void buttonReload_Click(object sender, EventArgs e)
        {
            Reload(0);
        }

        /// <summary>
        /// Shows the open dialog with the filter and starting folder taken from filterIndex. A
        /// picked file resets the display and position, builds the playlist and loads the data.
        /// Text songs are shown here; PDFs are already drawn by Load_PdfSongData.
        /// </summary>
        private void buttonLoad_Work()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Open a song";
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.Filter = "Tab File (*.docx;*.txt)|*.docx;*.txt|Tabs Playlist (*.tabs)|*.tabs|Sheet Music (*.pdf)|*.pdf|Sheet Music Playlist (*.sheets)|*.sheets";
            // FilterIndex is 1-based. Example: filterIndex 2 selects the third filter, "Sheet
            // Music (*.pdf)".
            dialog.FilterIndex = Utilities.filterIndex + 1;
            // Indices 0 and 1 (tab files and tab playlists) start in the tabs folder; 2 and 3
            // start in the PDF folder. An empty folder setting leaves the dialog's default.
            if (Utilities.filterIndex < 2)
            {
                if (!string.IsNullOrWhiteSpace(Utilities.Settings.TabsFolder))
                {
                    dialog.InitialDirectory = Utilities.Settings.TabsFolder;
                }
            }
            else if (!string.IsNullOrWhiteSpace(Utilities.Settings.PdfFolder))
            {
                dialog.InitialDirectory = Utilities.Settings.PdfFolder;
            }

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                rtbLeft.Text = "";
                rtbRight.Text = "";
                lblSongPath.Text = "";
                lblSongProgress.Text = "";
                Utilities.currentPage = 0;
                Utilities.currentSong = 0;
                Load_Playlist(dialog.FileName);
                Load_SongData();
                if (!isPdfMode && Utilities.songData.Count > 0)
                {
                    Load_TwoPages(Utilities.currentSong, Utilities.currentPage);
                }
            }
            dialog.Dispose();
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            buttonLoad_Work();
        }

        /// <summary>
        /// Toggles line numbers even when nothing is loaded; with a song showing, it redraws the
        /// current page pair.
        /// </summary>
        private void pbNumbers_Work()
        {
            showLineNumbers = !showLineNumbers;
            if (rtbLeft.Text.Length == 0)
            {
                Display_Msg("No song is loaded", "Red");
                btnPrev.Enabled = false;
                btnNext.Enabled = false;
            }
            else
            {
                Reload(Utilities.currentPage);
            }
            LogThis.Debug("showLineNumbers is " + showLineNumbers.ToString());
        }

        private void pbNumbers_Click(object sender, EventArgs e)
        {
            pbNumbers_Work();
        }

        private void buttonPlayLists_Work()
        {
            new MaintainPlayLists(this, _settingsManager).ShowDialog(this);
        }

        private void buttonPlayLists_Click(object sender, EventArgs e)
        {
            buttonPlayLists_Work();
        }

        /// <summary>
        /// Applies a filter choice: stores the index for the open dialog, retitles the load button
        /// and menu item, copies the choice to the menu dropdown, and marks settings for saving.
        /// </summary>
        private void ddlFilter_Work(int idx)
        {
            Utilities.filterIndex = idx;
            ddlFilter.BackColor = Color.SlateGray;
            btnLoad.ToolTipText = "Load " + ddlFilter.Items[idx].ToString();
            LoadPlaylist.Text = btnLoad.ToolTipText;
            Utilities.Settings.FileFilter = ddlFilter.SelectedItem.ToString();
            ddlMenuFilter.SelectedItem = ddlFilter.SelectedItem;
            Utilities.settingsChanged = true;
        }

        private void ddlFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loadingSettings)
            {
                return;
            }
            ddlFilter_Work(ddlFilter.SelectedIndex);
        }

        private void LoadPlaylist_Click(object sender, EventArgs e)
        {
            buttonLoad_Work();
        }

        private void ReloadPlaylist_Click(object sender, EventArgs e)
        {
            Reload(0);
        }

        private void LineNumbers_Click(object sender, EventArgs e)
        {
            pbNumbers_Work();
        }

        private void maintainPlaylistsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonPlayLists_Work();
        }

        private void setUpFootPedalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonElfKey_Work();
        }

        private void changeSongAreaFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonFont_Work();
        }

        private void switchBetweenDayNightModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDayNight_Work();
        }

        /// <summary>
        /// Setting ddlFilter.SelectedIndex raises ddlFilter_SelectedIndexChanged, which runs
        /// ddlFilter_Work, so the toolbar tooltip is updated too.
        /// </summary>
        private void ddlMenuFilter_Work(int idx)
        {
            ddlMenuFilter.SelectedIndex = idx;
            ddlFilter.SelectedIndex = idx;
            Utilities.filterIndex = idx;
            Utilities.Settings.FileFilter = ddlMenuFilter.SelectedItem.ToString();
            LoadPlaylist.Text = "Load " + ddlMenuFilter.Items[idx].ToString();
            ddlFilter.SelectedIndex = ddlMenuFilter.SelectedIndex;
            Utilities.settingsChanged = true;
        }

        private void ddlMenuFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loadingSettings)
            {
                return;
            }
            ddlMenuFilter_Work(ddlMenuFilter.SelectedIndex);
        }

        private void ExitApp_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ReleaseNotes_Click(object sender, EventArgs e)
        {
            ReleaseNotes_Work();
        }

        /// <summary>
        /// Index 0 is the placeholder. Any other index opens that log through View_Log, which
        /// accepts only date-named files.
        /// </summary>
        private void ddlViewLogs_Work(int idx)
        {
            if (idx > 0)
            {
                string logName = ddlViewLogs.Items[idx].ToString();
                Utilities.logFilePath = Utilities.logFolder + "\\" + logName;
                Utilities.View_Log(Utilities.logFilePath);
                ddlViewLogs.BackColor = Color.SlateGray;
                rtbLeft.Focus();
            }
        }

        private void ddlViewLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loadingSettings)
            {
                return;
            }
            ddlViewLogs_Work(ddlViewLogs.SelectedIndex);
            // Resetting to the placeholder lets the same log be picked again. The nested call this
            // raises gets index 0 and does nothing.
            ddlViewLogs.SelectedIndex = 0;
        }

        private void SubmitBugFeature_Click(object sender, EventArgs e)
        {
            new ReportIssueForm(this).ShowDialog();
        }

        private void AboutSongViewer_Click(object sender, EventArgs e)
        {
            new AboutForm(this).ShowDialog(this);
        }

        private void Register_Click(object sender, EventArgs e)
        {
            Register_Product();
        }

        /// <summary>
        /// Writes the pedal set-up steps to a temporary file, shows it in the modal text viewer,
        /// and deletes the file after the viewer closes.
        /// </summary>
        private void setupFootPedal_Click(object sender, EventArgs e)
        {
            string instructionsPath = Path.Combine(Utilities.appDataPath, "Instructions.txt");
            using (StreamWriter writer = new StreamWriter(instructionsPath))
            {
                writer.WriteLine(" 1\tPlug the foot pedal into a USB port on the laptop where SongViewer is installed.");
                writer.WriteLine(" 2.\tStart up SongViewer and click on the Foot Pedal icon or the Set Up Foot Pedal on the Edit menu.");
                writer.WriteLine(" 3.\tElfkey will start up and it will detect the model of foot pedal you have.");
                writer.WriteLine(" 4.\tYour foot pedal will be shown in the middle of the screen.");
                writer.WriteLine(" 5.\tClick on the left pedal, press the PgUp key and click OK.");
                writer.WriteLine(" 6.\tClick on the right pedal, pres the PgDn key and click OK.");
                writer.WriteLine(" 7.\tClose ElfKey.");
                writer.WriteLine(" 8.\tLoad a song and try out the pedals. If paging up / down does not work, repeat steps 2 - 7.");
                writer.WriteLine("   \tLikely cause: you forgot to click the OK button after setting the key for one / both of the pedals.");
            }
            Utilities.Open_Text_File(instructionsPath, "Setting up a Foot Pedal");
            File.Delete(instructionsPath);
        }

        /// <summary>
        /// Opens a fixed web address in the default browser.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo { FileName = "https://www.google.com/", UseShellExecute = true });
        }

        /// <summary>
        /// CheckOnClick would uncheck an item that was already checked, so Checked is forced back
        /// to true. Selecting the matching dropdown index runs ddlPdfZoom_SelectedIndexChanged,
        /// which clears the other checks and stores the zoom; when the index is unchanged, no event
        /// fires.
        /// </summary>
        private void ZoomMenuItem_Click(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).Checked = true;
            switch (((ToolStripMenuItem)sender).Name)
            {
                case "zoom75ToolStripMenuItem":
                    ddlPdfZoom.SelectedIndex = 0;
                    break;
                case "zoom80ToolStripMenuItem":
                    ddlPdfZoom.SelectedIndex = 1;
                    break;
                case "zoom90ToolStripMenuItem":
                    ddlPdfZoom.SelectedIndex = 2;
                    break;
                case "zoom100ToolStripMenuItem":
                    ddlPdfZoom.SelectedIndex = 3;
                    break;
            }
            RefreshPdfZoom();
        }

        /// <summary>
        /// Keeps the four zoom menu checks in step with the dropdown, stores the zoom, redraws the
        /// PDF and marks settings for saving.
        /// </summary>
        private void ddlPdfZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loadingSettings)
            {
                return;
            }
            zoom75ToolStripMenuItem.Checked = false;
            zoom80ToolStripMenuItem.Checked = false;
            zoom90ToolStripMenuItem.Checked = false;
            zoom100ToolStripMenuItem.Checked = false;
            switch (ddlPdfZoom.SelectedIndex)
            {
                case 0:
                    zoom75ToolStripMenuItem.Checked = true;
                    Utilities.Settings.PdfZoom = 0.75f;
                    break;
                case 1:
                    zoom80ToolStripMenuItem.Checked = true;
                    Utilities.Settings.PdfZoom = 0.8f;
                    break;
                case 2:
                    zoom90ToolStripMenuItem.Checked = true;
                    Utilities.Settings.PdfZoom = 0.9f;
                    break;
                case 3:
                    zoom100ToolStripMenuItem.Checked = true;
                    Utilities.Settings.PdfZoom = 1f;
                    break;
            }
            RefreshPdfZoom();
            Utilities.settingsChanged = true;
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            btnSettings_Work();
        }

        private void settingsMenuItem_Click(object sender, EventArgs e)
        {
            btnSettings_Work();
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the tooltip, tray icon and
        /// timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tblMain stacks four rows: menu and toolbar, the header with song,
        /// progress and playlist labels, the two-column page area that takes the remaining height,
        /// and the status bar. Each page column holds a RichTextBox and a PictureBox, and only one
        /// of them is shown at a time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            selectSong = new OpenFileDialog();
            fontSong = new FontDialog();
            toolTips = new ToolTip(components);
            lblPlaylistName = new Label();
            lblSongPath = new Label();
            mainMenu = new MenuStrip();
            FileMenu = new ToolStripMenuItem();
            FileFilterMenu = new ToolStripMenuItem();
            ddlMenuFilter = new ToolStripComboBox();
            LoadPlaylist = new ToolStripMenuItem();
            ReloadPlaylist = new ToolStripMenuItem();
            LineNumbers = new ToolStripMenuItem();
            EditMenu = new ToolStripMenuItem();
            maintainPlaylists = new ToolStripMenuItem();
            setUpFootPedal = new ToolStripMenuItem();
            settingsMenuItem = new ToolStripMenuItem();
            OptionsMenu = new ToolStripMenuItem();
            changeSongFont = new ToolStripMenuItem();
            dayNightMode = new ToolStripMenuItem();
            pdfZoomLevel = new ToolStripMenuItem();
            zoom75ToolStripMenuItem = new ToolStripMenuItem();
            zoom80ToolStripMenuItem = new ToolStripMenuItem();
            zoom90ToolStripMenuItem = new ToolStripMenuItem();
            zoom100ToolStripMenuItem = new ToolStripMenuItem();
            ViewMenu = new ToolStripMenuItem();
            viewLogs = new ToolStripMenuItem();
            ddlViewLogs = new ToolStripComboBox();
            viewReleaseNotes = new ToolStripMenuItem();
            RegisterMenu = new ToolStripMenuItem();
            RegisterMenuItem = new ToolStripMenuItem();
            ExitMenu = new ToolStripMenuItem();
            ExitApp = new ToolStripMenuItem();
            HelpMenu = new ToolStripMenuItem();
            submitBugFeature = new ToolStripMenuItem();
            footPedalHelp = new ToolStripMenuItem();
            AboutMenu = new ToolStripMenuItem();
            AboutSongViewer = new ToolStripMenuItem();
            toolBar = new ToolStrip();
            toolStripSeparator8 = new ToolStripSeparator();
            btnLoad = new ToolStripButton();
            btnReload = new ToolStripButton();
            btnLineNumbers = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            btnPrev = new ToolStripButton();
            btnNext = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            btnPlaylists = new ToolStripButton();
            tsbNORROVOProducts = new ToolStripDropDownButton();
            btnSubmit = new ToolStripButton();
            btnElfKey = new ToolStripButton();
            btnSettings = new ToolStripButton();
            btnMode = new ToolStripButton();
            btnFont = new ToolStripButton();
            btnBrowse = new ToolStripButton();
            topPanel = new Panel();
            middlePanel2 = new Panel();
            DualPanel = new TableLayoutPanel();
            leftPagePanel = new Panel();
            rtbLeft = new RichTextBox();
            pdfViewerLeft = new PictureBox();
            rightPagePanel = new Panel();
            rtbRight = new RichTextBox();
            pdfViewerRight = new PictureBox();
            notifyIcon = new NotifyIcon(components);
            middlePanel1 = new Panel();
            headerTable = new TableLayoutPanel();
            lblSongProgress = new Label();
            currentTimer = new System.Windows.Forms.Timer(components);
            statusStrip1 = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            tblMain = new TableLayoutPanel();
            mainMenu.SuspendLayout();
            toolBar.SuspendLayout();
            topPanel.SuspendLayout();
            middlePanel2.SuspendLayout();
            DualPanel.SuspendLayout();
            leftPagePanel.SuspendLayout();
            ((ISupportInitialize)pdfViewerLeft).BeginInit();
            rightPagePanel.SuspendLayout();
            ((ISupportInitialize)pdfViewerRight).BeginInit();
            middlePanel1.SuspendLayout();
            headerTable.SuspendLayout();
            statusStrip1.SuspendLayout();
            tblMain.SuspendLayout();
            SuspendLayout();
            // 
            // selectSong
            // 
            selectSong.Filter = "Playlist|*.plist|Word|*.docx|PDF|*.pdf|Text|*.txt|Any|*.docx; *.pdf; *.txt";
            selectSong.Title = "Open a Song";
            // 
            // fontSong
            // 
            fontSong.FontMustExist = true;
            // 
            // lblPlaylistName
            // 
            lblPlaylistName.AutoSize = true;
            lblPlaylistName.BackColor = Color.Transparent;
            lblPlaylistName.Dock = DockStyle.Fill;
            lblPlaylistName.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPlaylistName.ForeColor = Color.White;
            lblPlaylistName.Location = new Point(525, 0);
            lblPlaylistName.Margin = new Padding(0);
            lblPlaylistName.Name = "lblPlaylistName";
            lblPlaylistName.Padding = new Padding(3);
            lblPlaylistName.Size = new Size(260, 26);
            lblPlaylistName.TabIndex = 53;
            lblPlaylistName.TextAlign = ContentAlignment.MiddleRight;
            toolTips.SetToolTip(lblPlaylistName, "Playlist Name");
            // 
            // lblSongPath
            // 
            lblSongPath.AutoEllipsis = true;
            lblSongPath.BackColor = Color.Transparent;
            lblSongPath.Dock = DockStyle.Fill;
            lblSongPath.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSongPath.ForeColor = Color.White;
            lblSongPath.Location = new Point(3, 0);
            lblSongPath.Margin = new Padding(3, 0, 0, 0);
            lblSongPath.Name = "lblSongPath";
            lblSongPath.Padding = new Padding(3);
            lblSongPath.Size = new Size(256, 26);
            lblSongPath.TabIndex = 28;
            lblSongPath.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mainMenu
            // 
            mainMenu.BackColor = Color.SlateGray;
            mainMenu.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            mainMenu.GripMargin = new Padding(0);
            mainMenu.Items.AddRange(new ToolStripItem[] { FileMenu, EditMenu, OptionsMenu, ViewMenu, RegisterMenu, ExitMenu, HelpMenu, AboutMenu });
            mainMenu.Location = new Point(0, 0);
            mainMenu.Name = "mainMenu";
            mainMenu.Padding = new Padding(0);
            mainMenu.Size = new Size(788, 24);
            mainMenu.TabIndex = 45;
            mainMenu.Text = "Main Menu";
            // 
            // FileMenu
            // 
            FileMenu.BackColor = Color.SlateGray;
            FileMenu.DropDownItems.AddRange(new ToolStripItem[] { FileFilterMenu, LoadPlaylist, ReloadPlaylist, LineNumbers });
            FileMenu.ForeColor = Color.White;
            FileMenu.Name = "FileMenu";
            FileMenu.ShortcutKeys = Keys.Alt | Keys.F;
            FileMenu.Size = new Size(44, 24);
            FileMenu.Text = "&File";
            // 
            // FileFilterMenu
            // 
            FileFilterMenu.BackColor = Color.SlateGray;
            FileFilterMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            FileFilterMenu.DropDownItems.AddRange(new ToolStripItem[] { ddlMenuFilter });
            FileFilterMenu.ForeColor = Color.White;
            FileFilterMenu.Name = "FileFilterMenu";
            FileFilterMenu.Size = new Size(224, 24);
            FileFilterMenu.Text = "Filter";
            // 
            // ddlMenuFilter
            // 
            ddlMenuFilter.BackColor = Color.SlateGray;
            ddlMenuFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            ddlMenuFilter.FlatStyle = FlatStyle.Flat;
            ddlMenuFilter.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ddlMenuFilter.ForeColor = Color.White;
            ddlMenuFilter.Margin = new Padding(0);
            ddlMenuFilter.Name = "ddlMenuFilter";
            ddlMenuFilter.Overflow = ToolStripItemOverflow.Never;
            ddlMenuFilter.Size = new Size(150, 28);
            ddlMenuFilter.SelectedIndexChanged += ddlMenuFilter_SelectedIndexChanged;
            ddlMenuFilter.MouseLeave += ddl_Leave;
            ddlMenuFilter.MouseHover += ddl_Hover;
            // 
            // LoadPlaylist
            // 
            LoadPlaylist.BackColor = Color.SlateGray;
            LoadPlaylist.ForeColor = Color.White;
            LoadPlaylist.Name = "LoadPlaylist";
            LoadPlaylist.Size = new Size(224, 24);
            LoadPlaylist.Text = "Load a Playlist / Song";
            LoadPlaylist.Click += LoadPlaylist_Click;
            // 
            // ReloadPlaylist
            // 
            ReloadPlaylist.BackColor = Color.SlateGray;
            ReloadPlaylist.ForeColor = Color.White;
            ReloadPlaylist.Name = "ReloadPlaylist";
            ReloadPlaylist.Size = new Size(224, 24);
            ReloadPlaylist.Text = "Reload Current Song";
            ReloadPlaylist.Click += ReloadPlaylist_Click;
            // 
            // LineNumbers
            // 
            LineNumbers.BackColor = Color.SlateGray;
            LineNumbers.ForeColor = Color.White;
            LineNumbers.Name = "LineNumbers";
            LineNumbers.Size = new Size(224, 24);
            LineNumbers.Text = "Toggle Line #s On/Off";
            LineNumbers.Click += LineNumbers_Click;
            // 
            // EditMenu
            // 
            EditMenu.DropDownItems.AddRange(new ToolStripItem[] { maintainPlaylists, setUpFootPedal, settingsMenuItem });
            EditMenu.ForeColor = Color.White;
            EditMenu.Name = "EditMenu";
            EditMenu.ShortcutKeys = Keys.Alt | Keys.E;
            EditMenu.Size = new Size(47, 24);
            EditMenu.Text = "&Edit";
            // 
            // maintainPlaylists
            // 
            maintainPlaylists.BackColor = Color.SlateGray;
            maintainPlaylists.ForeColor = Color.White;
            maintainPlaylists.Name = "maintainPlaylists";
            maintainPlaylists.Size = new Size(196, 24);
            maintainPlaylists.Text = "Maintain Playlists";
            maintainPlaylists.Click += maintainPlaylistsToolStripMenuItem_Click;
            // 
            // setUpFootPedal
            // 
            setUpFootPedal.BackColor = Color.SlateGray;
            setUpFootPedal.ForeColor = Color.White;
            setUpFootPedal.Name = "setUpFootPedal";
            setUpFootPedal.Size = new Size(196, 24);
            setUpFootPedal.Text = "Set Up Foot Pedal";
            setUpFootPedal.Click += setUpFootPedalToolStripMenuItem_Click;
            // 
            // settingsMenuItem
            // 
            settingsMenuItem.BackColor = Color.SlateGray;
            settingsMenuItem.ForeColor = Color.White;
            settingsMenuItem.Name = "settingsMenuItem";
            settingsMenuItem.Size = new Size(196, 24);
            settingsMenuItem.Text = "Settings";
            settingsMenuItem.Click += settingsMenuItem_Click;
            // 
            // OptionsMenu
            // 
            OptionsMenu.DropDownItems.AddRange(new ToolStripItem[] { changeSongFont, dayNightMode, pdfZoomLevel });
            OptionsMenu.ForeColor = Color.White;
            OptionsMenu.Name = "OptionsMenu";
            OptionsMenu.ShortcutKeys = Keys.Alt | Keys.O;
            OptionsMenu.Size = new Size(73, 24);
            OptionsMenu.Text = "&Options";
            // 
            // changeSongFont
            // 
            changeSongFont.BackColor = Color.SlateGray;
            changeSongFont.ForeColor = Color.White;
            changeSongFont.Name = "changeSongFont";
            changeSongFont.Size = new Size(212, 24);
            changeSongFont.Text = "Change Song Font";
            changeSongFont.Click += changeSongAreaFontToolStripMenuItem_Click;
            // 
            // dayNightMode
            // 
            dayNightMode.BackColor = Color.SlateGray;
            dayNightMode.ForeColor = Color.White;
            dayNightMode.Name = "dayNightMode";
            dayNightMode.Size = new Size(212, 24);
            dayNightMode.Text = "Switch to Day mode";
            dayNightMode.Click += switchBetweenDayNightModeToolStripMenuItem_Click;
            // 
            // pdfZoomLevel
            // 
            pdfZoomLevel.BackColor = Color.SlateGray;
            pdfZoomLevel.DropDownItems.AddRange(new ToolStripItem[] { zoom75ToolStripMenuItem, zoom80ToolStripMenuItem, zoom90ToolStripMenuItem, zoom100ToolStripMenuItem });
            pdfZoomLevel.ForeColor = Color.White;
            pdfZoomLevel.Name = "pdfZoomLevel";
            pdfZoomLevel.Size = new Size(212, 24);
            pdfZoomLevel.Text = "Set PDF Zoom Level";
            // 
            // zoom75ToolStripMenuItem
            // 
            zoom75ToolStripMenuItem.BackColor = Color.SlateGray;
            zoom75ToolStripMenuItem.CheckOnClick = true;
            zoom75ToolStripMenuItem.ForeColor = Color.White;
            zoom75ToolStripMenuItem.Name = "zoom75ToolStripMenuItem";
            zoom75ToolStripMenuItem.Size = new Size(114, 24);
            zoom75ToolStripMenuItem.Text = "75%";
            zoom75ToolStripMenuItem.Click += ZoomMenuItem_Click;
            // 
            // zoom80ToolStripMenuItem
            // 
            zoom80ToolStripMenuItem.BackColor = Color.SlateGray;
            zoom80ToolStripMenuItem.CheckOnClick = true;
            zoom80ToolStripMenuItem.ForeColor = Color.White;
            zoom80ToolStripMenuItem.Name = "zoom80ToolStripMenuItem";
            zoom80ToolStripMenuItem.Size = new Size(114, 24);
            zoom80ToolStripMenuItem.Text = "80%";
            zoom80ToolStripMenuItem.Click += ZoomMenuItem_Click;
            // 
            // zoom90ToolStripMenuItem
            // 
            zoom90ToolStripMenuItem.BackColor = Color.SlateGray;
            zoom90ToolStripMenuItem.CheckOnClick = true;
            zoom90ToolStripMenuItem.ForeColor = Color.White;
            zoom90ToolStripMenuItem.Name = "zoom90ToolStripMenuItem";
            zoom90ToolStripMenuItem.Size = new Size(114, 24);
            zoom90ToolStripMenuItem.Text = "90%";
            zoom90ToolStripMenuItem.Click += ZoomMenuItem_Click;
            // 
            // zoom100ToolStripMenuItem
            // 
            zoom100ToolStripMenuItem.BackColor = Color.SlateGray;
            zoom100ToolStripMenuItem.CheckOnClick = true;
            zoom100ToolStripMenuItem.ForeColor = Color.White;
            zoom100ToolStripMenuItem.Name = "zoom100ToolStripMenuItem";
            zoom100ToolStripMenuItem.Size = new Size(114, 24);
            zoom100ToolStripMenuItem.Text = "100%";
            zoom100ToolStripMenuItem.Click += ZoomMenuItem_Click;
            // 
            // ViewMenu
            // 
            ViewMenu.DropDownItems.AddRange(new ToolStripItem[] { viewLogs, viewReleaseNotes });
            ViewMenu.ForeColor = Color.White;
            ViewMenu.Name = "ViewMenu";
            ViewMenu.ShortcutKeys = Keys.Alt | Keys.V;
            ViewMenu.Size = new Size(53, 24);
            ViewMenu.Text = "&View";
            // 
            // viewLogs
            // 
            viewLogs.BackColor = Color.SlateGray;
            viewLogs.DropDownItems.AddRange(new ToolStripItem[] { ddlViewLogs });
            viewLogs.ForeColor = Color.White;
            viewLogs.Name = "viewLogs";
            viewLogs.Size = new Size(208, 24);
            viewLogs.Text = "Log Data";
            viewLogs.ToolTipText = "View Log Data";
            // 
            // ddlViewLogs
            // 
            ddlViewLogs.BackColor = Color.SlateGray;
            ddlViewLogs.DropDownStyle = ComboBoxStyle.DropDownList;
            ddlViewLogs.FlatStyle = FlatStyle.Flat;
            ddlViewLogs.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ddlViewLogs.ForeColor = Color.White;
            ddlViewLogs.Margin = new Padding(0);
            ddlViewLogs.Name = "ddlViewLogs";
            ddlViewLogs.Size = new Size(121, 28);
            ddlViewLogs.ToolTipText = "View Log Data";
            ddlViewLogs.SelectedIndexChanged += ddlViewLogs_SelectedIndexChanged;
            ddlViewLogs.MouseLeave += ddl_Leave;
            ddlViewLogs.MouseHover += ddl_Hover;
            // 
            // viewReleaseNotes
            // 
            viewReleaseNotes.BackColor = Color.SlateGray;
            viewReleaseNotes.ForeColor = Color.White;
            viewReleaseNotes.Name = "viewReleaseNotes";
            viewReleaseNotes.Size = new Size(208, 24);
            viewReleaseNotes.Text = "View Release Notes";
            viewReleaseNotes.Click += ReleaseNotes_Click;
            // 
            // RegisterMenu
            // 
            RegisterMenu.DropDownItems.AddRange(new ToolStripItem[] { RegisterMenuItem });
            RegisterMenu.ForeColor = Color.White;
            RegisterMenu.Name = "RegisterMenu";
            RegisterMenu.Size = new Size(82, 24);
            RegisterMenu.Text = "&Licensing";
            // 
            // RegisterMenuItem
            // 
            RegisterMenuItem.BackColor = Color.SlateGray;
            RegisterMenuItem.ForeColor = Color.White;
            RegisterMenuItem.Name = "RegisterMenuItem";
            RegisterMenuItem.Size = new Size(166, 24);
            RegisterMenuItem.Text = "Buy a License";
            RegisterMenuItem.Click += Register_Click;
            // 
            // ExitMenu
            // 
            ExitMenu.DropDownItems.AddRange(new ToolStripItem[] { ExitApp });
            ExitMenu.ForeColor = Color.White;
            ExitMenu.Name = "ExitMenu";
            ExitMenu.Size = new Size(49, 24);
            ExitMenu.Text = "&Quit";
            // 
            // ExitApp
            // 
            ExitApp.BackColor = Color.SlateGray;
            ExitApp.ForeColor = Color.White;
            ExitApp.Name = "ExitApp";
            ExitApp.Size = new Size(195, 24);
            ExitApp.Text = "Close Application";
            ExitApp.ToolTipText = "Quit the application";
            ExitApp.Click += ExitApp_Click;
            // 
            // HelpMenu
            // 
            HelpMenu.Alignment = ToolStripItemAlignment.Right;
            HelpMenu.DropDownItems.AddRange(new ToolStripItem[] { submitBugFeature, footPedalHelp });
            HelpMenu.ForeColor = Color.White;
            HelpMenu.Name = "HelpMenu";
            HelpMenu.Size = new Size(53, 24);
            HelpMenu.Text = "&Help";
            // 
            // submitBugFeature
            // 
            submitBugFeature.BackColor = Color.SlateGray;
            submitBugFeature.ForeColor = Color.White;
            submitBugFeature.Name = "submitBugFeature";
            submitBugFeature.Size = new Size(232, 24);
            submitBugFeature.Text = "Report a Problem";
            submitBugFeature.Click += SubmitBugFeature_Click;
            // 
            // footPedalHelp
            // 
            footPedalHelp.BackColor = Color.SlateGray;
            footPedalHelp.ForeColor = Color.White;
            footPedalHelp.Name = "footPedalHelp";
            footPedalHelp.Size = new Size(232, 24);
            footPedalHelp.Text = "Setting up a Foot Pedal";
            footPedalHelp.Click += setupFootPedal_Click;
            // 
            // AboutMenu
            // 
            AboutMenu.Alignment = ToolStripItemAlignment.Right;
            AboutMenu.DropDownItems.AddRange(new ToolStripItem[] { AboutSongViewer });
            AboutMenu.ForeColor = Color.White;
            AboutMenu.Name = "AboutMenu";
            AboutMenu.Size = new Size(62, 24);
            AboutMenu.Text = "&About";
            // 
            // AboutSongViewer
            // 
            AboutSongViewer.BackColor = Color.SlateGray;
            AboutSongViewer.ForeColor = Color.White;
            AboutSongViewer.Name = "AboutSongViewer";
            AboutSongViewer.Size = new Size(211, 24);
            AboutSongViewer.Text = "About SongViewer...";
            AboutSongViewer.Click += AboutSongViewer_Click;
            // 
            // toolBar
            // 
            toolBar.BackColor = Color.SlateGray;
            toolBar.CanOverflow = false;
            toolBar.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolBar.GripMargin = new Padding(0, 0, 3, 0);
            toolBar.GripStyle = ToolStripGripStyle.Hidden;
            toolBar.ImageScalingSize = new Size(28, 28);
            toolBar.Items.AddRange(new ToolStripItem[] { toolStripSeparator8, btnLoad, btnReload, btnLineNumbers, toolStripSeparator1, btnPrev, btnNext, toolStripSeparator5, btnPlaylists, tsbNORROVOProducts, btnSubmit, btnElfKey, btnSettings, btnMode, btnFont, btnBrowse });
            toolBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolBar.Location = new Point(0, 24);
            toolBar.Name = "toolBar";
            toolBar.Padding = new Padding(0);
            toolBar.RenderMode = ToolStripRenderMode.System;
            toolBar.Size = new Size(788, 35);
            toolBar.Stretch = true;
            toolBar.TabIndex = 55;
            toolBar.Text = "toolStrip1";
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(6, 35);
            // 
            // btnLoad
            // 
            btnLoad.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnLoad.ForeColor = Color.White;
            btnLoad.Image = Properties.Resources.open_40;
            btnLoad.ImageTransparentColor = Color.Magenta;
            btnLoad.Name = "btnLoad";
            btnLoad.Size = new Size(32, 32);
            btnLoad.Text = "Load";
            btnLoad.TextImageRelation = TextImageRelation.ImageAboveText;
            btnLoad.Click += buttonLoad_Click;
            // 
            // btnReload
            // 
            btnReload.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnReload.Enabled = false;
            btnReload.ForeColor = Color.White;
            btnReload.Image = Properties.Resources.refresh_40;
            btnReload.ImageTransparentColor = Color.Magenta;
            btnReload.Name = "btnReload";
            btnReload.Size = new Size(32, 32);
            btnReload.Text = "Reload";
            btnReload.TextImageRelation = TextImageRelation.ImageAboveText;
            btnReload.Click += buttonReload_Click;
            // 
            // btnLineNumbers
            // 
            btnLineNumbers.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnLineNumbers.Enabled = false;
            btnLineNumbers.ForeColor = Color.White;
            btnLineNumbers.Image = Properties.Resources.numbers_40;
            btnLineNumbers.ImageTransparentColor = Color.Magenta;
            btnLineNumbers.Name = "btnLineNumbers";
            btnLineNumbers.Size = new Size(32, 32);
            btnLineNumbers.Text = "Line #s";
            btnLineNumbers.TextImageRelation = TextImageRelation.ImageAboveText;
            btnLineNumbers.Click += pbNumbers_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 35);
            // 
            // btnPrev
            // 
            btnPrev.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnPrev.Enabled = false;
            btnPrev.ForeColor = Color.White;
            btnPrev.Image = Properties.Resources.scroll_up_40;
            btnPrev.ImageTransparentColor = Color.Magenta;
            btnPrev.Name = "btnPrev";
            btnPrev.Size = new Size(32, 32);
            btnPrev.Text = "Up";
            btnPrev.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPrev.Click += buttonPrev_Click;
            // 
            // btnNext
            // 
            btnNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnNext.Enabled = false;
            btnNext.ForeColor = Color.White;
            btnNext.Image = Properties.Resources.scroll_down_40;
            btnNext.ImageTransparentColor = Color.Magenta;
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(32, 32);
            btnNext.Text = "Dn";
            btnNext.TextImageRelation = TextImageRelation.ImageAboveText;
            btnNext.Click += buttonNext_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 35);
            // 
            // btnPlaylists
            // 
            btnPlaylists.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnPlaylists.ForeColor = Color.White;
            btnPlaylists.Image = Properties.Resources.icons8_playlist_40;
            btnPlaylists.ImageTransparentColor = Color.Magenta;
            btnPlaylists.Name = "btnPlaylists";
            btnPlaylists.Size = new Size(32, 32);
            btnPlaylists.Text = "Lists";
            btnPlaylists.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPlaylists.Click += buttonPlayLists_Click;
            // 
            // tsbNORROVOProducts
            // 
            tsbNORROVOProducts.Alignment = ToolStripItemAlignment.Right;
            tsbNORROVOProducts.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbNORROVOProducts.Image = Properties.Resources.NORROVO_Logo;
            tsbNORROVOProducts.ImageTransparentColor = Color.Magenta;
            tsbNORROVOProducts.Name = "tsbNORROVOProducts";
            tsbNORROVOProducts.Size = new Size(41, 32);
            tsbNORROVOProducts.Text = "NORROVO Products";
            // 
            // btnSubmit
            // 
            btnSubmit.Alignment = ToolStripItemAlignment.Right;
            btnSubmit.ForeColor = Color.White;
            btnSubmit.Image = Properties.Resources.bug_40;
            btnSubmit.ImageTransparentColor = Color.Magenta;
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Size = new Size(32, 32);
            btnSubmit.TextImageRelation = TextImageRelation.ImageAboveText;
            btnSubmit.ToolTipText = "Submit Bugs / Feature Requests";
            btnSubmit.Click += SubmitBugFeature_Click;
            // 
            // btnElfKey
            // 
            btnElfKey.Alignment = ToolStripItemAlignment.Right;
            btnElfKey.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnElfKey.ForeColor = Color.White;
            btnElfKey.Image = Properties.Resources.icon_feet_40;
            btnElfKey.ImageTransparentColor = Color.Magenta;
            btnElfKey.Name = "btnElfKey";
            btnElfKey.Size = new Size(32, 32);
            btnElfKey.Text = "Pedal";
            btnElfKey.TextImageRelation = TextImageRelation.ImageAboveText;
            btnElfKey.Click += buttonElfKey_Click;
            // 
            // btnSettings
            // 
            btnSettings.Alignment = ToolStripItemAlignment.Right;
            btnSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSettings.Image = Properties.Resources.new_settings_25;
            btnSettings.ImageTransparentColor = Color.Magenta;
            btnSettings.Name = "btnSettings";
            btnSettings.Size = new Size(32, 32);
            btnSettings.Text = "Settings";
            btnSettings.Click += btnSettings_Click;
            // 
            // btnMode
            // 
            btnMode.Alignment = ToolStripItemAlignment.Right;
            btnMode.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnMode.ForeColor = Color.White;
            btnMode.Image = Properties.Resources.sun_40;
            btnMode.ImageTransparentColor = Color.Magenta;
            btnMode.Name = "btnMode";
            btnMode.Size = new Size(32, 32);
            btnMode.Text = "Mode";
            btnMode.TextImageRelation = TextImageRelation.ImageAboveText;
            btnMode.Click += buttonDayNight_Click;
            // 
            // btnFont
            // 
            btnFont.Alignment = ToolStripItemAlignment.Right;
            btnFont.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnFont.ForeColor = Color.White;
            btnFont.Image = Properties.Resources.font_40;
            btnFont.ImageTransparentColor = Color.Magenta;
            btnFont.Name = "btnFont";
            btnFont.Size = new Size(32, 32);
            btnFont.Text = "Font";
            btnFont.TextImageRelation = TextImageRelation.ImageAboveText;
            btnFont.Click += buttonFont_Click;
            // 
            // btnBrowse
            // 
            btnBrowse.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnBrowse.ForeColor = Color.White;
            btnBrowse.Image = Properties.Resources.browser40;
            btnBrowse.ImageTransparentColor = Color.Magenta;
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(32, 32);
            btnBrowse.Text = "www";
            btnBrowse.TextImageRelation = TextImageRelation.ImageAboveText;
            btnBrowse.ToolTipText = "Browser";
            btnBrowse.Click += btnBrowse_Click;
            // 
            // topPanel
            // 
            topPanel.AutoSize = true;
            topPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            topPanel.BackColor = Color.SlateGray;
            topPanel.Controls.Add(toolBar);
            topPanel.Controls.Add(mainMenu);
            topPanel.Dock = DockStyle.Fill;
            topPanel.Location = new Point(0, 0);
            topPanel.Margin = new Padding(0);
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(788, 59);
            topPanel.TabIndex = 56;
            // 
            // middlePanel2
            // 
            middlePanel2.AutoSize = true;
            middlePanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            middlePanel2.BackColor = Color.SlateGray;
            middlePanel2.Controls.Add(DualPanel);
            middlePanel2.Dock = DockStyle.Fill;
            middlePanel2.Location = new Point(0, 85);
            middlePanel2.Margin = new Padding(0);
            middlePanel2.Name = "middlePanel2";
            middlePanel2.Padding = new Padding(3);
            middlePanel2.Size = new Size(788, 452);
            middlePanel2.TabIndex = 57;
            // 
            // DualPanel
            // 
            DualPanel.ColumnCount = 2;
            DualPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DualPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            DualPanel.Controls.Add(leftPagePanel, 0, 0);
            DualPanel.Controls.Add(rightPagePanel, 1, 0);
            DualPanel.Dock = DockStyle.Fill;
            DualPanel.Location = new Point(3, 3);
            DualPanel.Name = "DualPanel";
            DualPanel.RowCount = 1;
            DualPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            DualPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DualPanel.Size = new Size(782, 446);
            DualPanel.TabIndex = 0;
            // 
            // leftPagePanel
            // 
            leftPagePanel.BackColor = Color.White;
            leftPagePanel.Controls.Add(rtbLeft);
            leftPagePanel.Controls.Add(pdfViewerLeft);
            leftPagePanel.Dock = DockStyle.Fill;
            leftPagePanel.Location = new Point(3, 3);
            leftPagePanel.Name = "leftPagePanel";
            leftPagePanel.Size = new Size(385, 440);
            leftPagePanel.TabIndex = 1;
            // 
            // rtbLeft
            // 
            rtbLeft.BackColor = Color.Black;
            rtbLeft.BorderStyle = BorderStyle.None;
            rtbLeft.Dock = DockStyle.Fill;
            rtbLeft.ForeColor = Color.White;
            rtbLeft.Location = new Point(0, 0);
            rtbLeft.Name = "rtbLeft";
            rtbLeft.ReadOnly = true;
            rtbLeft.ScrollBars = RichTextBoxScrollBars.None;
            rtbLeft.Size = new Size(385, 440);
            rtbLeft.TabIndex = 0;
            rtbLeft.Text = "";
            rtbLeft.WordWrap = false;
            // 
            // pdfViewerLeft
            // 
            pdfViewerLeft.BackColor = Color.Black;
            pdfViewerLeft.Dock = DockStyle.Fill;
            pdfViewerLeft.Location = new Point(0, 0);
            pdfViewerLeft.Name = "pdfViewerLeft";
            pdfViewerLeft.Size = new Size(385, 440);
            pdfViewerLeft.TabIndex = 3;
            pdfViewerLeft.TabStop = false;
            pdfViewerLeft.Visible = false;
            // 
            // rightPagePanel
            // 
            rightPagePanel.BackColor = Color.White;
            rightPagePanel.Controls.Add(rtbRight);
            rightPagePanel.Controls.Add(pdfViewerRight);
            rightPagePanel.Dock = DockStyle.Fill;
            rightPagePanel.Location = new Point(394, 3);
            rightPagePanel.Name = "rightPagePanel";
            rightPagePanel.Size = new Size(385, 440);
            rightPagePanel.TabIndex = 2;
            // 
            // rtbRight
            // 
            rtbRight.BackColor = Color.Black;
            rtbRight.BorderStyle = BorderStyle.None;
            rtbRight.Dock = DockStyle.Fill;
            rtbRight.ForeColor = Color.White;
            rtbRight.Location = new Point(0, 0);
            rtbRight.Name = "rtbRight";
            rtbRight.ReadOnly = true;
            rtbRight.ScrollBars = RichTextBoxScrollBars.None;
            rtbRight.Size = new Size(385, 440);
            rtbRight.TabIndex = 1;
            rtbRight.Text = "";
            rtbRight.WordWrap = false;
            // 
            // pdfViewerRight
            // 
            pdfViewerRight.BackColor = Color.Black;
            pdfViewerRight.Dock = DockStyle.Fill;
            pdfViewerRight.Location = new Point(0, 0);
            pdfViewerRight.Name = "pdfViewerRight";
            pdfViewerRight.Size = new Size(385, 440);
            pdfViewerRight.TabIndex = 4;
            pdfViewerRight.TabStop = false;
            pdfViewerRight.Visible = false;
            // 
            // notifyIcon
            // 
            notifyIcon.BalloonTipText = "SongViewer";
            notifyIcon.BalloonTipTitle = "Restore SongViewer";
            notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon.Icon");
            notifyIcon.Text = "SongViewer";
            notifyIcon.Visible = true;
            notifyIcon.Click += RestoreWindow_Click;
            notifyIcon.DoubleClick += RestoreWindow_Click;
            // 
            // middlePanel1
            // 
            middlePanel1.AutoSize = true;
            middlePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            middlePanel1.BackColor = Color.SlateGray;
            middlePanel1.Controls.Add(headerTable);
            middlePanel1.Dock = DockStyle.Fill;
            middlePanel1.ForeColor = SystemColors.ControlText;
            middlePanel1.Location = new Point(0, 59);
            middlePanel1.Margin = new Padding(0);
            middlePanel1.Name = "middlePanel1";
            middlePanel1.Padding = new Padding(0, 0, 3, 0);
            middlePanel1.Size = new Size(788, 26);
            middlePanel1.TabIndex = 54;
            // 
            // headerTable
            // 
            headerTable.AutoSize = true;
            headerTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            headerTable.ColumnCount = 3;
            headerTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            headerTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
            headerTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            headerTable.Controls.Add(lblPlaylistName, 2, 0);
            headerTable.Controls.Add(lblSongPath, 0, 0);
            headerTable.Controls.Add(lblSongProgress, 1, 0);
            headerTable.Dock = DockStyle.Fill;
            headerTable.Location = new Point(0, 0);
            headerTable.Name = "headerTable";
            headerTable.RowCount = 1;
            headerTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            headerTable.Size = new Size(785, 26);
            headerTable.TabIndex = 54;
            // 
            // lblSongProgress
            // 
            lblSongProgress.BackColor = Color.Transparent;
            lblSongProgress.Dock = DockStyle.Fill;
            lblSongProgress.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSongProgress.ForeColor = Color.White;
            lblSongProgress.Location = new Point(259, 0);
            lblSongProgress.Margin = new Padding(0);
            lblSongProgress.Name = "lblSongProgress";
            lblSongProgress.Padding = new Padding(3);
            lblSongProgress.Size = new Size(266, 26);
            lblSongProgress.TabIndex = 51;
            lblSongProgress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = Color.SteelBlue;
            statusStrip1.Dock = DockStyle.Fill;
            statusStrip1.Items.AddRange(new ToolStripItem[] { lblStatus });
            statusStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            statusStrip1.Location = new Point(5, 537);
            statusStrip1.Margin = new Padding(5, 0, 0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(783, 22);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 58;
            statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            lblStatus.BackColor = Color.Transparent;
            lblStatus.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStatus.ForeColor = Color.White;
            lblStatus.Margin = new Padding(0);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(0, 22);
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tblMain
            // 
            tblMain.ColumnCount = 1;
            tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblMain.Controls.Add(statusStrip1, 0, 3);
            tblMain.Controls.Add(topPanel, 0, 0);
            tblMain.Controls.Add(middlePanel2, 0, 2);
            tblMain.Controls.Add(middlePanel1, 0, 1);
            tblMain.Dock = DockStyle.Fill;
            tblMain.Location = new Point(1, 1);
            tblMain.Margin = new Padding(0);
            tblMain.Name = "tblMain";
            tblMain.RowCount = 4;
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.Size = new Size(788, 559);
            tblMain.TabIndex = 55;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.SlateGray;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(790, 561);
            Controls.Add(tblMain);
            DoubleBuffered = true;
            Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = mainMenu;
            Name = "MainForm";
            Padding = new Padding(1);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Song Viewer";
            FormClosing += MainForm_Closing;
            Load += MainForm_Load;
            VisibleChanged += MainForm_VisibleChanged;
            KeyDown += MainForm_KeyDown;
            Resize += MainForm_Resize;
            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            toolBar.ResumeLayout(false);
            toolBar.PerformLayout();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            middlePanel2.ResumeLayout(false);
            DualPanel.ResumeLayout(false);
            leftPagePanel.ResumeLayout(false);
            ((ISupportInitialize)pdfViewerLeft).EndInit();
            rightPagePanel.ResumeLayout(false);
            ((ISupportInitialize)pdfViewerRight).EndInit();
            middlePanel1.ResumeLayout(false);
            middlePanel1.PerformLayout();
            headerTable.ResumeLayout(false);
            headerTable.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            tblMain.ResumeLayout(false);
            tblMain.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Delays each toolbar click by DoubleClickThreshold milliseconds. A second click on the
        /// same item inside that time raises ItemDoubleClicked; otherwise the timer raises
        /// ItemSingleClicked with the original event arguments.
        /// </summary>
        public class ToolStripDoubleClickHelper
        {
            /// <summary>
            /// Holds at most one pending timer per item; an entry is present only while that item
            /// waits for a possible second click.
            /// </summary>
            private readonly Dictionary<ToolStripItem, System.Windows.Forms.Timer> _timers = new Dictionary<ToolStripItem, System.Windows.Forms.Timer>();

            public event EventHandler<ToolStripItemClickedEventArgs> ItemSingleClicked;
            public event EventHandler<ToolStripItemClickedEventArgs> ItemDoubleClicked;

            /// <summary>
            /// Defaults to the system double-click time.
            /// </summary>
            public int DoubleClickThreshold { get; set; } = SystemInformation.DoubleClickTime;

            public void Attach(ToolStrip toolStrip)
            {
                toolStrip.ItemClicked += ToolStrip_ItemClicked;
            }

            private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
            {
                ToolStripItem item = e.ClickedItem;
                // A pending timer means this is the second click, so the timer is cancelled and
                // removed before the double-click event fires.
                if (_timers.TryGetValue(item, out System.Windows.Forms.Timer pending))
                {
                    pending.Stop();
                    pending.Dispose();
                    _timers.Remove(item);
                    ItemDoubleClicked?.Invoke(sender, e);
                    return;
                }

                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = DoubleClickThreshold;
                // Runs once: the timer stops itself, disposes itself and leaves the dictionary
                // before the single click is raised.
                timer.Tick += (s, args) =>
                {
                    timer.Stop();
                    timer.Dispose();
                    _timers.Remove(item);
                    ItemSingleClicked?.Invoke(sender, e);
                };
                _timers[item] = timer;
                timer.Start();
            }
        }
    }
}
