/// <summary>
/// Drives the main form by calling its private handlers through reflection, and checks the labels,
/// buttons, status text and page boxes each step leaves behind. Each fact loads songs, Word
/// documents, PDFs or playlists by path with Load, then presses Next, Prev, Reload, the keys, zoom,
/// font and mode handlers as the user would. The form pages from static state on Utilities
/// (linesPerPage, songData, Settings, filterIndex), so several facts first call Calc_linesPerPage
/// and size their songs in whole pages. Progress reads "Song a of b    Page x-y of n", where x and
/// y are the left and right pages shown.
/// </summary>
public class MainFormTests : MainFormFixture
{
    [Fact]
    public void Tab_file_is_paged_two_pages_side_by_side_and_Next_Prev_move_by_two()
    {
        // Fills Utilities.linesPerPage from the form, so the line counts below come out in whole
        // pages whatever the window size.
        Support.Call(form, "Calc_linesPerPage");
        // Four full pages plus 3 lines: at 30 lines a page that is 123 lines, paged as 30, 30, 30,
        // 30 and 3, which is the "of 5" expected below.
        int lines = Utilities.linesPerPage * 4 + 3;
        Load(Song("Blackbird", lines));

        Assert.Equal("Song: Blackbird", Control<Label>("lblSongPath").Text);
        Assert.Equal($"Song 1 of 1    Page 1-2 of 5", Progress);
        // Every line is shown with a leading tab, and the right box starts at line linesPerPage +
        // 1, just after the left page ends.
        Assert.StartsWith("\tBlackbird line 1\n", Control<RichTextBox>("rtbLeft").Text);
        Assert.StartsWith($"\tBlackbird line {Utilities.linesPerPage + 1}\n", Control<RichTextBox>("rtbRight").Text);
        var left = Control<RichTextBox>("rtbLeft");
        // The bottom of the left page's last line (its top plus one font height) must lie inside
        // the box, so the computed lines per page fit without scrolling.
        int lastLine = left.GetFirstCharIndexFromLine(Utilities.linesPerPage - 1);
        Assert.InRange(left.GetPositionFromCharIndex(lastLine).Y + left.Font.Height, 0, left.ClientSize.Height);
        Assert.False(Control<ToolStripButton>("btnPrev").Enabled);

        // Next moves two pages at a time: 1-2, then 3-4, then 5-5, where the odd last page stands
        // alone on the left and the right box is emptied.
        Support.Call(form, "Button_Next");
        Support.Call(form, "Button_Next");
        Assert.Equal("Song 1 of 1    Page 5-5 of 5", Progress);
        Assert.Equal("", Control<RichTextBox>("rtbRight").Text);
        Assert.False(Control<ToolStripButton>("btnNext").Enabled);
        // On the last pair Next is disabled, and calling its handler anyway leaves the pages where
        // they are.
        Support.Call(form, "Button_Next");
        Assert.Equal("Song 1 of 1    Page 5-5 of 5", Progress);

        // Prev from the lone last page steps back two pages to the pair 3-4.
        Support.Call(form, "Button_Prev");
        Assert.Equal("Song 1 of 1    Page 3-4 of 5", Progress);
        Assert.True(Control<ToolStripButton>("btnPrev").Enabled);
    }

    [Fact]
    public void Word_song_loads_its_paragraphs()
    {
        // The two paragraphs come back joined by a newline, each with its leading tab and no
        // newline after the last, on a single page.
        string path = Path.Combine(songs, "Yesterday.docx");
        Support.WriteDocx(path, new[] { "Yesterday", "all my troubles seemed so far away" });
        Load(path);
        Assert.Equal("\tYesterday\n\tall my troubles seemed so far away", Control<RichTextBox>("rtbLeft").Text);
        Assert.Equal("Song 1 of 1    Page 1-1 of 1", Progress);
    }

