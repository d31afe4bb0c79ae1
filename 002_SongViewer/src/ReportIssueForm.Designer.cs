namespace SongViewer
{
    partial class ReportIssueForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportIssueForm));
            groupBox1 = new GroupBox();
            rbFeature = new RadioButton();
            rbBug = new RadioButton();
            lblBuild = new Label();
            lblProduct = new Label();
            lblDescription = new Label();
            tbDescription = new TextBox();
            lblAttachment = new Label();
            openAttachment = new OpenFileDialog();
            btnCancel = new PictureBox();
            btnSubmit = new PictureBox();
            toolTips = new ToolTip(components);
            lblEmail = new Label();
            lblName = new Label();
            lblProductName = new Label();
            lblBuildNo = new Label();
            lblCancel = new Label();
            lblSubmit = new Label();
            lblFullName = new Label();
            lblEmailAddress = new Label();
            errorProvider = new ErrorProvider(components);
            tblMain = new TableLayoutPanel();
            statusStrip1 = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            tblTop = new TableLayoutPanel();
            tblMiddle = new TableLayoutPanel();
            tbAttachment = new TextBox();
            tblBottom = new TableLayoutPanel();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnSubmit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            tblMain.SuspendLayout();
            statusStrip1.SuspendLayout();
            tblTop.SuspendLayout();
            tblMiddle.SuspendLayout();
            tblBottom.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.SlateGray;
            groupBox1.Controls.Add(rbFeature);
            groupBox1.Controls.Add(rbBug);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Location = new Point(3, 0);
            groupBox1.Margin = new Padding(3, 0, 0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3, 4, 3, 4);
            tblTop.SetRowSpan(groupBox1, 4);
            groupBox1.Size = new Size(139, 66);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            // 
            // rbFeature
            // 
            rbFeature.AutoSize = true;
            rbFeature.BackColor = Color.SlateGray;
            rbFeature.FlatStyle = FlatStyle.Flat;
            rbFeature.Font = new Font("Segoe UI", 11.25F);
            rbFeature.ForeColor = Color.White;
            rbFeature.Location = new Point(6, 40);
            rbFeature.Margin = new Padding(3, 4, 3, 4);
            rbFeature.Name = "rbFeature";
            rbFeature.Size = new Size(132, 24);
            rbFeature.TabIndex = 4;
            rbFeature.TabStop = true;
            rbFeature.Text = "Feature Request";
            rbFeature.UseVisualStyleBackColor = false;
            // 
            // rbBug
            // 
            rbBug.AutoSize = true;
            rbBug.BackColor = Color.SlateGray;
            rbBug.FlatStyle = FlatStyle.Flat;
            rbBug.Font = new Font("Segoe UI", 11.25F);
            rbBug.ForeColor = Color.White;
            rbBug.Location = new Point(6, 14);
            rbBug.Margin = new Padding(3, 4, 3, 4);
            rbBug.Name = "rbBug";
            rbBug.Size = new Size(52, 24);
            rbBug.TabIndex = 3;
            rbBug.TabStop = true;
            rbBug.Text = "Bug";
            rbBug.UseVisualStyleBackColor = false;
            // 
            // lblBuild
            // 
            lblBuild.Anchor = AnchorStyles.Left;
            lblBuild.AutoSize = true;
            lblBuild.Font = new Font("Segoe UI", 11.25F);
            lblBuild.ForeColor = Color.White;
            lblBuild.Location = new Point(344, 35);
            lblBuild.Name = "lblBuild";
            lblBuild.Size = new Size(43, 20);
            lblBuild.TabIndex = 2;
            lblBuild.Text = "Build";
            toolTips.SetToolTip(lblBuild, "Set by the app");
            // 
            // lblProduct
            // 
            lblProduct.Anchor = AnchorStyles.Left;
            lblProduct.AutoSize = true;
            lblProduct.Font = new Font("Segoe UI", 11.25F);
            lblProduct.ForeColor = Color.White;
            lblProduct.Location = new Point(344, 10);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(60, 20);
            lblProduct.TabIndex = 4;
            lblProduct.Text = "Product";
            toolTips.SetToolTip(lblProduct, "Set by the app");
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDescription.ForeColor = Color.White;
            lblDescription.Location = new Point(3, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(204, 20);
            lblDescription.TabIndex = 5;
            lblDescription.Text = "Description (1,024 chars max)";
            toolTips.SetToolTip(lblDescription, "Add a description below");
            // 
            // tbDescription
            // 
            tbDescription.AccessibleRole = AccessibleRole.None;
            tbDescription.BackColor = Color.Black;
            tbDescription.Dock = DockStyle.Fill;
            tbDescription.Font = new Font("Segoe UI", 11F);
            tbDescription.ForeColor = Color.White;
            tbDescription.Location = new Point(3, 24);
            tbDescription.Margin = new Padding(3, 4, 3, 4);
            tbDescription.MaxLength = 1024;
            tbDescription.Multiline = true;
            tbDescription.Name = "tbDescription";
            tbDescription.ScrollBars = ScrollBars.Vertical;
            tbDescription.Size = new Size(518, 119);
            tbDescription.TabIndex = 5;
            // 
            // lblAttachment
            // 
            lblAttachment.AutoSize = true;
            lblAttachment.Dock = DockStyle.Fill;
            lblAttachment.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAttachment.ForeColor = Color.White;
            lblAttachment.Location = new Point(3, 147);
            lblAttachment.Name = "lblAttachment";
            lblAttachment.Size = new Size(518, 20);
            lblAttachment.TabIndex = 7;
            lblAttachment.Text = "Click to Add an Attachment";
            toolTips.SetToolTip(lblAttachment, "Click on the box below");
            // 
            // openAttachment
            // 
            openAttachment.FileName = "openFileDialog1";
            // 
            // btnCancel
            // 
            btnCancel.Image = Properties.Resources.cancel25;
            btnCancel.Location = new Point(409, 4);
            btnCancel.Margin = new Padding(3, 4, 3, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(46, 32);
            btnCancel.SizeMode = PictureBoxSizeMode.Zoom;
            btnCancel.TabIndex = 9;
            btnCancel.TabStop = false;
            toolTips.SetToolTip(btnCancel, "Clear all data in form");
            btnCancel.Click += btnCancel_Click;
            btnCancel.MouseLeave += button_MouseLeave;
            btnCancel.MouseHover += button_MouseHover;
            // 
            // btnSubmit
            // 
            btnSubmit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnSubmit.Image = Properties.Resources.mail_40;
            btnSubmit.InitialImage = Properties.Resources.mail_40;
            btnSubmit.Location = new Point(461, 4);
            btnSubmit.Margin = new Padding(3, 4, 3, 4);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Size = new Size(60, 32);
            btnSubmit.SizeMode = PictureBoxSizeMode.Zoom;
            btnSubmit.TabIndex = 10;
            btnSubmit.TabStop = false;
            toolTips.SetToolTip(btnSubmit, "Send form data");
            btnSubmit.Click += btnSubmit_Click;
            btnSubmit.MouseLeave += button_MouseLeave;
            btnSubmit.MouseHover += button_MouseHover;
            // 
            // lblEmail
            // 
            lblEmail.Anchor = AnchorStyles.Left;
            lblEmail.AutoSize = true;
            lblEmail.Font = new Font("Segoe UI", 11.25F);
            lblEmail.ForeColor = Color.White;
            lblEmail.Location = new Point(157, 35);
            lblEmail.Margin = new Padding(15, 0, 15, 0);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(46, 20);
            lblEmail.TabIndex = 12;
            lblEmail.Text = "Email";
            toolTips.SetToolTip(lblEmail, "Your email address");
            // 
            // lblName
            // 
            lblName.Anchor = AnchorStyles.Left;
            lblName.AutoSize = true;
            lblName.Font = new Font("Segoe UI", 11.25F);
            lblName.ForeColor = Color.White;
            lblName.Location = new Point(157, 10);
            lblName.Margin = new Padding(15, 0, 15, 0);
            lblName.Name = "lblName";
            lblName.Size = new Size(49, 20);
            lblName.TabIndex = 14;
            lblName.Text = "Name";
            toolTips.SetToolTip(lblName, "Please state your name");
            // 
            // lblProductName
            // 
            lblProductName.BackColor = Color.Transparent;
            lblProductName.BorderStyle = BorderStyle.Fixed3D;
            lblProductName.FlatStyle = FlatStyle.Flat;
            lblProductName.Font = new Font("Segoe UI", 11.25F);
            lblProductName.ForeColor = Color.White;
            lblProductName.Location = new Point(410, 8);
            lblProductName.Name = "lblProductName";
            lblProductName.Size = new Size(114, 25);
            lblProductName.TabIndex = 98;
            lblProductName.TextAlign = ContentAlignment.MiddleLeft;
            toolTips.SetToolTip(lblProductName, "Read Only");
            // 
            // lblBuildNo
            // 
            lblBuildNo.BackColor = Color.Transparent;
            lblBuildNo.BorderStyle = BorderStyle.Fixed3D;
            lblBuildNo.FlatStyle = FlatStyle.Flat;
            lblBuildNo.Font = new Font("Segoe UI", 11.25F);
            lblBuildNo.ForeColor = Color.White;
            lblBuildNo.Location = new Point(410, 33);
            lblBuildNo.Name = "lblBuildNo";
            lblBuildNo.Size = new Size(114, 25);
            lblBuildNo.TabIndex = 99;
            lblBuildNo.TextAlign = ContentAlignment.MiddleLeft;
            toolTips.SetToolTip(lblBuildNo, "Read Only");
            // 
            // lblCancel
            // 
            lblCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblCancel.AutoSize = true;
            lblCancel.Font = new Font("Segoe UI", 11.75F);
            lblCancel.ForeColor = Color.White;
            lblCancel.Location = new Point(409, 40);
            lblCancel.Name = "lblCancel";
            lblCancel.Size = new Size(46, 21);
            lblCancel.TabIndex = 15;
            lblCancel.Text = "Clear";
            toolTips.SetToolTip(lblCancel, "Clear all data in form");
            // 
            // lblSubmit
            // 
            lblSubmit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblSubmit.AutoSize = true;
            lblSubmit.Font = new Font("Segoe UI", 11.75F);
            lblSubmit.ForeColor = Color.White;
            lblSubmit.Location = new Point(461, 40);
            lblSubmit.Name = "lblSubmit";
            lblSubmit.Size = new Size(60, 21);
            lblSubmit.TabIndex = 16;
            lblSubmit.Text = "Submit";
            toolTips.SetToolTip(lblSubmit, "Send Form Data");
            // 
            // lblFullName
            // 
            lblFullName.BackColor = Color.Transparent;
            lblFullName.BorderStyle = BorderStyle.Fixed3D;
            lblFullName.FlatStyle = FlatStyle.Flat;
            lblFullName.Font = new Font("Segoe UI", 11.25F);
            lblFullName.ForeColor = Color.White;
            lblFullName.Location = new Point(224, 8);
            lblFullName.Name = "lblFullName";
            lblFullName.Size = new Size(114, 25);
            lblFullName.TabIndex = 101;
            lblFullName.TextAlign = ContentAlignment.MiddleLeft;
            toolTips.SetToolTip(lblFullName, "Read Only");
            // 
            // lblEmailAddress
            // 
            lblEmailAddress.BackColor = Color.Transparent;
            lblEmailAddress.BorderStyle = BorderStyle.Fixed3D;
            lblEmailAddress.FlatStyle = FlatStyle.Flat;
            lblEmailAddress.Font = new Font("Segoe UI", 11.25F);
            lblEmailAddress.ForeColor = Color.White;
            lblEmailAddress.Location = new Point(224, 33);
            lblEmailAddress.Name = "lblEmailAddress";
            lblEmailAddress.Size = new Size(114, 25);
            lblEmailAddress.TabIndex = 102;
            lblEmailAddress.TextAlign = ContentAlignment.MiddleLeft;
            toolTips.SetToolTip(lblEmailAddress, "Read Only");
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // tblMain
            // 
            tblMain.ColumnCount = 1;
            tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblMain.Controls.Add(statusStrip1, 0, 3);
            tblMain.Controls.Add(tblTop, 0, 0);
            tblMain.Controls.Add(tblMiddle, 0, 1);
            tblMain.Controls.Add(tblBottom, 0, 2);
            tblMain.Dock = DockStyle.Fill;
            tblMain.Location = new Point(0, 0);
            tblMain.Name = "tblMain";
            tblMain.RowCount = 4;
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.RowStyles.Add(new RowStyle());
            tblMain.Size = new Size(530, 361);
            tblMain.TabIndex = 103;
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = Color.SteelBlue;
            statusStrip1.GripMargin = new Padding(0);
            statusStrip1.Items.AddRange(new ToolStripItem[] { lblStatus });
            statusStrip1.Location = new Point(5, 339);
            statusStrip1.Margin = new Padding(5, 0, 0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(525, 22);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 104;
            statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            lblStatus.BackColor = Color.Transparent;
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(510, 17);
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tblTop
            // 
            tblTop.AutoSize = true;
            tblTop.ColumnCount = 5;
            tblTop.ColumnStyles.Add(new ColumnStyle());
            tblTop.ColumnStyles.Add(new ColumnStyle());
            tblTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblTop.ColumnStyles.Add(new ColumnStyle());
            tblTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblTop.Controls.Add(groupBox1, 0, 0);
            tblTop.Controls.Add(lblEmail, 1, 2);
            tblTop.Controls.Add(lblEmailAddress, 2, 2);
            tblTop.Controls.Add(lblName, 1, 1);
            tblTop.Controls.Add(lblBuild, 3, 2);
            tblTop.Controls.Add(lblBuildNo, 4, 2);
            tblTop.Controls.Add(lblProduct, 3, 1);
            tblTop.Controls.Add(lblProductName, 4, 1);
            tblTop.Controls.Add(lblFullName, 2, 1);
            tblTop.Dock = DockStyle.Fill;
            tblTop.Location = new Point(3, 0);
            tblTop.Margin = new Padding(3, 0, 0, 0);
            tblTop.Name = "tblTop";
            tblTop.RowCount = 4;
            tblTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tblTop.RowStyles.Add(new RowStyle());
            tblTop.RowStyles.Add(new RowStyle());
            tblTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tblTop.Size = new Size(527, 66);
            tblTop.TabIndex = 105;
            // 
            // tblMiddle
            // 
            tblMiddle.ColumnCount = 1;
            tblMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblMiddle.Controls.Add(lblDescription, 0, 0);
            tblMiddle.Controls.Add(tbDescription, 0, 1);
            tblMiddle.Controls.Add(lblAttachment, 0, 2);
            tblMiddle.Controls.Add(tbAttachment, 0, 3);
            tblMiddle.Dock = DockStyle.Fill;
            tblMiddle.Location = new Point(3, 69);
            tblMiddle.Name = "tblMiddle";
            tblMiddle.RowCount = 4;
            tblMiddle.RowStyles.Add(new RowStyle());
            tblMiddle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblMiddle.RowStyles.Add(new RowStyle());
            tblMiddle.RowStyles.Add(new RowStyle());
            tblMiddle.Size = new Size(524, 200);
            tblMiddle.TabIndex = 106;
            // 
            // tbAttachment
            // 
            tbAttachment.Dock = DockStyle.Fill;
            tbAttachment.Location = new Point(3, 170);
            tbAttachment.Name = "tbAttachment";
            tbAttachment.Size = new Size(518, 27);
            tbAttachment.TabIndex = 17;
            tbAttachment.Click += tbAttachment_Click;
            // 
            // tblBottom
            // 
            tblBottom.AutoSize = true;
            tblBottom.ColumnCount = 3;
            tblBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblBottom.ColumnStyles.Add(new ColumnStyle());
            tblBottom.ColumnStyles.Add(new ColumnStyle());
            tblBottom.Controls.Add(lblCancel, 1, 1);
            tblBottom.Controls.Add(btnCancel, 1, 0);
            tblBottom.Controls.Add(lblSubmit, 2, 1);
            tblBottom.Controls.Add(btnSubmit, 2, 0);
            tblBottom.Dock = DockStyle.Fill;
            tblBottom.Location = new Point(3, 275);
            tblBottom.Name = "tblBottom";
            tblBottom.RowCount = 2;
            tblBottom.RowStyles.Add(new RowStyle());
            tblBottom.RowStyles.Add(new RowStyle());
            tblBottom.Size = new Size(524, 61);
            tblBottom.TabIndex = 107;
            // 
            // ReportIssueForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.SlateGray;
            ClientSize = new Size(530, 361);
            Controls.Add(tblMain);
            Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReportIssueForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Submit Bugs / Feature Requests";
            Load += ReportIssueForm_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnSubmit).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            tblMain.ResumeLayout(false);
            tblMain.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            tblTop.ResumeLayout(false);
            tblTop.PerformLayout();
            tblMiddle.ResumeLayout(false);
            tblMiddle.PerformLayout();
            tblBottom.ResumeLayout(false);
            tblBottom.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbFeature;
        private System.Windows.Forms.RadioButton rbBug;
        private System.Windows.Forms.Label lblBuild;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.Label lblAttachment;
        private System.Windows.Forms.OpenFileDialog openAttachment;
        private System.Windows.Forms.PictureBox btnCancel;
        private System.Windows.Forms.PictureBox btnSubmit;
        public System.Windows.Forms.ToolTip toolTips;
        private Label lblEmail;
        private Label lblName;
        private Label lblCancel;
        private Label lblSubmit;
        private ErrorProvider errorProvider;

        private Label lblBuildNo;
        private Label lblProductName;
        private Label lblEmailAddress;
        private Label lblFullName;
        private TableLayoutPanel tblMain;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private TableLayoutPanel tblTop;
        private TableLayoutPanel tblMiddle;
        private TableLayoutPanel tblBottom;
        private TextBox tbAttachment;
    }
}
