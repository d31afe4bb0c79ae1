namespace SongViewer
{
    partial class RegisterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RegisterForm ) );
            label2 = new System.Windows.Forms.Label();
            lblTotal = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblGST = new System.Windows.Forms.Label();
            lblStart = new System.Windows.Forms.Label();
            btnStart = new System.Windows.Forms.PictureBox();
            lblLicenseType = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            lblPrice = new System.Windows.Forms.Label();
            lblInstructions = new System.Windows.Forms.Label();
            toolTip1 = new System.Windows.Forms.ToolTip( components );
            errorProvider1 = new System.Windows.Forms.ErrorProvider( components );
            wvBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            tblMain = new System.Windows.Forms.TableLayoutPanel();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            tblBottom = new System.Windows.Forms.TableLayoutPanel();
            ( ( System.ComponentModel.ISupportInitialize ) btnStart ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize ) errorProvider1 ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize ) wvBrowser ).BeginInit();
            tblMain.SuspendLayout();
            statusStrip1.SuspendLayout();
            tblBottom.SuspendLayout();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Font = new System.Drawing.Font( "Segoe UI", 9F );
            label2.Location = new System.Drawing.Point( 3, 61 );
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size( 77, 17 );
            label2.TabIndex = 101;
            label2.Text = "Total:";
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.BackColor = System.Drawing.Color.Transparent;
            lblTotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblTotal.Font = new System.Drawing.Font( "Segoe UI", 9F );
            lblTotal.ForeColor = System.Drawing.Color.White;
            lblTotal.Location = new System.Drawing.Point( 83, 61 );
            lblTotal.Margin = new System.Windows.Forms.Padding( 0 );
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new System.Drawing.Size( 33, 15 );
            lblTotal.TabIndex = 102;
            lblTotal.Text = "Total";
            lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Font = new System.Drawing.Font( "Segoe UI", 9F );
            label1.Location = new System.Drawing.Point( 3, 30 );
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size( 77, 31 );
            label1.TabIndex = 99;
            label1.Text = "GST (5%):";
            // 
            // lblGST
            // 
            lblGST.AutoSize = true;
            lblGST.BackColor = System.Drawing.Color.Transparent;
            lblGST.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblGST.Font = new System.Drawing.Font( "Segoe UI", 9F );
            lblGST.ForeColor = System.Drawing.Color.White;
            lblGST.Location = new System.Drawing.Point( 83, 30 );
            lblGST.Margin = new System.Windows.Forms.Padding( 0 );
            lblGST.Name = "lblGST";
            lblGST.Size = new System.Drawing.Size( 28, 15 );
            lblGST.TabIndex = 100;
            lblGST.Text = "GST";
            lblGST.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStart
            // 
            lblStart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblStart.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0 );
            lblStart.Location = new System.Drawing.Point( 119, 61 );
            lblStart.Name = "lblStart";
            lblStart.Size = new System.Drawing.Size( 280, 17 );
            lblStart.TabIndex = 17;
            lblStart.Text = "Checkout";
            lblStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnStart
            // 
            btnStart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            btnStart.Image = Properties.Resources.start_40;
            btnStart.Location = new System.Drawing.Point( 239, 18 );
            btnStart.Name = "btnStart";
            tblBottom.SetRowSpan( btnStart, 2 );
            btnStart.Size = new System.Drawing.Size( 40, 40 );
            btnStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            btnStart.TabIndex = 14;
            btnStart.TabStop = false;
            toolTip1.SetToolTip( btnStart, "Checkout" );
            btnStart.Click += btnStart_Click;
            btnStart.MouseLeave += button_MouseLeave;
            btnStart.MouseHover += button_MouseHover;
            // 
            // lblLicenseType
            // 
            lblLicenseType.AutoSize = true;
            lblLicenseType.BackColor = System.Drawing.Color.Transparent;
            lblLicenseType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblLicenseType.Font = new System.Drawing.Font( "Segoe UI", 9F );
            lblLicenseType.ForeColor = System.Drawing.Color.White;
            lblLicenseType.Location = new System.Drawing.Point( 83, 0 );
            lblLicenseType.Margin = new System.Windows.Forms.Padding( 0 );
            lblLicenseType.Name = "lblLicenseType";
            lblLicenseType.Size = new System.Drawing.Size( 30, 15 );
            lblLicenseType.TabIndex = 98;
            lblLicenseType.Text = "type";
            lblLicenseType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Font = new System.Drawing.Font( "Segoe UI", 9F );
            label7.Location = new System.Drawing.Point( 3, 15 );
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size( 77, 15 );
            label7.TabIndex = 12;
            label7.Text = "Unit Cost:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Font = new System.Drawing.Font( "Segoe UI", 9F );
            label6.Location = new System.Drawing.Point( 3, 0 );
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size( 77, 15 );
            label6.TabIndex = 11;
            label6.Text = "License Type:";
            // 
            // lblPrice
            // 
            lblPrice.AutoSize = true;
            lblPrice.BackColor = System.Drawing.Color.Transparent;
            lblPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblPrice.Font = new System.Drawing.Font( "Segoe UI", 9F );
            lblPrice.ForeColor = System.Drawing.Color.White;
            lblPrice.Location = new System.Drawing.Point( 83, 15 );
            lblPrice.Margin = new System.Windows.Forms.Padding( 0 );
            lblPrice.Name = "lblPrice";
            lblPrice.Size = new System.Drawing.Size( 29, 15 );
            lblPrice.TabIndex = 97;
            lblPrice.Text = "cost";
            lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInstructions
            // 
            lblInstructions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblInstructions.AutoSize = true;
            lblInstructions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblInstructions.Font = new System.Drawing.Font( "Segoe UI", 9F );
            lblInstructions.Location = new System.Drawing.Point( 433, 0 );
            lblInstructions.Margin = new System.Windows.Forms.Padding( 25, 0, 3, 0 );
            lblInstructions.Name = "lblInstructions";
            tblMain.SetRowSpan( lblInstructions, 2 );
            lblInstructions.Size = new System.Drawing.Size( 148, 15 );
            lblInstructions.TabIndex = 100;
            lblInstructions.Text = "Instructions";
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // wvBrowser
            // 
            wvBrowser.AllowExternalDrop = true;
            wvBrowser.BackColor = System.Drawing.Color.White;
            wvBrowser.CreationProperties = null;
            wvBrowser.DefaultBackgroundColor = System.Drawing.Color.White;
            wvBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            wvBrowser.Location = new System.Drawing.Point( 0, 0 );
            wvBrowser.Margin = new System.Windows.Forms.Padding( 0 );
            wvBrowser.Name = "wvBrowser";
            wvBrowser.Size = new System.Drawing.Size( 408, 269 );
            wvBrowser.TabIndex = 101;
            wvBrowser.ZoomFactor = 1D;
            wvBrowser.NavigationStarting += wvBrowser_NavigationStarting;
            // 
            // tblMain
            // 
            tblMain.AutoSize = true;
            tblMain.ColumnCount = 2;
            tblMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 70F ) );
            tblMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 30F ) );
            tblMain.Controls.Add( lblInstructions, 1, 0 );
            tblMain.Controls.Add( wvBrowser, 0, 0 );
            tblMain.Controls.Add( statusStrip1, 0, 2 );
            tblMain.Controls.Add( tblBottom, 0, 1 );
            tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tblMain.Location = new System.Drawing.Point( 0, 0 );
            tblMain.Name = "tblMain";
            tblMain.RowCount = 3;
            tblMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            tblMain.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            tblMain.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            tblMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            tblMain.Size = new System.Drawing.Size( 584, 375 );
            tblMain.TabIndex = 103;
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = System.Drawing.Color.SteelBlue;
            tblMain.SetColumnSpan( statusStrip1, 2 );
            statusStrip1.GripMargin = new System.Windows.Forms.Padding( 0 );
            statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { lblStatus } );
            statusStrip1.Location = new System.Drawing.Point( 5, 353 );
            statusStrip1.Margin = new System.Windows.Forms.Padding( 5, 0, 0, 0 );
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size( 579, 22 );
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 104;
            statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            lblStatus.BackColor = System.Drawing.Color.Transparent;
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size( 564, 17 );
            lblStatus.Spring = true;
            lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tblBottom
            // 
            tblBottom.AutoSize = true;
            tblBottom.ColumnCount = 3;
            tblBottom.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            tblBottom.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            tblBottom.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            tblBottom.Controls.Add( label6, 0, 0 );
            tblBottom.Controls.Add( lblTotal, 1, 3 );
            tblBottom.Controls.Add( label2, 0, 3 );
            tblBottom.Controls.Add( label7, 0, 1 );
            tblBottom.Controls.Add( lblGST, 1, 2 );
            tblBottom.Controls.Add( label1, 0, 2 );
            tblBottom.Controls.Add( lblLicenseType, 1, 0 );
            tblBottom.Controls.Add( lblPrice, 1, 1 );
            tblBottom.Controls.Add( btnStart, 2, 1 );
            tblBottom.Controls.Add( lblStart, 2, 3 );
            tblBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            tblBottom.Location = new System.Drawing.Point( 3, 272 );
            tblBottom.Name = "tblBottom";
            tblBottom.RowCount = 4;
            tblBottom.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            tblBottom.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            tblBottom.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            tblBottom.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            tblBottom.Size = new System.Drawing.Size( 402, 78 );
            tblBottom.TabIndex = 105;
            // 
            // RegisterForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            BackColor = System.Drawing.Color.SlateGray;
            ClientSize = new System.Drawing.Size( 584, 375 );
            Controls.Add( tblMain );
            ForeColor = System.Drawing.Color.White;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Icon = ( System.Drawing.Icon ) resources.GetObject( "$this.Icon" );
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RegisterForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "SongViewer License Required";
            FormClosing += RegisterForm_Closing;
            Load += RegisterForm_Load;
            ( ( System.ComponentModel.ISupportInitialize ) btnStart ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize ) errorProvider1 ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize ) wvBrowser ).EndInit();
            tblMain.ResumeLayout( false );
            tblMain.PerformLayout();
            statusStrip1.ResumeLayout( false );
            statusStrip1.PerformLayout();
            tblBottom.ResumeLayout( false );
            tblBottom.PerformLayout();
            ResumeLayout( false );
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblLicenseType;
        private System.Windows.Forms.PictureBox btnStart;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblGST;
        private Microsoft.Web.WebView2.WinForms.WebView2 wvBrowser;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.TableLayoutPanel tblBottom;
    }
}
