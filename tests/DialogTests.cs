using System.Net.Http;
using System.Reflection;

// The dialogs' jobs, opened from the main window behind the licence check; their own dialogs are answered by timers.
public class DialogTests : MainFormFixture
{
    private static string StatusOf(Form dialog) => Support.Get<ToolStripStatusLabel>(dialog, "lblStatus").Text;

    private static Color StatusColour(Form dialog) => Support.Get<ToolStripStatusLabel>(dialog, "lblStatus").BackColor;

    private MaintainPlayLists OpenPlaylists()
    {
        var lists = new MaintainPlayLists(form, manager);
        lists.Show();
        Application.DoEvents();
        return lists;
    }

    private static DataGridView Grid(MaintainPlayLists lists) => Support.Get<DataGridView>(lists, "dgvSongs");

    [Fact]
    public void New_playlist_refuses_mixed_types_and_duplicates_will_not_close_unsaved_and_saves_one_path_a_line()
    {
        string one = Song("One", 3), two = Song("Two", 3);
        Pdf("Etude", 1);
        Utilities.Settings.TabsFolder = songs;
        MaintainPlayLists lists = OpenPlaylists();

        Support.AnswerFileDialog("\"One.txt\" \"Etude.pdf\"");
        Support.Call(lists, "dgvSongsCreate_Work");
        Assert.Equal("All files in a playlist must be the same type.", StatusOf(lists));

        Assert.True(Support.Get<ToolStripButton>(lists, "btnNew").Enabled);
        Support.AnswerFileDialog("\"One.txt\" \"Two.txt\"");
        Support.Get<ToolStripButton>(lists, "btnNew").PerformClick();
        Assert.Equal("Playlist created.", StatusOf(lists));
        Assert.Equal(2, Grid(lists).Rows.Count);

        string three = Song("Three", 3);
        Support.AnswerFileDialog("\"One.txt\" \"Three.txt\"");
        Support.Call(lists, "dgvSongsAdd_Work");
        Assert.Equal("Songs highlighted in White cannot be added again.", StatusOf(lists));
        Assert.Equal(3, Grid(lists).Rows.Count);
        Assert.True(Grid(lists).Rows[0].Selected);

        lists.Close();
        Assert.True(lists.Visible);
        Assert.Equal("Unsaved changes exist.  Save them first.", StatusOf(lists));

        Support.AnswerFileDialog(null);
        Support.Call(lists, "dgvSongsSave_Work", "");
        Assert.Equal("Playlist was not saved.", StatusOf(lists));
        Assert.Equal(3, Grid(lists).Rows.Count);

        Support.AnswerFileDialog(Path.Combine(songs, "Evening"));
        Support.Get<ToolStripButton>(lists, "btnSave").PerformClick();
        Assert.Equal("Playlist Evening.tabs saved.", StatusOf(lists));
        string saved = Path.Combine(songs, "Evening.tabs");
        Assert.Equal(new[] { one, two, three }, File.ReadAllLines(saved));
        lists.Close();
        Assert.True(lists.IsDisposed);

        Load(saved);
        Assert.Equal("Song 1 of 3    Page 1-1 of 1", Progress);
    }

