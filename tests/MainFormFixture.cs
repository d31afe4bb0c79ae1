// Behind the licence check: the MainForm that Program builds (a SettingsManager joined to Utilities.Settings),
// shown without its Load handler after what that handler does before the licence check; each job is started
// through the method its menu item, tool-bar button or key calls.
public abstract class MainFormFixture : IDisposable
{
    /// <summary>
    /// Songs and the settings file get separate folders, so no song folder ever holds the
    /// Settings.xml that a test reads back.
    /// </summary>
    protected readonly string songs = Support.NewFolder();
    protected readonly string settingsPath = Path.Combine(Support.NewFolder(), "Settings.xml");
    protected SettingsManager manager;
    protected MainForm form;

    protected MainFormFixture()
    {
        Directory.CreateDirectory(Utilities.appDataPath);
        // Utilities keeps its state in statics shared by every test, so it is reset before each
        // form is built; nothing else isolates one test from another.
        Utilities.songData.Clear();
        Utilities.pdfSongData.Clear();
        Utilities.playList.Clear();
        Utilities.currentSong = 0;
        Utilities.currentPage = 0;
        // The form starts in night mode, so the first day/night toggle switches to day.
        Utilities.night = true;
        Utilities.settingsChanged = false;
        form = StartForm();
    }

    protected MainForm StartForm()
    {
        manager = new SettingsManager(settingsPath);
        manager.Load();
        var mainForm = new MainForm(manager);
        // Unhooked before Show, so Show never raises MainForm_Load and its licence check; the
        // calls that follow replay, in order, what that handler does before the check.
        mainForm.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), mainForm, "MainForm_Load");
        mainForm.Show();
        Support.Call(mainForm, "Get_AppVersion");
        Support.Call(mainForm, "Load_Dropdowns");
        Support.Call(mainForm, "Load_Settings");
        Utilities.win11 = Utilities.Check_Windows11();
        // Pending layout and paint messages are handled here, so the controls have their final
        // sizes before a test measures them.
        Application.DoEvents();
        return mainForm;
    }

    public void Dispose()
    {
        form.Dispose();
    }

    protected T Control<T>(string name) => Support.Get<T>(form, name);

    protected string Progress => Control<Label>("lblSongProgress").Text;

    protected string Status => Control<ToolStripStatusLabel>("lblStatus").Text;

    protected string Song(string name, int lines)
    {
        string path = Path.Combine(songs, name + ".txt");
        // Each line names its song and number, so a test can tell which line opens a page.
        File.WriteAllLines(path, Enumerable.Range(1, lines).Select(i => $"{name} line {i}"));
        return path;
    }

    protected string Pdf(string name, int pages)
    {
        string path = Path.Combine(songs, name + ".pdf");
        Support.WritePdf(path, pages);
        return path;
    }

    protected string Playlist(string name, params string[] paths)
    {
        string path = Path.Combine(songs, name);
        File.WriteAllLines(path, paths);
        return path;
    }

    // The Load button's job, its open dialog answered with the path.
    protected void Load(string path)
    {
        Support.AnswerFileDialog(path);
        Support.Call(form, "buttonLoad_Work");
        Application.DoEvents();
    }
}
