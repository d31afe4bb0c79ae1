/*
 * Each test gets new deploy, home and install folders; the constructor fills the deploy folder
 * that StandInServer serves with a compiled MyApp, a copy of it as the dependency installer, a
 * notes file and version.json. The updater tests then write updater.json listing the files and the
 * dependency, run the updater process with the SELFUPDATE arguments, and check the install folder,
 * the update log and the version reports the server recorded. SongViewer's own update check runs
 * both as a process and in this process, by calling UpdateStartup.CheckAndHandleUpdates through
 * reflection.
 */
using System.Text.Json;

// The Updater runs as a process, SongViewer's update check through its own code, both against the stand-in server.
public class UpdateTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with empty folders.
    /// </summary>
    private readonly string deploy = Support.NewFolder();
    private readonly string home = Support.NewFolder();
    private readonly string install;

    public UpdateTests()
    {
        Directory.CreateDirectory(Path.Combine(deploy, "NORROVOUpdater"));
        Directory.CreateDirectory(Path.Combine(deploy, "MyApp", "deps"));
        Support.WriteTinyExe(Path.Combine(deploy, "MyApp", "MyApp.exe"));
        // The same small program stands in for the installer, so its first argument becomes its
        // exit code.
        File.Copy(Path.Combine(deploy, "MyApp", "MyApp.exe"), Path.Combine(deploy, "MyApp", "deps", "setup.exe"));
        File.WriteAllText(Path.Combine(deploy, "MyApp", "notes.txt"), "new notes");
        File.WriteAllText(Path.Combine(deploy, "NORROVOUpdater", "version.json"),
            "{\"Project\":\"MyApp\",\"Version\":\"2.1.0.0\",\"BaseUrl\":\"http://127.0.0.1:5080/deploy/MyApp\"}");
        install = Path.Combine(Support.NewFolder(), "MyApp");
        Directory.CreateDirectory(install);
        // The installed exe is only text, so an update must replace it.
        File.WriteAllText(Path.Combine(install, "MyApp.exe"), "old");
    }

    private void WriteUpdaterJson(string extraFile, string dependencyExitCode)
    {
        // MyApp.exe is listed with its real length, and the extra file with 9, the length of "new
        // notes"; the dependency argument is the installer's exit code, so "0" succeeds and any
        // other number fails.
        File.WriteAllText(Path.Combine(deploy, "NORROVOUpdater", "updater.json"),
            "{\"Files\":[{\"Name\":\"MyApp.exe\",\"Size\":" + new FileInfo(Path.Combine(deploy, "MyApp", "MyApp.exe")).Length + "}," +
            "{\"Name\":\"" + extraFile + "\",\"Size\":9}]," +
            "\"Dependencies\":[{\"Name\":\"Runtime\",\"File\":\"deps/setup.exe\",\"Arguments\":\"" + dependencyExitCode + "\"}]}");
    }

    private int RunUpdater()
    {
        using Process updater = Support.Start(Support.UpdaterExe, $"SELFUPDATE \"{install}\" MyApp KEY12-34567", home);
        // WaitForExit returns false after 60 seconds, and ExitCode could not be read from a
        // running process.
        Assert.True(updater.WaitForExit(60000));
        return updater.ExitCode;
    }

    private string UpdaterLog => File.ReadAllText(Path.Combine(home, "NORROVODeployV2", "MyApp-Update.log"));

    [Fact]
    public void Updater_installs_dependency_and_files_reports_the_version_and_starts_the_program()
    {
        WriteUpdaterJson("notes.txt", "0");
        using var server = new StandInServer(deploy);
        server.Start();

        Assert.Equal(0, RunUpdater());

        // The installed exe must be byte for byte the deployed one.
        Assert.Equal(File.ReadAllBytes(Path.Combine(deploy, "MyApp", "MyApp.exe")), File.ReadAllBytes(Path.Combine(install, "MyApp.exe")));
        Assert.Equal("new notes", File.ReadAllText(Path.Combine(install, "notes.txt")));
        Assert.Contains("Dependency installed successfully: Runtime", UpdaterLog);
        // Exactly one report, carrying the product, the new program's file version and the serial
        // number.
        JsonElement report = JsonSerializer.Deserialize<JsonElement>(Assert.Single(server.VersionReports));
        Assert.Equal("MyApp", report.GetProperty("product").GetString());
        Assert.Equal("2.1.0.0", report.GetProperty("version").GetString());
        Assert.Equal("KEY12-34567", report.GetProperty("serial_number").GetString());
        // Started with no arguments, the installed program writes started.txt.
        Assert.True(Support.WaitFor(() => File.Exists(Path.Combine(install, "started.txt")), 30));

        // With the program gone from its folder, the update installs it afresh.
        File.Delete(Path.Combine(install, "MyApp.exe"));
        Assert.Equal(0, RunUpdater());
        Assert.True(File.Exists(Path.Combine(install, "MyApp.exe")));
    }

    [Fact]
    public void Updater_fails_on_a_file_the_server_lacks_and_on_a_failing_dependency()
    {
        using var server = new StandInServer(deploy);
        server.Start();

        WriteUpdaterJson("missing.dat", "0");
        // A listed file the server does not have fails the update before the program is started.
        Assert.Equal(1, RunUpdater());
        Assert.Contains("FAILED downloading: missing.dat", UpdaterLog);
        Assert.False(File.Exists(Path.Combine(install, "started.txt")));

        WriteUpdaterJson("notes.txt", "3");
        // A failing dependency stops the update before notes.txt is installed, and neither failing
        // run sends a report.
        Assert.Equal(1, RunUpdater());
        Assert.Contains("Dependency installer 'Runtime' failed with exit code 3.", UpdaterLog);
        Assert.False(File.Exists(Path.Combine(install, "notes.txt")));
        Assert.Empty(server.VersionReports);
    }

    [Fact]
    public void Updater_report_with_a_wrong_api_key_is_refused_and_the_update_still_completes()
    {
        WriteUpdaterJson("notes.txt", "0");
        // The server expects another API key, so the report is refused with 401 while the update
        // itself exits 0.
        using var server = new StandInServer(deploy, apiKey: "another-key");
        server.Start();

        Assert.Equal(0, RunUpdater());
        Assert.Contains("Version-history reporting failed: StripeAPI returned 401", UpdaterLog);
        Assert.Empty(server.VersionReports);
    }

    [Fact]
    public void SongViewer_downloads_and_starts_the_updater_when_a_newer_version_is_deployed_then_closes()
    {
        Directory.CreateDirectory(Path.Combine(deploy, "SongViewer"));
        File.WriteAllText(Path.Combine(deploy, "SongViewer", "version.json"),
            "{\"Project\":\"SongViewer\",\"Version\":\"9.0.0.0\",\"BaseUrl\":\"http://127.0.0.1:5080/deploy/SongViewer\"}");
        // The update program is the small one, which records its arguments when given SELFUPDATE.
        Support.WriteTinyExe(Path.Combine(deploy, "SongViewer", "SongViewer-Update.exe"));
        using var server = new StandInServer(deploy);
        server.Start();

        using Process app = Support.Start(Support.SongViewerExe, "", home);
        // SongViewer must exit on its own after starting the update program.
        Assert.True(app.WaitForExit(60000));

        string appData = Path.Combine(home, "SongViewer");
        Assert.True(Support.WaitFor(() => File.Exists(Path.Combine(appData, "updater-args.txt")), 30));
        // Arguments joined by "|": SELFUPDATE, the app data folder, the project name and an empty
        // last argument.
        Assert.Equal($"SELFUPDATE|{appData}|SongViewer|", File.ReadAllText(Path.Combine(appData, "updater-args.txt")));
    }

    [Fact]
    public void Update_check_goes_on_when_the_version_is_not_newer_or_version_json_is_not_valid()
    {
        // In this process the running exe is the test runner: its name is the project the check asks for.
        string project = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
        Directory.CreateDirectory(Path.Combine(deploy, project));
        Support.WriteTinyExe(Path.Combine(deploy, project, "Runner-Update.exe"));
        using var server = new StandInServer(deploy);
        server.Start();
        Type updateStartup = typeof(MainForm).Assembly.GetType("SongViewer.UpdateStartup");
        // The check's awaits go on on this thread, as on the program's UI thread.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

        File.WriteAllText(Path.Combine(deploy, project, "version.json"),
            "{\"Project\":\"Runner\",\"Version\":\"0.0.0.1\",\"BaseUrl\":\"http://127.0.0.1:5080/deploy/" + project + "\"}");
        // An older version returns false, so the program goes on.
        Assert.False(Support.Await((Task<bool>)Support.Call(updateStartup, "CheckAndHandleUpdates")));

        File.WriteAllText(Path.Combine(deploy, project, "version.json"), "{\"Project\":\"Runner\",\"Version\":");
        // A cut-off version.json returns false too, and nothing is thrown.
        Assert.False(Support.Await((Task<bool>)Support.Call(updateStartup, "CheckAndHandleUpdates")));

        // Neither check downloaded the update program into the app data folder.
        Assert.False(File.Exists(Path.Combine(Utilities.appDataPath, "Runner-Update.exe")));

        // A newer version whose downloaded updater cannot be started: the program goes on.
        File.WriteAllText(Path.Combine(deploy, project, "version.json"),
            "{\"Project\":\"Runner\",\"Version\":\"99.0.0.0\",\"BaseUrl\":\"http://127.0.0.1:5080/deploy/" + project + "\"}");
        File.WriteAllText(Path.Combine(deploy, project, "Runner-Update.exe"), "not a program");
        // The app data folder must exist for the download to be written there; the downloaded file
        // cannot run, and the check still returns false.
        Directory.CreateDirectory(Utilities.appDataPath);
        Assert.False(Support.Await((Task<bool>)Support.Call(updateStartup, "CheckAndHandleUpdates")));
    }
}
