namespace SongViewer
{
    partial class MaintainPlayLists
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaintainPlayLists));
            this.AddSongs = new System.Windows.Forms.OpenFileDialog();
            this.SavePlaylist = new System.Windows.Forms.SaveFileDialog();
            this.dgvSongs = new System.Windows.Forms.DataGridView();
            this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenPlaylist = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSongLocation = new System.Windows.Forms.Label();
            this.lblPlaylistName = new System.Windows.Forms.Label();
            this.PlaylistMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.NewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddSongMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveSongMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CancelChangesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseFormMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.tblTop = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongs)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.PlaylistMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.tblTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddSongs
            // 
            this.AddSongs.Filter = "Word|*.docx|PDF|*.pdf|Text|*.txt|Any|*.docx; *.pdf; *.txt";
            this.AddSongs.Multiselect = true;
            this.AddSongs.Title = "Add Songs to Playlist";
            // 
            // SavePlaylist
            // 
            this.SavePlaylist.Filter = "Playlists|*.plist";
            this.SavePlaylist.RestoreDirectory = true;
            // 
            // dgvSongs
            // 
            this.dgvSongs.AllowUserToAddRows = false;
            this.dgvSongs.AllowUserToDeleteRows = false;
            this.dgvSongs.AllowUserToResizeColumns = false;
            this.dgvSongs.AllowUserToResizeRows = false;
            this.dgvSongs.BackgroundColor = System.Drawing.Color.Black;
            this.dgvSongs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSongs.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvSongs.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSongs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSongs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSongs.ColumnHeadersVisible = false;
            this.dgvSongs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Filename});
            this.dgvSongs.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSongs.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSongs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSongs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgvSongs.GridColor = System.Drawing.Color.Silver;
            this.dgvSongs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgvSongs.Location = new System.Drawing.Point(0, 95);
            this.dgvSongs.Margin = new System.Windows.Forms.Padding(0);
            this.dgvSongs.Name = "dgvSongs";
            this.dgvSongs.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSongs.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSongs.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvSongs.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSongs.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.Black;
            this.dgvSongs.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.dgvSongs.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.dgvSongs.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.dgvSongs.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvSongs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvSongs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSongs.ShowCellErrors = false;
            this.dgvSongs.ShowCellToolTips = false;
            this.dgvSongs.ShowEditingIcon = false;
            this.dgvSongs.ShowRowErrors = false;
            this.dgvSongs.Size = new System.Drawing.Size(684, 344);
            this.dgvSongs.StandardTab = true;
            this.dgvSongs.TabIndex = 17;
            this.dgvSongs.TabStop = false;
            // 
            // Filename
            // 
            this.Filename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Filename.DefaultCellStyle = dataGridViewCellStyle5;
            this.Filename.HeaderText = "";
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            this.Filename.ToolTipText = "Drive, Folder and File Name";
            this.Filename.Width = 800;
            // 
            // OpenPlaylist
            // 
            this.OpenPlaylist.Filter = "Playlists|*.plist";
            this.OpenPlaylist.Title = "Open a Playlist";
            // 
            // toolStrip
            // 
            this.toolStrip.AllowMerge = false;
            this.toolStrip.BackColor = System.Drawing.Color.SlateGray;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnEdit,
            this.btnCopy,
            this.toolStripSeparator2,
            this.btnAdd,
            this.btnRemove,
            this.toolStripSeparator1,
            this.btnSave,
            this.btnCancel,
            this.toolStripSeparator4,
            this.btnDelete,
            this.toolStripSeparator3});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip.Size = new System.Drawing.Size(684, 45);
            this.toolStrip.TabIndex = 19;
            this.toolStrip.Text = "Tool Strip";
            // 
            // btnNew
            // 
            this.btnNew.AutoSize = false;
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = global::SongViewer.Properties.Resources.new_icon;
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Margin = new System.Windows.Forms.Padding(0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(45, 45);
            this.btnNew.Text = "Create";
            this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNew.ToolTipText = "New Playlist";
            this.btnNew.Click += new System.EventHandler(this.dgvSongsCreate_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AutoSize = false;
            this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEdit.Image = global::SongViewer.Properties.Resources.edit_25;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(45, 45);
            this.btnEdit.Text = "Load";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.ToolTipText = "Edit Playlist";
            this.btnEdit.Click += new System.EventHandler(this.dgvSongsLoad_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = global::SongViewer.Properties.Resources.copy_paste_40;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(29, 42);
            this.btnCopy.ToolTipText = "Copy Playlist";
            this.btnCopy.Click += new System.EventHandler(this.dgvSongs_Copy);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 45);
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = false;
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = global::SongViewer.Properties.Resources.add_25;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 45);
            this.btnAdd.Text = "Add";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.ToolTipText = "Add song";
            this.btnAdd.Click += new System.EventHandler(this.dgvSongsAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AutoSize = false;
            this.btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRemove.Image = global::SongViewer.Properties.Resources.remove_25;
            this.btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemove.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(45, 45);
            this.btnRemove.Text = "Remove";
            this.btnRemove.ToolTipText = "Remove song";
            this.btnRemove.Click += new System.EventHandler(this.dgvSongsRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 45);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = false;
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = global::SongViewer.Properties.Resources.save25;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(45, 45);
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.ToolTipText = "Save Playlist";
            this.btnSave.Click += new System.EventHandler(this.dgvSongsSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCancel.Image = global::SongViewer.Properties.Resources.cancel_25;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(29, 42);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTipText = "Cancel Editing";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 45);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = false;
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = global::SongViewer.Properties.Resources.delete_25;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(45, 45);
            this.btnDelete.Text = "Delete Playlist";
            this.btnDelete.ToolTipText = "Delete Playlist";
            this.btnDelete.Click += new System.EventHandler(this.dgvSongsDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 45);
            // 
            // lblSongLocation
            // 
            this.lblSongLocation.AutoSize = true;
            this.lblSongLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblSongLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSongLocation.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSongLocation.ForeColor = System.Drawing.Color.White;
            this.lblSongLocation.Location = new System.Drawing.Point(3, 0);
            this.lblSongLocation.Name = "lblSongLocation";
            this.lblSongLocation.Size = new System.Drawing.Size(333, 20);
            this.lblSongLocation.TabIndex = 20;
            this.lblSongLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPlaylistName
            // 
            this.lblPlaylistName.AutoSize = true;
            this.lblPlaylistName.BackColor = System.Drawing.Color.Transparent;
            this.lblPlaylistName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPlaylistName.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlaylistName.ForeColor = System.Drawing.Color.White;
            this.lblPlaylistName.Location = new System.Drawing.Point(342, 0);
            this.lblPlaylistName.Name = "lblPlaylistName";
            this.lblPlaylistName.Size = new System.Drawing.Size(333, 20);
            this.lblPlaylistName.TabIndex = 21;
            this.lblPlaylistName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PlaylistMenu
            // 
            this.PlaylistMenu.BackColor = System.Drawing.Color.SlateGray;
            this.PlaylistMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlaylistMenu.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.PlaylistMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.ExitMenu});
            this.PlaylistMenu.Location = new System.Drawing.Point(0, 0);
            this.PlaylistMenu.Name = "PlaylistMenu";
            this.PlaylistMenu.Padding = new System.Windows.Forms.Padding(0);
            this.PlaylistMenu.Size = new System.Drawing.Size(684, 24);
            this.PlaylistMenu.TabIndex = 22;
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewMenuItem,
            this.CopyMenuItem,
            this.SaveMenuItem,
            this.DeleteMenuItem});
            this.FileMenu.ForeColor = System.Drawing.Color.White;
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(44, 24);
            this.FileMenu.Text = "&File";
            // 
            // NewMenuItem
            // 
            this.NewMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.NewMenuItem.ForeColor = System.Drawing.Color.White;
            this.NewMenuItem.Name = "NewMenuItem";
            this.NewMenuItem.Size = new System.Drawing.Size(172, 24);
            this.NewMenuItem.Text = "New Playlist";
            this.NewMenuItem.Click += new System.EventHandler(this.NewPlaylist_Click);
            // 
            // CopyMenuItem
            // 
            this.CopyMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.CopyMenuItem.ForeColor = System.Drawing.Color.White;
            this.CopyMenuItem.Name = "CopyMenuItem";
            this.CopyMenuItem.Size = new System.Drawing.Size(172, 24);
            this.CopyMenuItem.Text = "Copy Playlist";
            this.CopyMenuItem.Click += new System.EventHandler(this.CopyPlaylist_Click);
            // 
            // SaveMenuItem
            // 
            this.SaveMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.SaveMenuItem.ForeColor = System.Drawing.Color.White;
            this.SaveMenuItem.Name = "SaveMenuItem";
            this.SaveMenuItem.Size = new System.Drawing.Size(172, 24);
            this.SaveMenuItem.Text = "Save Playlist";
            this.SaveMenuItem.Click += new System.EventHandler(this.SavePlaylist_Click);
            // 
            // DeleteMenuItem
            // 
            this.DeleteMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.DeleteMenuItem.ForeColor = System.Drawing.Color.White;
            this.DeleteMenuItem.Name = "DeleteMenuItem";
            this.DeleteMenuItem.Size = new System.Drawing.Size(172, 24);
            this.DeleteMenuItem.Text = "Delete Playlist";
            this.DeleteMenuItem.Click += new System.EventHandler(this.DeletePlaylist_Click);
            // 
            // EditMenu
            // 
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItem,
            this.AddSongMenuItem,
            this.RemoveSongMenuItem,
            this.CancelChangesMenuItem});
            this.EditMenu.ForeColor = System.Drawing.Color.White;
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(47, 24);
            this.EditMenu.Text = "&Edit";
            // 
            // EditMenuItem
            // 
            this.EditMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.EditMenuItem.ForeColor = System.Drawing.Color.White;
            this.EditMenuItem.Name = "EditMenuItem";
            this.EditMenuItem.Size = new System.Drawing.Size(173, 24);
            this.EditMenuItem.Text = "Edit Playlist";
            this.EditMenuItem.Click += new System.EventHandler(this.EditPlaylist_Click);
            // 
            // AddSongMenuItem
            // 
            this.AddSongMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.AddSongMenuItem.ForeColor = System.Drawing.Color.White;
            this.AddSongMenuItem.Name = "AddSongMenuItem";
            this.AddSongMenuItem.Size = new System.Drawing.Size(173, 24);
            this.AddSongMenuItem.Text = "Add Song";
            this.AddSongMenuItem.Click += new System.EventHandler(this.AddSong_Click);
            // 
            // RemoveSongMenuItem
            // 
            this.RemoveSongMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.RemoveSongMenuItem.ForeColor = System.Drawing.Color.White;
            this.RemoveSongMenuItem.Name = "RemoveSongMenuItem";
            this.RemoveSongMenuItem.Size = new System.Drawing.Size(173, 24);
            this.RemoveSongMenuItem.Text = "Remove Song";
            this.RemoveSongMenuItem.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.RemoveSongMenuItem.Click += new System.EventHandler(this.RemoveSong_Click);
            // 
            // CancelChangesMenuItem
            // 
            this.CancelChangesMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.CancelChangesMenuItem.ForeColor = System.Drawing.Color.White;
            this.CancelChangesMenuItem.Name = "CancelChangesMenuItem";
            this.CancelChangesMenuItem.Size = new System.Drawing.Size(173, 24);
            this.CancelChangesMenuItem.Text = "Cancel Editing";
            this.CancelChangesMenuItem.Click += new System.EventHandler(this.cancelChanges_Click);
            // 
            // ExitMenu
            // 
            this.ExitMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseFormMenuItem});
            this.ExitMenu.ForeColor = System.Drawing.Color.White;
            this.ExitMenu.Name = "ExitMenu";
            this.ExitMenu.Size = new System.Drawing.Size(45, 24);
            this.ExitMenu.Text = "E&xit";
            // 
            // CloseFormMenuItem
            // 
            this.CloseFormMenuItem.BackColor = System.Drawing.Color.SlateGray;
            this.CloseFormMenuItem.ForeColor = System.Drawing.Color.White;
            this.CloseFormMenuItem.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.CloseFormMenuItem.Name = "CloseFormMenuItem";
            this.CloseFormMenuItem.Size = new System.Drawing.Size(152, 24);
            this.CloseFormMenuItem.Text = "Close Form";
            this.CloseFormMenuItem.Click += new System.EventHandler(this.ClosePlaylistForm_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.SteelBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(5, 439);
            this.statusStrip1.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(679, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 23;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 0);
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tblMain
            // 
            this.tblMain.AutoSize = true;
            this.tblMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.PlaylistMenu, 0, 0);
            this.tblMain.Controls.Add(this.statusStrip1, 0, 4);
            this.tblMain.Controls.Add(this.toolStrip, 0, 1);
            this.tblMain.Controls.Add(this.tblTop, 0, 2);
            this.tblMain.Controls.Add(this.dgvSongs, 0, 3);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 5;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.Size = new System.Drawing.Size(684, 461);
            this.tblMain.TabIndex = 24;
            // 
            // tblTop
            // 
            this.tblTop.AutoSize = true;
            this.tblTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblTop.ColumnCount = 2;
            this.tblTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblTop.Controls.Add(this.lblPlaylistName, 1, 0);
            this.tblTop.Controls.Add(this.lblSongLocation, 0, 0);
            this.tblTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblTop.Location = new System.Drawing.Point(3, 72);
            this.tblTop.Name = "tblTop";
            this.tblTop.RowCount = 1;
            this.tblTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblTop.Size = new System.Drawing.Size(678, 20);
            this.tblTop.TabIndex = 24;
            // 
            // MaintainPlayLists
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.tblMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.PlaylistMenu;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaintainPlayLists";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Maintain Playlists";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MaintainPlaylists_Closing);
            this.Load += new System.EventHandler(this.PlayListForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayListForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSongs)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.PlaylistMenu.ResumeLayout(false);
            this.PlaylistMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.tblTop.ResumeLayout(false);
            this.tblTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.OpenFileDialog AddSongs;
        public System.Windows.Forms.SaveFileDialog SavePlaylist;
        public System.Windows.Forms.DataGridView dgvSongs;
        public System.Windows.Forms.OpenFileDialog OpenPlaylist;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnRemove;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.Label lblSongLocation;
        private System.Windows.Forms.Label lblPlaylistName;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.MenuStrip PlaylistMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem NewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem AddSongMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RemoveSongMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitMenu;
        private System.Windows.Forms.ToolStripMenuItem CloseFormMenuItem;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem CancelChangesMenuItem;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filename;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.TableLayoutPanel tblTop;
    }
}