    [Fact]
    public void Paging_rules_last_page_holds_the_rest_and_pages_normalise_to_the_left_one()
    {
        // Set by hand so the split below is known without measuring a window.
        Utilities.linesPerPage = 10;
        // Pages hold zero-based, inclusive line ranges: 25 lines at 10 a page give 0-9, 10-19 and
        // 20-24, so the last page keeps just the 5 lines left over.
        var pages = (List<PageClass>)Support.Call(form, "Build_Playlist_Pages", Enumerable.Range(1, 25).Select(i => "x").ToList());
        Assert.Equal(new[] { (0, 9), (10, 19), (20, 24) }, pages.Select(p => (p.FirstLine, p.LastLine)));
        // The results fit a zero-based page index clamped to the page count and rounded down to
        // the even index that starts its pair: 3 of 10 gives 2, 7 of 3 gives the last index 2, and
        // -2 gives 0.
        Assert.Equal(2, Support.Call(form, "NormalizePage", 3, 10));
        Assert.Equal(2, Support.Call(form, "NormalizePage", 7, 3));
        Assert.Equal(0, Support.Call(form, "NormalizePage", -2, 3));
    }

    [Fact]
    public void Tabs_playlist_plays_songs_in_order_and_skips_a_missing_one()
    {
        // With the measured page size, each 3-line song fits on one page.
        Support.Call(form, "Calc_linesPerPage");
        // The middle entry names a file that is never written; it is skipped, the other two load,
        // and the status counts it and turns red.
        Load(Playlist("Set.tabs", Song("One", 3), Path.Combine(songs, "Gone.txt"), Song("Two", 3)));
        Assert.Equal("1 song not found in playlist - check today's Log  Songs loaded: 2", Status);
        Assert.Equal(Color.Red, Control<ToolStripStatusLabel>("lblStatus").BackColor);
        Assert.Equal("Song 1 of 2    Page 1-1 of 1", Progress);

        // Prev on the first page of the first song leaves the position unchanged.
        Support.Call(form, "Button_Prev");
        Assert.Equal("Song 1 of 2    Page 1-1 of 1", Progress);
        // Next on the last page of a song moves on to the next song of the playlist.
        Support.Call(form, "Button_Next");
        Assert.Equal("Song 2 of 2    Page 1-1 of 1", Progress);
        Assert.Equal("Next song loaded (Page 1)", Status);
        // On the last page of the last song Next is disabled, and its handler leaves song Two
        // shown.
        Assert.False(Control<ToolStripButton>("btnNext").Enabled);
        Support.Call(form, "Button_Next");
        Assert.Equal("Song: Two", Control<Label>("lblSongPath").Text);
        Support.Call(form, "Button_Prev");
        Assert.Equal("Song 1 of 2    Page 1-1 of 1", Progress);

        // When every entry is absent the status uses the plural, counts none loaded and the left
        // box stays empty.
        Load(Playlist("Gone.tabs", Path.Combine(songs, "Gone.txt"), Path.Combine(songs, "Lost.txt")));
        Assert.Equal("2 songs not found in playlist - check today's Log  Songs loaded: 0", Status);
        Assert.Equal("", Control<RichTextBox>("rtbLeft").Text);

        // A playlist that another program holds open cannot be read, and the user is told.
        string held = Playlist("Held.tabs", Song("Three", 3));
        // FileShare.None keeps any other open from succeeding while Load runs; the handle is
        // released before the asserts, so the red status is what Load left.
        using (File.Open(held, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        {
            Load(held);
        }
        Assert.Equal("Playlist could not be read - check today's Log", Status);
        Assert.Equal(Color.Red, Control<ToolStripStatusLabel>("lblStatus").BackColor);
    }

    [Fact]
    public void Sheet_music_renders_two_pages_and_pages_across_songs_of_a_sheets_playlist()
    {
        // A sheets playlist of two PDFs, of 3 and 2 pages, shows rendered pages in picture boxes
        // instead of the text boxes and shows the zoom control.
        Load(Playlist("Set.sheets", Pdf("Etude", 3), Pdf("Waltz", 2)));
        Assert.False(Control<RichTextBox>("rtbLeft").Visible);
        Assert.True(Support.Get<ToolStripControlHost>(form, "zoomHost").Visible);
        Assert.NotNull(Control<PictureBox>("pdfViewerLeft").Image);
        Assert.NotNull(Control<PictureBox>("pdfViewerRight").Image);
        Assert.Equal("Song 1 of 2    Page 1-2 of 3", Progress);

        // The images shown before the turn are kept so they can be checked after it: a disposed
        // GDI+ Image throws ArgumentException on Width, so the form must dispose the pages it
        // turns away from.
        Image[] turned = { Control<PictureBox>("pdfViewerLeft").Image, Control<PictureBox>("pdfViewerRight").Image };
        // 1-2 becomes 3-3, and the lone last page leaves the right picture empty.
        Support.Call(form, "Button_Next");
        Assert.Equal("Song 1 of 2    Page 3-3 of 3", Progress);
        Assert.Null(Control<PictureBox>("pdfViewerRight").Image);
        Assert.All(turned, image => Assert.Throws<ArgumentException>(() => image.Width));
        // Next past a song's last page opens the next song at pages 1-2, where Next is disabled as
        // this is the last song.
        Support.Call(form, "Button_Next");
        Assert.Equal("Song 2 of 2    Page 1-2 of 2", Progress);
        Assert.False(Control<ToolStripButton>("btnNext").Enabled);
        // Prev from the second song's first pair returns to the first song at pages 1-2, not at
        // its last page.
        Support.Call(form, "Button_Prev");
        Assert.Equal("Song 1 of 2    Page 1-2 of 3", Progress);

        // The position is moved onto the second song first, so the single PDF loaded next must
        // reset both song and page: Song 1 of 1 with Prev disabled.
        Support.Call(form, "Button_Next");
        Support.Call(form, "Button_Next");
        Load(Pdf("Solo", 2));
        Assert.Equal("Song 1 of 1    Page 1-2 of 2", Progress);
        Assert.False(Control<ToolStripButton>("btnPrev").Enabled);

        // Text with a .pdf name cannot be read as a PDF.
        File.WriteAllText(Path.Combine(songs, "Torn.pdf"), "not a PDF");
        // Only the first song counts as loaded, so the readable song after the unreadable one is
        // not loaded either, unlike a missing entry, which is skipped.
        Load(Playlist("Torn.sheets", Pdf("Etude", 3), Path.Combine(songs, "Torn.pdf"), Pdf("Waltz", 2)));
        Assert.Equal("A song could not be read - check today's Log  Songs loaded: 1", Status);
        Assert.Equal("Song 1 of 1    Page 1-2 of 3", Progress);

        // Pages turned at once, while the pages after them are still being rendered ahead.
        Load(Pdf("Suite", 60));
        // Twenty-nine presses with no pause step through 3-4 up to 59-60, and each must land on
        // the next pair while later pages are still being rendered.
        for (int page = 3; page < 60; page += 2)
        {
            Support.Call(form, "Button_Next");
            Assert.Equal($"Song 1 of 1    Page {page}-{page + 1} of 60", Progress);
        }
    }

    [Fact]
    public void Zoom_drop_down_and_menu_items_keep_in_step_and_resize_the_pages()
    {
        // The two-page PDF's width at the starting zoom is the base that the 75% width is compared
        // against.
        Load(Pdf("Etude", 2));
        int fullWidth = Control<PictureBox>("pdfViewerLeft").Image.Width;
        // The toolbar drop-down is a private field, so it is read by reflection.
        var zoom = Support.Get<ToolStripComboCaption>(form, "ddlPdfZoom");

        // Index 0 is 75%: choosing it checks the matching menu item, unchecks the 100% one, stores
        // 0.75 in the settings and renders the page narrower.
        zoom.SelectedIndex = 0;
        Assert.True(Control<ToolStripMenuItem>("zoom75ToolStripMenuItem").Checked);
        Assert.False(Control<ToolStripMenuItem>("zoom100ToolStripMenuItem").Checked);
        Assert.Equal(0.75f, Utilities.Settings.PdfZoom);
        Assert.True(Control<PictureBox>("pdfViewerLeft").Image.Width < fullWidth);

        // A menu click for 90% moves the drop-down to index 2, so the two controls stay in step
        // whichever one changes.
        Support.Call(form, "ZoomMenuItem_Click", Control<ToolStripMenuItem>("zoom90ToolStripMenuItem"), EventArgs.Empty);
        Assert.Equal(2, zoom.SelectedIndex);
        Assert.True(Control<ToolStripMenuItem>("zoom90ToolStripMenuItem").Checked);
        Assert.False(Control<ToolStripMenuItem>("zoom75ToolStripMenuItem").Checked);
        Assert.Equal(0.9f, Utilities.Settings.PdfZoom);
        int zoomedWidth = Control<PictureBox>("pdfViewerLeft").Image.Width;

        // Clicking the item that is already checked keeps it checked and leaves the zoom and the
        // rendered width unchanged.
        Control<ToolStripMenuItem>("zoom90ToolStripMenuItem").PerformClick();
        Assert.True(Control<ToolStripMenuItem>("zoom90ToolStripMenuItem").Checked);
        Assert.Equal(0.9f, Utilities.Settings.PdfZoom);
        Assert.Equal(zoomedWidth, Control<PictureBox>("pdfViewerLeft").Image.Width);
    }

    [Fact]
    public void Reload_shows_the_first_pages_again_or_says_nothing_is_loaded()
    {
        // Reload with nothing loaded only reports it in red.
        Support.Call(form, "Reload", 0);
        Assert.Equal("No song is loaded", Status);
        Assert.Equal(Color.Red, Control<ToolStripStatusLabel>("lblStatus").BackColor);

        Support.Call(form, "Calc_linesPerPage");
        // Three full pages; Next moves to 3-3 before Reload, which must return to the first pair.
        Load(Song("Blackbird", Utilities.linesPerPage * 3));
        Support.Call(form, "Button_Next");
        Support.Call(form, "Reload", 0);
        Assert.Equal("Song 1 of 1    Page 1-2 of 3", Progress);
        Assert.Equal("Re-loaded", Status);
    }

    [Fact]
    public void Line_numbers_redraw_the_pages_numbered_or_say_nothing_is_loaded()
    {
        // Called twice with nothing loaded; the second call must also just set the status.
        Support.Call(form, "pbNumbers_Work");
        Assert.Equal("No song is loaded", Status);
        Support.Call(form, "pbNumbers_Work");

        Load(Song("Blackbird", 3));
        Support.Call(form, "pbNumbers_Work");
        // Each line gets its number, padded as "  1   ", ahead of its tab.
        Assert.StartsWith("  1   \tBlackbird line 1\n  2   \t", Control<RichTextBox>("rtbLeft").Text);
        Assert.Equal("Re-loaded with line numbers", Status);
    }

    [Fact]
    public void Space_and_PageDown_go_on_PageUp_goes_back_and_a_second_press_within_500_ms_is_ignored()
    {
        Support.Call(form, "Calc_linesPerPage");
        Load(Song("Blackbird", Utilities.linesPerPage * 6));
        // Waits past the 500 ms window after loading so the first key is not taken as a repeat.
        Thread.Sleep(600);
        Support.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.Space));
        Assert.Equal("Song 1 of 1    Page 3-4 of 6", Progress);
        // A PageDown straight after the Space falls inside the 500 ms window and is ignored.
        Support.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.PageDown));
        Assert.Equal("Song 1 of 1    Page 3-4 of 6", Progress);
        Thread.Sleep(600);
        Support.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.PageDown));
        Assert.Equal("Song 1 of 1    Page 5-6 of 6", Progress);
        // PageUp straight after the accepted PageDown is not ignored; it goes back to 3-4.
        Support.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.PageUp));
        Assert.Equal("Song 1 of 1    Page 3-4 of 6", Progress);
    }

    [Fact]
    public void Day_night_mode_switches_colours_button_and_menu_text()
    {
        // The first call turns Day mode on, so the form here starts in Night mode, and the second
        // call switches back.
        Support.Call(form, "buttonDayNight_Work");
        Assert.Equal(Color.White, Control<RichTextBox>("rtbLeft").BackColor);
        Assert.Equal(Color.Black, Control<RichTextBox>("rtbRight").ForeColor);
        Assert.Equal("Switch to Night mode", Control<ToolStripButton>("btnMode").ToolTipText);
        Assert.Equal("Switch to Night mode", Control<ToolStripMenuItem>("dayNightMode").Text);
        Assert.Equal("Day mode is active", Status);

        Support.Call(form, "buttonDayNight_Work");
        Assert.Equal(Color.Black, Control<RichTextBox>("rtbLeft").BackColor);
        Assert.Equal("Switch to Day mode", Control<ToolStripMenuItem>("dayNightMode").Text);
    }

    [Fact]
    public void Font_from_the_dialog_becomes_the_song_font_repages_the_song_and_is_applied_at_the_next_start()
    {
        Support.Call(form, "Calc_linesPerPage");
        // 200 lines give several pages at the starting font, counted before the font grows.
        Load(Song("Blackbird", 200));
        int pagesBefore = Utilities.songData[0].Page.Count;
        FontDialog dialog = Control<FontDialog>("fontSong");
        // The font dialog is modal, so it is answered from a WinForms timer whose ticks the
        // dialog's own message loop runs; each tick polls until the dialog shows, then sets the
        // font and presses Enter.
        var answer = new System.Windows.Forms.Timer { Interval = 300 };
        answer.Tick += (s, e) =>
        {
            if (!Support.CommonDialogShown())
            {
                return;
            }
            answer.Stop();
            dialog.Font = new Font("DejaVu Sans Mono", 20F);
            Support.PressEnter();
        };
        answer.Start();
        // Returns only after the timer has closed the dialog.
        Support.Call(form, "buttonFont_Work");

        Assert.Equal(20F, Control<RichTextBox>("rtbLeft").Font.Size);
        // A larger font leaves fewer lines on a page, so the same song takes more pages.
        Assert.True(Utilities.songData[0].Page.Count > pagesBefore);
        Assert.Equal("Song font size was changed and paging was recalculated.", Status);
        // The font is saved as its name and point size.
        Assert.Equal("DejaVu Sans Mono, 20pt", Utilities.Settings.Font);

        form.Close();
        // A new form reads the saved font back at start.
        form = StartForm();
        Assert.Equal(20F, Control<RichTextBox>("rtbLeft").Font.Size);
    }

    [Fact]
    public void Filter_drop_downs_keep_in_step_and_the_change_is_saved_when_the_window_closes()
    {
        // Twelve logs with old dates; after the window closes only ten .log files are left in the
        // folder.
        for (int i = 0; i < 12; i++)
        {
            File.WriteAllText(Path.Combine(Utilities.appDataPath, $"2020-01-{i + 1:D2}.log"), "old log");
        }
        // Index 2 moves the menu drop-down to "Sheet Music", retitles the Load button and sets
        // Utilities.filterIndex.
        Support.Get<ToolStripComboCaption>(form, "ddlFilter").SelectedIndex = 2;
        Assert.Equal("Sheet Music", Control<ToolStripComboBox>("ddlMenuFilter").SelectedItem);
        Assert.Equal("Load Sheet Music", Control<ToolStripButton>("btnLoad").ToolTipText);
        Assert.Equal(2, Utilities.filterIndex);

        // Changing the menu drop-down moves the toolbar one to match and renames the playlist menu
        // item.
        Control<ToolStripComboBox>("ddlMenuFilter").SelectedIndex = 1;
        Assert.Equal(1, Support.Get<ToolStripComboCaption>(form, "ddlFilter").SelectedIndex);
        Assert.Equal("Load Tabs Playlist", Control<ToolStripMenuItem>("LoadPlaylist").Text);

        form.Close();
        // The filter is saved by its item text when the window closes.
        Assert.Contains("<FileFilter>Tabs Playlist</FileFilter>", File.ReadAllText(settingsPath));
        Assert.Equal(10, Directory.GetFiles(Utilities.appDataPath, "*.log").Length);
    }

    [Fact]
    public void Minimise_hides_to_the_notification_area_and_restore_brings_the_window_back()
    {
        // Hiding happens in the form's own handling, so WaitFor pumps messages for up to 10
        // seconds until the form is no longer visible.
        form.WindowState = FormWindowState.Minimized;
        Assert.True(Support.WaitFor(() => !form.Visible, 10));
        Assert.True(Control<NotifyIcon>("notifyIcon").Visible);

        // Mono reads a hidden window's state back from X (still minimised, and not the Maximized set while hidden),
        // so restore starts from a window hidden to the notification area and the maximised state is not asserted.
        form.Dispose();
        // A new form hidden by hand stands for one hidden to the notification area;
        // RestoreWindow_Click must show it and remove the icon.
        form = StartForm();
        form.Hide();
        Support.Call(form, "RestoreWindow_Click", form, EventArgs.Empty);
        Assert.True(form.Visible);
        Assert.False(Control<NotifyIcon>("notifyIcon").Visible);
    }
}
