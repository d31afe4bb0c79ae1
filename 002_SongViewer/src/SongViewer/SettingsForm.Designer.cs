using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SongViewer.Properties;

namespace SongViewer
{
    partial class SettingsForm
    {
        private IContainer components;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        public ComboBox ddlDebugLevel;
        private Label lblLogLevel;
        private TableLayoutPanel tblMain;
        private PictureBox btnSave;
        private Label lblSave;
        private Label lblStepGeneral;
        private ToolTip toolTip1;
        private TableLayoutPanel tblGeneral;
        private TableLayoutPanel tblButtons;
        private TextBox tbTabsFolder;
        private TextBox tbSheetMusicFolder;
        private Label lblTitle;
        private TableLayoutPanel tblMusicSettings;
        private Label lblTabsFolder;
        private Label lblSheetMusicFolder;
        private PictureBox btnSelectTabsFolder;
        private PictureBox btnSelectSheetsFolder;

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            statusStrip = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            tbTabsFolder = new TextBox();
            lblTabsFolder = new Label();
            ddlDebugLevel = new ComboBox();
            lblLogLevel = new Label();
            tblMain = new TableLayoutPanel();
            tblGeneral = new TableLayoutPanel();
            lblStepGeneral = new Label();
            tblMusicSettings = new TableLayoutPanel();
            btnSelectSheetsFolder = new PictureBox();
            lblTitle = new Label();
            lblSheetMusicFolder = new Label();
            tbSheetMusicFolder = new TextBox();
            btnSelectTabsFolder = new PictureBox();
            tblButtons = new TableLayoutPanel();
            lblSave = new Label();
            btnSave = new PictureBox();
            toolTip1 = new ToolTip(components);
            statusStrip.SuspendLayout();
            tblMain.SuspendLayout();
            tblGeneral.SuspendLayout();
            tblMusicSettings.SuspendLayout();
            ((ISupportInitialize)btnSelectSheetsFolder).BeginInit();
            ((ISupportInitialize)btnSelectTabsFolder).BeginInit();
            tblButtons.SuspendLayout();
            ((ISupportInitialize)btnSave).BeginInit();
            SuspendLayout();
            // 
            // statusStrip
            // 
            statusStrip.BackColor = Color.SteelBlue;
            statusStrip.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusStrip.Items.AddRange(new ToolStripItem[] { lblStatus });
            statusStrip.Location = new Point(5, 236);
            statusStrip.Margin = new Padding(5, 0, 0, 0);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(381, 22);
            statusStrip.SizingGrip = false;
            statusStrip.TabIndex = 0;
            statusStrip.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            lblStatus.BackColor = Color.Transparent;
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(366, 17);
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbTabsFolder
            // 
            tbTabsFolder.BackColor = SystemColors.Window;
            tbTabsFolder.Dock = DockStyle.Fill;
            tbTabsFolder.ForeColor = SystemColors.ControlText;
            tbTabsFolder.Location = new Point(146, 29);
            tbTabsFolder.Margin = new Padding(4, 3, 4, 3);
            tbTabsFolder.Name = "tbTabsFolder";
            tbTabsFolder.Size = new Size(199, 27);
            tbTabsFolder.TabIndex = 30;
            tbTabsFolder.TextChanged += Folder_TextChanged;
            tbTabsFolder.Validating += tbTabsFolder_Validating;
            // 
            // lblTabsFolder
            // 
            lblTabsFolder.AutoSize = true;
            lblTabsFolder.Dock = DockStyle.Fill;
            lblTabsFolder.ForeColor = Color.White;
            lblTabsFolder.Location = new Point(4, 26);
            lblTabsFolder.Margin = new Padding(4, 0, 4, 0);
            lblTabsFolder.Name = "lblTabsFolder";
            lblTabsFolder.Size = new Size(134, 33);
            lblTabsFolder.TabIndex = 31;
            lblTabsFolder.Text = "Tabs Music Folder";
            lblTabsFolder.TextAlign = ContentAlignment.MiddleLeft;
            toolTip1.SetToolTip(lblTabsFolder, "Tabs Music Location");
            // 
            // ddlDebugLevel
            // 
            ddlDebugLevel.BackColor = Color.SlateGray;
            ddlDebugLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            ddlDebugLevel.FlatStyle = FlatStyle.Flat;
            ddlDebugLevel.ForeColor = Color.White;
            ddlDebugLevel.FormattingEnabled = true;
            ddlDebugLevel.ItemHeight = 20;
            ddlDebugLevel.Location = new Point(145, 29);
            ddlDebugLevel.Margin = new Padding(4, 3, 4, 5);
            ddlDebugLevel.Name = "ddlDebugLevel";
            ddlDebugLevel.Size = new Size(82, 28);
            ddlDebugLevel.TabIndex = 62;
            ddlDebugLevel.TabStop = false;
            // 
            // lblLogLevel
            // 
            lblLogLevel.Anchor = AnchorStyles.Left;
            lblLogLevel.AutoSize = true;
            lblLogLevel.BackColor = Color.Transparent;
            lblLogLevel.ForeColor = Color.White;
            lblLogLevel.Location = new Point(4, 34);
            lblLogLevel.Margin = new Padding(4, 0, 4, 0);
            lblLogLevel.Name = "lblLogLevel";
            lblLogLevel.Size = new Size(72, 20);
            lblLogLevel.TabIndex = 63;
            lblLogLevel.Text = "Log Level";
            lblLogLevel.TextAlign = ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(lblLogLevel, "Set the app logging level");
            // 
            // tblMain
            // 
            tblMain.AutoSize = true;
            tblMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tblMain.ColumnCount = 1;
            tblMain.ColumnStyles.Add(new ColumnStyle());
            tblMain.Controls.Add(statusStrip, 0, 3);
            tblMain.Controls.Add(tblGeneral, 0, 0);
            tblMain.Controls.Add(tblMusicSettings, 0, 1);
            tblMain.Controls.Add(tblButtons, 0, 2);
            tblMain.Dock = DockStyle.Fill;
            tblMain.Location = new Point(0, 0);
            tblMain.Name = "tblMain";
            tblMain.RowCount = 4;
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.Size = new Size(384, 256);
            tblMain.TabIndex = 2;
            // 
            // tblGeneral
            // 
            tblGeneral.AutoSize = true;
            tblGeneral.ColumnCount = 2;
            tblGeneral.ColumnStyles.Add(new ColumnStyle());
            tblGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblGeneral.Controls.Add(lblStepGeneral, 0, 0);
            tblGeneral.Controls.Add(ddlDebugLevel, 1, 1);
            tblGeneral.Controls.Add(lblLogLevel, 0, 1);
            tblGeneral.Dock = DockStyle.Left;
            tblGeneral.Location = new Point(3, 3);
            tblGeneral.Name = "tblGeneral";
            tblGeneral.RowCount = 5;
            tblGeneral.RowStyles.Add(new RowStyle());
            tblGeneral.RowStyles.Add(new RowStyle());
            tblGeneral.RowStyles.Add(new RowStyle());
            tblGeneral.RowStyles.Add(new RowStyle());
            tblGeneral.RowStyles.Add(new RowStyle());
            tblGeneral.Size = new Size(231, 62);
            tblGeneral.TabIndex = 5;
            // 
            // lblStepGeneral
            // 
            lblStepGeneral.AutoSize = true;
            lblStepGeneral.Font = new Font("Segoe UI", 11.75F, FontStyle.Bold | FontStyle.Underline);
            lblStepGeneral.Location = new Point(3, 0);
            lblStepGeneral.Margin = new Padding(3, 0, 3, 5);
            lblStepGeneral.Name = "lblStepGeneral";
            lblStepGeneral.Size = new Size(135, 21);
            lblStepGeneral.TabIndex = 66;
            lblStepGeneral.Text = "General Settings";
            // 
            // tblMusicSettings
            // 
            tblMusicSettings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tblMusicSettings.ColumnCount = 3;
            tblMusicSettings.ColumnStyles.Add(new ColumnStyle());
            tblMusicSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblMusicSettings.ColumnStyles.Add(new ColumnStyle());
            tblMusicSettings.Controls.Add(btnSelectSheetsFolder, 2, 2);
            tblMusicSettings.Controls.Add(lblTitle, 0, 0);
            tblMusicSettings.Controls.Add(lblSheetMusicFolder, 0, 2);
            tblMusicSettings.Controls.Add(tbSheetMusicFolder, 1, 2);
            tblMusicSettings.Controls.Add(lblTabsFolder, 0, 1);
            tblMusicSettings.Controls.Add(tbTabsFolder, 1, 1);
            tblMusicSettings.Controls.Add(btnSelectTabsFolder, 2, 1);
            tblMusicSettings.Dock = DockStyle.Fill;
            tblMusicSettings.Location = new Point(3, 73);
            tblMusicSettings.Margin = new Padding(3, 5, 3, 0);
            tblMusicSettings.Name = "tblMusicSettings";
            tblMusicSettings.RowCount = 3;
            tblMusicSettings.RowStyles.Add(new RowStyle());
            tblMusicSettings.RowStyles.Add(new RowStyle());
            tblMusicSettings.RowStyles.Add(new RowStyle());
            tblMusicSettings.Size = new Size(380, 92);
            tblMusicSettings.TabIndex = 6;
            // 
            // btnSelectSheetsFolder
            // 
            btnSelectSheetsFolder.Dock = DockStyle.Fill;
            btnSelectSheetsFolder.Image = Resources.open_folder25;
            btnSelectSheetsFolder.Location = new Point(352, 62);
            btnSelectSheetsFolder.Name = "btnSelectSheetsFolder";
            btnSelectSheetsFolder.Size = new Size(25, 27);
            btnSelectSheetsFolder.TabIndex = 66;
            btnSelectSheetsFolder.TabStop = false;
            btnSelectSheetsFolder.Click += BtnBrowseSheetsFolder_Click;
            btnSelectSheetsFolder.MouseLeave += button_MouseLeave;
            btnSelectSheetsFolder.MouseHover += button_MouseHover;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            tblMusicSettings.SetColumnSpan(lblTitle, 3);
            lblTitle.Font = new Font("Segoe UI", 11.75F, FontStyle.Bold | FontStyle.Underline);
            lblTitle.Location = new Point(3, 0);
            lblTitle.Margin = new Padding(3, 0, 3, 5);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(163, 21);
            lblTitle.TabIndex = 64;
            lblTitle.Text = "Music File Locations";
            toolTip1.SetToolTip(lblTitle, "Used by Search");
            // 
            // lblSheetMusicFolder
            // 
            lblSheetMusicFolder.AutoSize = true;
            lblSheetMusicFolder.Dock = DockStyle.Fill;
            lblSheetMusicFolder.ForeColor = Color.White;
            lblSheetMusicFolder.Location = new Point(4, 59);
            lblSheetMusicFolder.Margin = new Padding(4, 0, 4, 0);
            lblSheetMusicFolder.Name = "lblSheetMusicFolder";
            lblSheetMusicFolder.Size = new Size(134, 33);
            lblSheetMusicFolder.TabIndex = 38;
            lblSheetMusicFolder.Text = "Sheet Music Folder";
            lblSheetMusicFolder.TextAlign = ContentAlignment.MiddleLeft;
            toolTip1.SetToolTip(lblSheetMusicFolder, "Sheet Music Location");
            // 
            // tbSheetMusicFolder
            // 
            tbSheetMusicFolder.BackColor = SystemColors.Window;
            tbSheetMusicFolder.Dock = DockStyle.Fill;
            tbSheetMusicFolder.ForeColor = SystemColors.ControlText;
            tbSheetMusicFolder.ImeMode = ImeMode.NoControl;
            tbSheetMusicFolder.Location = new Point(146, 62);
            tbSheetMusicFolder.Margin = new Padding(4, 3, 4, 3);
            tbSheetMusicFolder.Name = "tbSheetMusicFolder";
            tbSheetMusicFolder.Size = new Size(199, 27);
            tbSheetMusicFolder.TabIndex = 43;
            tbSheetMusicFolder.TextChanged += Folder_TextChanged;
            tbSheetMusicFolder.Validating += tbSheetMusicFolder_Validating;
            // 
            // btnSelectTabsFolder
            // 
            btnSelectTabsFolder.Dock = DockStyle.Fill;
            btnSelectTabsFolder.Image = Resources.open_folder25;
            btnSelectTabsFolder.Location = new Point(352, 29);
            btnSelectTabsFolder.Name = "btnSelectTabsFolder";
            btnSelectTabsFolder.Size = new Size(25, 27);
            btnSelectTabsFolder.TabIndex = 65;
            btnSelectTabsFolder.TabStop = false;
            btnSelectTabsFolder.Click += BtnBrowseTabsFolder_Click;
            btnSelectTabsFolder.MouseLeave += button_MouseLeave;
            btnSelectTabsFolder.MouseHover += button_MouseHover;
            // 
            // tblButtons
            // 
            tblButtons.AutoSize = true;
            tblButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tblButtons.ColumnCount = 4;
            tblButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblButtons.ColumnStyles.Add(new ColumnStyle());
            tblButtons.ColumnStyles.Add(new ColumnStyle());
            tblButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblButtons.Controls.Add(lblSave, 2, 1);
            tblButtons.Controls.Add(btnSave, 2, 0);
            tblButtons.Dock = DockStyle.Fill;
            tblButtons.Location = new Point(3, 175);
            tblButtons.Margin = new Padding(3, 10, 3, 3);
            tblButtons.Name = "tblButtons";
            tblButtons.RowCount = 2;
            tblButtons.RowStyles.Add(new RowStyle());
            tblButtons.RowStyles.Add(new RowStyle());
            tblButtons.Size = new Size(380, 58);
            tblButtons.TabIndex = 10;
            // 
            // lblSave
            // 
            lblSave.Anchor = AnchorStyles.None;
            lblSave.AutoSize = true;
            lblSave.Location = new Point(170, 38);
            lblSave.Name = "lblSave";
            lblSave.Size = new Size(40, 20);
            lblSave.TabIndex = 3;
            lblSave.Text = "Save";
            lblSave.TextAlign = ContentAlignment.MiddleCenter;
            toolTip1.SetToolTip(lblSave, "Save Settings");
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.None;
            btnSave.Image = Resources.save25;
            btnSave.Location = new Point(174, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(32, 32);
            btnSave.SizeMode = PictureBoxSizeMode.Zoom;
            btnSave.TabIndex = 2;
            btnSave.TabStop = false;
            toolTip1.SetToolTip(btnSave, "Save these Settings");
            btnSave.Click += btnSave_Click;
            btnSave.MouseLeave += button_MouseLeave;
            btnSave.MouseHover += button_MouseHover;
            // 
            // SettingsForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.SlateGray;
            ClientSize = new Size(384, 256);
            Controls.Add(tblMain);
            Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = Color.White;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Settings";
            FormClosing += SettingsForm_FormClosing;
            Load += SettingsForm_Load;
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            tblMain.ResumeLayout(false);
            tblMain.PerformLayout();
            tblGeneral.ResumeLayout(false);
            tblGeneral.PerformLayout();
            tblMusicSettings.ResumeLayout(false);
            tblMusicSettings.PerformLayout();
            ((ISupportInitialize)btnSelectSheetsFolder).EndInit();
            ((ISupportInitialize)btnSelectTabsFolder).EndInit();
            tblButtons.ResumeLayout(false);
            tblButtons.PerformLayout();
            ((ISupportInitialize)btnSave).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