    [Fact]
    public void Edited_playlist_shows_missing_songs_in_red_removes_selected_songs_and_saves_in_place()
    {
        string one = Song("One", 3), two = Song("Two", 3);
        string stick = Path.Combine(songs, "stick");
        Directory.CreateDirectory(stick);
        string list = Playlist("stick/Morning.tabs", one, Path.Combine(songs, "Gone.txt"), two);
        MaintainPlayLists lists = OpenPlaylists();

        using (File.Open(list, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        {
            Support.AnswerFileDialog(list);
            Support.Call(lists, "dgvSongsLoad_Work");
        }
        Assert.Equal("Playlist could not be read.", StatusOf(lists));
        Assert.Equal(Color.Red, StatusColour(lists));

        Support.AnswerFileDialog(list);
        Support.Call(lists, "dgvSongsLoad_Work");
        Assert.Equal(3, Grid(lists).Rows.Count);
        Assert.Equal(Color.Red, Grid(lists).Rows[1].DefaultCellStyle.BackColor);
        Assert.Equal("ERROR:  songs shown in Red are missing - remove them from this playlist.", StatusOf(lists));

        Grid(lists).ClearSelection();
        Support.Call(lists, "dgvSongsRemove_Work");
        Assert.Equal("No songs were selected for removal. Click on one or more songs to select them.", StatusOf(lists));
        Assert.Equal(Color.Red, StatusColour(lists));

        Grid(lists).Rows[1].Selected = true;
        Support.Call(lists, "dgvSongsRemove_Work");
        Assert.Equal("Song removed from playlist.", StatusOf(lists));

        // The playlist's drive is gone while it is edited: saving fails and the edits stay to be saved again.
        Directory.Move(stick, stick + "-out");
        Support.Call(lists, "dgvSongsSave_Work", list);
        Assert.Equal("Playlist was not saved.", StatusOf(lists));
        Assert.Equal(Color.Red, StatusColour(lists));
        Assert.Equal(2, Grid(lists).Rows.Count);
        Directory.Move(stick + "-out", stick);
        Support.Get<ToolStripButton>(lists, "btnSave").PerformClick();
        Assert.Equal("Playlist Morning saved.", StatusOf(lists));
        Assert.Equal(new[] { one, two }, File.ReadAllLines(list));
        lists.Close();
    }

    [Fact]
    public void Playlist_copy_is_saved_as_a_new_one_cancel_drops_edits_and_delete_removes_the_file()
    {
        string list = Playlist("Morning.tabs", Song("One", 3));
        MaintainPlayLists lists = OpenPlaylists();

        Support.AnswerFileDialog(list);
        Support.Call(lists, "dgvSongs_CopyWork");
        Assert.Equal("(new)", Support.Get<Label>(lists, "lblPlaylistName").Text);
        Support.AnswerFileDialog(Path.Combine(songs, "Copy"));
        Support.Call(lists, "dgvSongsSave_Work", "");
        Assert.Equal(File.ReadAllLines(list), File.ReadAllLines(Path.Combine(songs, "Copy.tabs")));

        Support.AnswerFileDialog(list);
        Support.Call(lists, "dgvSongsLoad_Work");
        Support.Call(lists, "btnCancel_Work");
        Assert.Equal(0, Grid(lists).Rows.Count);
        Assert.Equal("Playlist editing cancelled.", StatusOf(lists));

        Support.AnswerFileDialog(Path.Combine(songs, "Copy.tabs"));
        Support.Call(lists, "dgvSongsDelete_Work");
        Assert.False(File.Exists(Path.Combine(songs, "Copy.tabs")));
        Assert.True(File.Exists(list));
        lists.Close();
    }

    [Fact]
    public void Settings_apply_the_log_level_at_once_refuse_missing_folders_and_save_the_folders_the_load_dialog_opens()
    {
        Utilities.Settings.PdfFolder = songs;
        Utilities.Settings.TabsFolder = songs;
        var settings = new SettingsForm(manager);
        settings.Show();
        Application.DoEvents();
        var level = Support.Get<ComboBox>(settings, "ddlDebugLevel");
        Assert.Equal("Debug", level.SelectedItem);
        Assert.Equal(songs, Support.Get<TextBox>(settings, "tbSheetMusicFolder").Text);

        // Browsing starts at the folder set: accepted at once, it stays.
        Support.AnswerFileDialog("");
        Support.Call(settings, "BtnBrowseTabsFolder_Click", settings, EventArgs.Empty);
        Assert.Equal(songs, Support.Get<TextBox>(settings, "tbTabsFolder").Text);
        Support.AnswerFileDialog("");
        Support.Call(settings, "BtnBrowseSheetsFolder_Click", settings, EventArgs.Empty);
        Assert.Equal(songs, Support.Get<TextBox>(settings, "tbSheetMusicFolder").Text);

        level.SelectedItem = "Warn";
        Assert.Equal("Logging level was set to Warn", StatusOf(settings));
        Assert.Equal(log4net.Core.Level.Warn, ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.Level);

        Support.Get<TextBox>(settings, "tbTabsFolder").Text = Path.Combine(songs, "none");
        Support.Call(settings, "btnSave_Click", settings, EventArgs.Empty);
        Assert.Equal("Tabs Music Folder does not exist.", StatusOf(settings));
        Assert.Equal(Color.Red, StatusColour(settings));
        Support.Get<TextBox>(settings, "tbTabsFolder").Text = songs;
        Support.Get<TextBox>(settings, "tbSheetMusicFolder").Text = Path.Combine(songs, "none");
        Support.Call(settings, "btnSave_Click", settings, EventArgs.Empty);
        Assert.Equal("Sheet Music Folder does not exist.", StatusOf(settings));
        Assert.True(settings.Visible);

        Support.Get<TextBox>(settings, "tbSheetMusicFolder").Text = songs;
        Support.Call(settings, "btnSave_Click", settings, EventArgs.Empty);
        Assert.True(settings.IsDisposed);
        Assert.Contains($"<TabsFolder>{songs}</TabsFolder>", File.ReadAllText(settingsPath));
        Assert.Contains("<DebugLevel>Warn</DebugLevel>", File.ReadAllText(settingsPath));

        Song("Blackbird", 3);
        Load("Blackbird.txt");
        Assert.Equal("Song: Blackbird", Control<Label>("lblSongPath").Text);
    }

    [Fact]
    public void Problem_report_is_refused_without_a_description_and_mailed_with_its_attachment()
    {
        Cryptography.Save_UserData("anonymous@home.com", Utilities.UserName, "Trial User");
        string maildir = Path.Combine(Support.NewFolder(), "mail");
        using var server = new StandInServer(Support.NewFolder());
        server.Start();
        using Process smtp = Support.StartSmtp(maildir);
        try
        {
            var report = new ReportIssueForm(form);
            bool shown = false;
            report.Shown += (s, e) => shown = true;
            report.Show();
            Application.DoEvents();
            Assert.True(shown);
            Assert.Equal("Trial User", Support.Get<Label>(report, "lblFullName").Text);
            Assert.Equal("N/A", Support.Get<Label>(report, "lblEmailAddress").Text);
            string build = Support.Get<Label>(report, "lblBuildNo").Text;
            Assert.Equal(FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion, build);

            Support.Call(report, "Submit_Work");
            Assert.Equal("Fill in Description before submitting.", StatusOf(report));
            Assert.Equal(Color.Red, StatusColour(report));

            string attachment = Path.Combine(songs, "screen-notes.txt");
            File.WriteAllText(attachment, "what the screen showed");
            Support.Get<TextBox>(report, "tbDescription").Text = "Pages skip on PageDown.";
            Support.AnswerFileDialog(attachment);
            Support.Call(report, "Attach_Work");
            Support.Call(report, "Submit_Work");
            Assert.Equal("Report was submitted to Support successfully.", StatusOf(report));
            Assert.Equal("", Support.Get<TextBox>(report, "tbDescription").Text);

            Assert.True(Support.WaitFor(() => Directory.Exists(Path.Combine(maildir, "new")) && Directory.GetFiles(Path.Combine(maildir, "new")).Length == 1, 20));
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
            Assert.Contains("Subject: Bug Report", mail);
            Assert.Contains("Customer Name: Trial User", mail);
            Assert.Contains("Build: " + build, mail);
            Assert.Contains("Pages skip on PageDown.", mail);
            Assert.Contains("screen-notes.txt", mail);
            report.Close();
        }
        finally
        {
            smtp.Kill();
            Cryptography.Delete_Licensing_Files();
        }
    }

    [Fact]
    public void Mail_is_queued_encrypted_while_offline_kept_while_it_fails_then_sent_and_deleted_at_start()
    {
        string maildir = Path.Combine(Support.NewFolder(), "mail");
        Assert.Equal("Queued", Utilities.Send_Mail("Feature Request", false, "Add a metronome."));
        Assert.DoesNotContain("metronome", File.ReadAllText(Utilities.binMailQueuePath));

        using var server = new StandInServer(Support.NewFolder());
        server.Start();
        Utilities.Send_Queued_Mail();
        Assert.True(File.Exists(Utilities.binMailQueuePath));

        using Process smtp = Support.StartSmtp(maildir);
        try
        {
            Utilities.Send_Queued_Mail();
            Assert.False(File.Exists(Utilities.binMailQueuePath));
            Assert.True(Support.WaitFor(() => Directory.Exists(Path.Combine(maildir, "new")) && Directory.GetFiles(Path.Combine(maildir, "new")).Length == 1, 20));
            Assert.Contains("Add a metronome.", File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single()));
        }
        finally
        {
            smtp.Kill();
        }
    }

    [Fact]
    public void View_logs_lists_day_logs_newest_first_and_opens_the_chosen_one()
    {
        File.WriteAllText(Path.Combine(Utilities.logFolder, "2025-01-02.log"), "older day");
        File.WriteAllText(Path.Combine(Utilities.logFolder, "2025-03-04.log"), "newer day");
        File.WriteAllText(Path.Combine(Utilities.logFolder, "notes.log"), "not a day log");
        Support.Call(form, "Load_Dropdowns");
        var logs = Control<ToolStripComboBox>("ddlViewLogs").Items.Cast<string>().ToList();
        Assert.Equal("<Select>", logs[0]);
        Assert.True(logs.IndexOf("2025-03-04.log") < logs.IndexOf("2025-01-02.log"));
        Assert.DoesNotContain("notes.log", logs);

        string shown = null;
        Support.AnswerDialog<TextFileViewer>(viewer => { shown = viewer.Controls.OfType<RichTextBox>().Single().Text; viewer.Close(); });
        Control<ToolStripComboBox>("ddlViewLogs").SelectedItem = "2025-03-04.log";
        Assert.Equal("newer day", shown);
        Assert.Equal(0, Control<ToolStripComboBox>("ddlViewLogs").SelectedIndex);
    }

    [Fact]
    public void Release_notes_show_from_the_embedded_rtf()
    {
        string shown = null;
        Support.AnswerDialog<TextFileViewer>(viewer => { shown = viewer.Controls.OfType<RichTextBox>().Single().Text; viewer.Close(); });
        Support.Call(form, "ReleaseNotes_Work");
        Assert.StartsWith("SongViewer V2.0 - Release Notes", shown);
    }

    [Fact]
    public void Foot_pedal_instructions_show_and_their_file_is_deleted_afterwards()
    {
        string instructions = Path.Combine(Utilities.appDataPath, "Instructions.txt");
        string shown = null;
        bool fileWhileShown = false;
        Support.AnswerDialog<TextFileViewer>(viewer =>
        {
            shown = viewer.Controls.OfType<RichTextBox>().Single().Text;
            fileWhileShown = File.Exists(instructions);
            viewer.Close();
        });
        Support.Call(form, "setupFootPedal_Click", form, EventArgs.Empty);
        Assert.Contains("Plug the foot pedal into a USB port", shown);
        Assert.True(fileWhileShown);
        Assert.False(File.Exists(instructions));
    }

    [Fact]
    public void About_shows_the_product_version_and_licence_state()
    {
        Utilities.licenseType = "Trial";
        Utilities.licenseStatus = "Active";
        Utilities.licenseExpiryDate = "24-Dec-2026";
        string shown = null;
        Support.AnswerDialog<AboutForm>(about => { shown = about.Controls.OfType<Label>().Single().Text; about.Close(); });
        Support.Call(form, "AboutSongViewer_Click", form, EventArgs.Empty);
        Assert.Equal($"SongViewer V{Utilities.appVersion}\n\nLicense Type: Trial\nLicense Status: Active\nLicense Expiry: 24-Dec-2026", shown);
    }

    [Fact]
    public void Buying_a_licence_shows_the_price_and_goes_as_far_as_this_host_allows()
    {
        using var server = new StandInServer(Support.NewFolder());
        server.Start();
        var register = new RegisterForm(25.00m, "Year 1");
        register.Show(form);
        Application.DoEvents();
        Assert.Equal("Year 1", Support.Get<Label>(register, "lblLicenseType").Text);
        Assert.Equal(25.00m.ToString("C"), Support.Get<Label>(register, "lblPrice").Text);
        Assert.Equal(1.25m.ToString("C"), Support.Get<Label>(register, "lblGST").Text);
        Assert.Equal(26.25m.ToString("C"), Support.Get<Label>(register, "lblTotal").Text);
        Assert.Equal("Ready to start checkout.", StatusOf(register));

        // Checkout passes the health rules, then stops where this host cannot read the installation's serial number.
        Support.Call(register, "btnStart_Click", register, EventArgs.Empty);
        register.Close();
        Assert.True(register.Visible);
        Assert.True(Support.WaitFor(() => StatusOf(register) == "An error occurred while starting checkout. Please try again.", 20));

        server.StripeMode = "TEST";
        Support.Call(register, "btnStart_Click", register, EventArgs.Empty);
        Assert.True(Support.WaitFor(() => StatusOf(register) == "Stripe Checkout is not available. Please try again later.", 20));

        var browser = Support.Get<Microsoft.Web.WebView2.WinForms.WebView2>(register, "wvBrowser");
        browser.Source = new Uri("songviewer://payment-cancelled");
        Assert.Equal("Payment was cancelled.  No license has been issued.", StatusOf(register));

        // A session as the checkout creates it; the stand-in leaves the order unpaid.
        var checkout = new StringContent("{\"product\":\"SongViewer\",\"licenseType\":\"Year 1\",\"installSerial\":\"ABCDE-12345\"}", System.Text.Encoding.UTF8, "application/json");
        string sessionId = System.Text.Json.JsonDocument.Parse(Support.Await(Support.Await(ApiClient.Instance.PostAsync("create-checkout-session", checkout)).Content.ReadAsStringAsync()))
            .RootElement.GetProperty("sessionId").GetString();
        // While Stripe's page shows, the form stays open; each end of the payment lets it close.
        bool Closable()
        {
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Support.Call(register, "RegisterForm_Closing", register, closing);
            return !closing.Cancel;
        }
        void Return_From_Stripe(string status)
        {
            typeof(RegisterForm).GetField("canExit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(register, false);
            Assert.False(Closable());
            browser.Source = new Uri("songviewer://payment-success?session_id=" + sessionId);
            Assert.True(Support.WaitFor(() => StatusOf(register) == status, 20));
            Assert.True(Closable());
        }
        Return_From_Stripe("Unable to verify payment.");
        Assert.False(Utilities.licensedUser);

        // A paid order: this host cannot read the serial number a licence is made from.
        server.Pay(sessionId);
        Return_From_Stripe("Payment was confirmed, but the license could not be created. Please contact Support.");
        Assert.False(Utilities.licensedUser);

        server.Dispose();
        Return_From_Stripe("Unable to verify payment.");
        register.Close();
        Assert.True(register.IsDisposed);
    }
}
