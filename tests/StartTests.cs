/// <summary>
/// Runs the built programs as Mono processes with a new data folder each and checks their logs,
/// exit codes and files, and calls static parts of the program directly: Cryptography's save and
/// load of user data and files, the Windows theme test on the registry, and SettingsManager sharing
/// its settings object with Utilities.Settings.
/// </summary>
public class StartTests
{
    [Fact]
    public void SongViewer_starts_with_its_settings_log_and_embedded_resources_then_checks_for_updates()
    {
        string home = Support.NewFolder();
        // The data folder becomes XDG_DATA_HOME, whose SongViewer folder holds one log a day named
        // yyyy-MM-dd.
        string log = Path.Combine(home, "SongViewer", DateTime.Today.ToString("yyyy-MM-dd") + ".log");
        using (Process app = Support.Start(Support.SongViewerExe, "", home))
        {
            // Polls for up to 60 seconds for the update check line; the process is killed before
            // the assert, so a failed wait does not leave it running.
            bool checkedUpdates = Support.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("Version URL: http://127.0.0.1:5080/deploy/SongViewer/version.json"), 60);
            app.Kill();
            Assert.True(checkedUpdates);
        }
        string text = File.ReadAllText(log);
        Assert.Contains("Application Start", text);
        Assert.Contains("Embedded resource: SongViewer.App.config", text);
        Assert.Contains("Syncfusion license resource found", text);
        Assert.True(File.Exists(Path.Combine(home, "SongViewer", "Settings.xml")));
    }

    [Fact]
    public void Updater_with_one_argument_refuses_and_exits_with_1()
    {
        string home = Support.NewFolder();
        using Process updater = Support.Start(Support.UpdaterExe, "SELFUPDATE", home);
        // Each round sends Enter and then waits up to a second for the process to end, for at most
        // 30 seconds in all.
        Assert.True(Support.WaitFor(() => { Support.PressEnter(); return updater.WaitForExit(1000); }, 30));
        Assert.Equal(1, updater.ExitCode);
        // Refusing leaves no deploy folder in the data folder.
        Assert.False(Directory.Exists(Path.Combine(home, "NORROVODeployV2")));
    }

    [Fact]
    public void Cryptography_reads_back_what_it_saved_and_never_writes_plain_text()
    {
        // With the files deleted, both getters return null.
        Cryptography.Delete_Licensing_Files();
        Assert.Null(Cryptography.Get_UserData());
        Assert.Null(Cryptography.Get_LicenseData());

        Cryptography.Save_UserData("ann@example.com", "ann", "Ann Smith");
        Assert.Equal(new[] { "ann@example.com", "ann", "Ann Smith" }, Cryptography.Get_UserData());
        // Every saved .bin file must hold the data in a form where the plain e-mail text does not
        // occur.
        foreach (string file in Directory.GetFiles(Utilities.licenseDataPath, "*.bin"))
        {
            Assert.DoesNotContain("ann@example.com", File.ReadAllText(file));
        }

        string folder = Support.NewFolder();
        File.WriteAllText(Path.Combine(folder, "queue.json"), "queued mail");
        // The file round trip gives back the exact text while the encrypted file does not contain
        // it.
        Cryptography.Encrypt_File(Path.Combine(folder, "queue.json"), Path.Combine(folder, "queue.bin"));
        Cryptography.Decrypt_File(Path.Combine(folder, "queue.bin"), Path.Combine(folder, "back.json"));
        Assert.DoesNotContain("queued mail", File.ReadAllText(Path.Combine(folder, "queue.bin")));
        Assert.Equal("queued mail", File.ReadAllText(Path.Combine(folder, "back.json")));
        Cryptography.Delete_Licensing_Files();
    }

    [Fact]
    public void Windows_light_mode_is_what_the_apps_theme_says()
    {
        const string personalize = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
        // Writes the current user's value: 1 reads as light mode and 0 as not; the value is
        // deleted afterwards.
        Microsoft.Win32.Registry.SetValue(personalize, "AppsUseLightTheme", 1);
        Assert.True(Utilities.IsWindowsLightMode());
        Microsoft.Win32.Registry.SetValue(personalize, "AppsUseLightTheme", 0);
        Assert.False(Utilities.IsWindowsLightMode());
        Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize", true).DeleteValue("AppsUseLightTheme");
    }

    [Fact]
    public void A_setting_changed_through_Utilities_is_what_the_manager_saves_and_loads()
    {
        string path = Path.Combine(Support.NewFolder(), "Settings.xml");
        var manager = new SettingsManager(path);
        // Loading from a path with no file writes the file with default settings, whose filter is
        // "Tab File".
        manager.Load();
        Assert.True(File.Exists(path));
        Assert.Equal("Tab File", manager.Settings.FileFilter);

        // A change made through Utilities.Settings is written by manager.Save, so the manager and
        // Utilities hold the same settings object.
        Utilities.Settings.PdfFolder = "/music/sheets";
        manager.Save();
        // A fresh object, so the value checked below can only come from the file.
        Utilities.Settings = new AppSettings();

        var again = new SettingsManager(path);
        again.Load();
        Assert.Equal("/music/sheets", again.Settings.PdfFolder);
        // Load also makes the loaded object Utilities.Settings.
        Assert.Same(Utilities.Settings, again.Settings);
    }
}
