/*
 * A Windows Forms updater that, once shown, fetches two JSON manifests (version.json and
 * updater.json) from a deployment base URL. That URL and the API settings come from an embedded
 * App.config. It then waits until the target executable can be opened exclusively, installs listed
 * dependencies and downloads every listed file into the install folder with a progress bar.
 * Afterwards it writes the new file version into the current user's uninstall registry key,
 * optionally posts that version to a reporting API, and launches the updated executable. The
 * constructor parses the arguments, and InitializeAppInfo derives the app name, executable,
 * registry key and log file from the install path. Any failure in the Shown handler is logged and
 * shown, and the process then exits with code 1.
 */
using System.IO;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Updater;

public partial class UpdaterForm : Form
{
    /// <summary>
    /// First argument; in the shown code it is only written to the log.
    /// </summary>
    private string _mode = string.Empty;

    /// <summary>
    /// Second argument: the folder files are written into, whose last path segment also supplies
    /// the app name.
    /// </summary>
    private string _installPath = string.Empty;

    /// <summary>
    /// Optional third and fourth arguments; version reporting runs only when both are non-blank.
    /// </summary>
    private string _product = string.Empty;

    private string _serialNumber = string.Empty;

    /// <summary>
    /// Derived from the install path by InitializeAppInfo; they stay empty until that runs.
    /// </summary>
    private string _appName = string.Empty;
    private string _appExe = string.Empty;
    private string _uninstallKey = string.Empty;
    private string _logFileName = string.Empty;

    const bool OptionalUpdate = false;
    /// <summary>
    /// Values written into the uninstall registry key by UpdateAppsAndFeaturesVersion.
    /// </summary>
    const string UrlInfoAbout = "https://web.vendor.example";
    const string UrlUpdateInfo = "https://deploy.vendor.example";
    const string Publisher = "Sample Vendor Services Ltd.";
    const string HelpLink = "https://web.vendor.example";

    public UpdaterForm(string[] args)
    {

        // The exception is shown and then rethrown, so construction still fails after the user
        // sees it.
        try
        {
            InitializeComponent();
        }
        catch (Exception ex)
        {
            MessageBox.Show("InitializeComponent crash:\n\n" + ex);
            throw;
        }

        // Environment.Exit ends the process at once, so the argument reads below never run with
        // missing input.
        if (args == null)
        {
            MessageBox.Show("Args is null. Expected: [mode] [installPath] [downloadUrl]");
            Environment.Exit(1);
        }

        if (args.Length < 2)
        {
                MessageBox.Show(
                    "Insufficient arguments. Expected: [mode] [installPath] [product] [licenseKey]");
            Environment.Exit(1);
        }

        _mode = args[0];
        _installPath = args[1];
        // Missing optional arguments become empty strings, which later turns version reporting
        // off.
        _product = args.Length >= 3 ? args[2] : string.Empty;
        _serialNumber = args.Length >= 4 ? args[3] : string.Empty;

        // Must run before the first Log call: Log builds its file path from _logFileName, and with
        // an empty name the write targets the directory itself, fails and is silently dropped.
        InitializeAppInfo();
            Log("mode: " + _mode + "  installpath: " + _installPath);

            if (string.IsNullOrWhiteSpace(_product) ||
                string.IsNullOrWhiteSpace(_serialNumber))
            {
                Log(
                    "Version-history reporting parameters not supplied. " +
                    "Database reporting will be skipped.");
            }
    }

    private void InitializeAppInfo()
    {
        // For example "C:\Apps\MyApp" gives "MyApp"; a path ending in a separator gives an empty
        // name.
        _appName = Path.GetFileName(_installPath);
        Text = "Updating " + _appName + "...";

        _appExe = _appName + ".exe";

        // For app "MyApp" this is ...\Uninstall\MyApp_is1 under HKEY_CURRENT_USER, opened later by
        // UpdateAppsAndFeaturesVersion.
        _uninstallKey =
            @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" +
            _appName +
            "_is1";

        // For example "MyApp-Update.log", written under the local application data folder by Log.
        _logFileName = _appName + "-Update.log";
    }


    /// <summary>
    /// Sets a DWM window attribute
    /// </summary>
    [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
    public static extern int DwmSetWindowAttribute(
    IntPtr hwnd,
    int attr,
    ref int attrValue,
    int attrSize);

    /// <summary>
    /// Perform updates
    /// </summary>
    private async void UpdaterForm_Shown(object sender, EventArgs e)
    {
        // Everything in the update runs inside this try, so any exception from the steps below
        // lands in the single catch that reports and exits.
        try
        {
            // Windows 11 title bar colour
            int captionColor = 0xB48246; // Steel-blue title bar

                // The return value is ignored, so a failure here does not stop the update.
                DwmSetWindowAttribute(
                this.Handle,
                35, // DwmWindowAttribute.DWMWA_CAPTION_COLOR
                ref captionColor,
                System.Runtime.InteropServices.Marshal.SizeOf(captionColor));

            string installFolder = _installPath;

            if (string.IsNullOrWhiteSpace(_installPath))
            {
                        throw new Exception(
                        "Install path not supplied.");
            }

            Log("Using install path from args: " + installFolder);

            // Target executable, e.g. C:\Apps\MyApp\MyApp.exe; it is used for the lock wait, the
            // version read and the final launch.
            string exePath = Path.Combine(installFolder, _appExe);

            // version.json is fetched first; its BaseUrl is the prefix for every dependency and
            // file downloaded later.
            AppUpdateInfo versionInfo = await GetVersionInfo();

            Log("Installing update...");
            UpdateStatus("Installing update...");

            progressBar.Value = 0;
            labelPercent.Text = "0%";

            Log("Waiting for executable unlock...");
            // Polls every 500 ms until IsLocked reports the file can be opened exclusively or is
            // absent; there is no timeout, so this waits for as long as the running app holds the
            // file.
            while (IsLocked(exePath))
            {
                await Task.Delay(500);
            }



            Log("Executable unlocked, allowing the EXE copy/overwrite to proceed.");

            Log("Entering InstallUpdate()");
            // Fetches updater.json, installs dependencies and downloads all files; any failure
            // propagates to the catch below.
            await InstallUpdate(versionInfo);
            Log("Leaving InstallUpdate()");

            Log("Download complete.");

            // now read file vesion and write to registry
            string newVersion = FileVersionInfo.GetVersionInfo(exePath).FileVersion;
            Log("Installed version: " + newVersion);
                // A missing or unparsable FileVersion makes the Version parse inside this call
                // throw, which reaches the outer catch after the files are already in place.
                UpdateAppsAndFeaturesVersion(newVersion);

                UpdateStatus("Installed version: " + newVersion);

                // Same check as in the constructor: both product and serial must be present to
                // report.
                if (string.IsNullOrWhiteSpace(_product) ||
                    string.IsNullOrWhiteSpace(_serialNumber))
                {
                    Log(
                    "Version-history reporting skipped. " +
                    "Product name or license key was not supplied.");
                }
                    else
                {
                    // Reporting errors are only logged, so a failed API call still lets the
                    // updated application start.
                    try
                     {
                    await ReportInstalledVersion(
                    newVersion);
                }
                    catch (Exception ex)
                {
                    Log(
                        "Version-history reporting failed: " +
                        ex.Message);
                }
                }

                Log("Starting updated application...");

            // Launches the freshly installed executable before the updater closes itself.
            Process.Start(exePath);

            Log("Updated application started.");

            await Task.Delay(500);

            Close();
        }
        catch (Exception ex)
        {
            // The log gets the full exception with stack trace; the status label only shows its
            // message.
            Log("Update failed: " + ex);

            UpdateStatus(
                "Update failed with exception: " +
                ex.Message);

            labelPercent.Text = "Error";
            progressBar.Value = 0;

            // Leaves the error visible for three seconds before the process ends with exit code 1.
            await Task.Delay(3000);

            Environment.Exit(1);
        }
    }


    /// <summary>
    /// Reads ApiBaseUrl and MyApiKey from the embedded config and posts {product, version,
    /// serial_number} as JSON to "product-version" relative to the base address. A non-success
    /// status is turned into an HttpRequestException carrying the code and body, which the caller
    /// catches and logs.
    /// </summary>
    private async Task ReportInstalledVersion(
    string version)
{
    string apiBaseUrl =
        GetAppSetting("ApiBaseUrl");

    string apiKey =
        GetAppSetting("MyApiKey");

    // Missing configuration is not an error: it is logged and reporting is skipped.
    if (string.IsNullOrWhiteSpace(apiBaseUrl) ||
        string.IsNullOrWhiteSpace(apiKey))
    {
        Log(
            "Version-history reporting skipped. " +
            "API configuration is incomplete.");

        return;
    }

    using HttpClient client = new HttpClient();

    // The relative path "product-version" is resolved against this base by standard URI rules: a
    // base ending in "/api/" yields ".../api/product-version", while one ending in "/api" without
    // the slash replaces the last segment.
    client.BaseAddress =
        new Uri(apiBaseUrl);

    client.DefaultRequestHeaders.Add(
        "x-api-key",
        apiKey);

    // System.Text.Json uses the anonymous property names as written, so the JSON keys are product,
    // version and serial_number.
    var payload = new
    {
        product = _product,
        version = version,
        serial_number =
            _serialNumber
    };

    string json =
        JsonSerializer.Serialize(payload);

    using StringContent content =
        new StringContent(
            json,
            Encoding.UTF8,
            "application/json");

    Log(
        "Reporting installed version. " +
        $"Product: {_product}, " +
        $"Version: {version}");

    using HttpResponseMessage response =
        await client.PostAsync(
            "product-version",
            content);

    // The body is read before the status check so it can be included in the error message.
    string responseContent =
        await response.Content
            .ReadAsStringAsync();

    if (!response.IsSuccessStatusCode)
    {
        // The message carries the numeric status, e.g. 401, followed by the response body.
        throw new HttpRequestException(
            $"StripeAPI returned " +
            $"{(int)response.StatusCode}: " +
            responseContent);
    }

    Log(
        "Version-history reporting successful. " +
        responseContent);
}

/// <summary>
/// Strips "-Update" from the updater's own executable name, so "MyApp-Update.exe" requests
/// DeployBaseUrl/MyApp/updater.json. The JSON is matched to UpdaterInfo case-insensitively.
/// </summary>
private async Task<UpdaterInfo> GetUpdaterInfo()
    {
        string exePath = Application.ExecutablePath;

        string appBase =
            Path.GetFileNameWithoutExtension(exePath)
            .Replace("-Update", "");

        string updaterFile =
            $@"{GetAppSetting("DeployBaseUrl")}/{appBase}/updater.json";

        Log("Downloading " + updaterFile);

        using HttpClient client = new HttpClient();

        // GetStringAsync throws on a non-success status, which aborts the update.
        string json = await client.GetStringAsync(updaterFile);

        return JsonSerializer.Deserialize<UpdaterInfo>(
            json,
            new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            })!;
    }


    /// <summary>
    /// Same naming scheme as GetUpdaterInfo, but it fetches version.json, which supplies Project,
    /// Version and BaseUrl.
    /// </summary>
    private async Task<AppUpdateInfo> GetVersionInfo()
    {
        string exePath = Application.ExecutablePath;

        string appBase =
            Path.GetFileNameWithoutExtension(exePath)
            .Replace("-Update", "");

        string versionFile =
            $@"{GetAppSetting("DeployBaseUrl")}/{appBase}/version.json";

        Log("Downloading " + versionFile);

        using HttpClient client = new HttpClient();

        string json = await client.GetStringAsync(versionFile);

        // A JSON literal null would deserialize to null despite the "!" and fail at the first
        // member access in the caller.
        return JsonSerializer.Deserialize<AppUpdateInfo>(
            json,
            new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            })!;
    }


    /// <summary>
    /// Download supplied file
    /// </summary>
    private async Task DownloadFile(
    string url,
    string destination,
    IProgress<long>? progress)
    {
        Log("HTTP GET " + url);

        // Local test support:
        //
        // url:
        // file:///C:/updates/myrec/MyRecWin.exe
        //
        if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
        {
            string localPath = new Uri(url).LocalPath;

            Log("Copying local file " + localPath + " to " + destination);

            File.Copy(localPath, destination, true);

            Log("Local file copy complete.");

            return;
        }

        using HttpClient client = new HttpClient();

        // ResponseHeadersRead returns once the headers arrive, so the body is streamed in chunks
        // rather than buffered whole in memory.
        using var response = await client.GetAsync(
            url,
            HttpCompletionOption.ResponseHeadersRead);

        // Any non-2xx status throws before the destination file is created or truncated.
        response.EnsureSuccessStatusCode();

        // Content-Length may be absent and is only logged; overall progress uses the sizes
        // declared in updater.json instead.
        Log($"Content-Length = {response.Content.Headers.ContentLength}");

        using var stream = await response.Content.ReadAsStreamAsync();

        Log("Creating " + destination);

        // FileMode.Create truncates an existing file, so the old version is overwritten in place.
        using var file = new FileStream(
            destination,
            FileMode.Create,
            FileAccess.Write,
            FileShare.None);

        byte[] buffer = new byte[8192];

        long totalRead = 0;

        int read;

        while (
            (read = await stream.ReadAsync(
                buffer,
                0,
                buffer.Length)) > 0)
        {
            await file.WriteAsync(buffer, 0, read);

            totalRead += read;

            // Reports the running total for this file, not the size of each chunk; for example,
            // chunks of 8192 and 4000 bytes report 8192 and then 12192.
            progress?.Report(totalRead);
        }

        Log($"Downloaded {totalRead:N0} bytes.");
    }

    /// <summary>
    /// Update program status window
    /// </summary>
    private void UpdateStatus(string text)
    {
        try
        {
            // Touches a control, so it is meant to run on the UI thread; exceptions are logged and
            // rethrown.
            labelStatus.Text = text;
        }
        catch (Exception ex)
        {
            Log("UpdateStatus exception:");
            Log(ex.ToString());
            throw;
        }
    }

    /// <summary>
    /// Log progress
    /// </summary>
    public void Log(string message)
    {
        // Appends one timestamped line per call to the per-app log file. Every exception is
        // swallowed, so logging can never interrupt the update.
        try
        {
            string logDir =
                            Path.Combine(
                                Environment.GetFolderPath(
                                    Environment.SpecialFolder.LocalApplicationData),
                                "NORROVODeployV2");

            Directory.CreateDirectory(logDir);

            File.AppendAllText(
                Path.Combine(logDir, _logFileName),
                $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] | {message}{Environment.NewLine}");
        }
        catch
        {
            // Ignore logging failures silently for now
        }
    }


    /// <summary>
    /// Test if target file is locked (busy)
    /// </summary>
    private static bool IsLocked(string filePath)
    {
        try
        {
            // An exclusive read/write open succeeds only if no other process has the file open.
            using var stream = File.Open(
                filePath,
                FileMode.Open,
                FileAccess.ReadWrite,
                FileShare.None);

            return false;
        }
        catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException)
        {
            // A missing file or folder counts as unlocked, so a first-time install does not wait.
            return false;
        }
        catch
        {
            // Any other failure, whether a sharing violation or a permission error, counts as
            // locked.
            return true;
        }
    }

    /// <summary>
    /// Update the Installed Valuse in Add/Remove Programs (ApplicationMenu)
    /// </summary>
    public void UpdateAppsAndFeaturesVersion(string version)
    {
        using RegistryKey? key =
            Registry.CurrentUser.OpenSubKey(_uninstallKey, writable: true);

        // If the uninstall key does not exist for the current user, nothing is written.
        if (key == null)
            return;

        key.SetValue("DisplayVersion", version);
        key.SetValue("DisplayName", _appName + " version " + version);
        key.SetValue("Publisher", Publisher);
        key.SetValue("URLInfoAbout", UrlInfoAbout);
        key.SetValue("URLUpdateInfo", UrlUpdateInfo);
        key.SetValue("HelpLink", HelpLink);

        Version parsed = new Version(version);

        // Write only maximum allowed by Uninstall menu stuff
        key.SetValue("VersionMajor", parsed.Major, RegistryValueKind.DWord);
        key.SetValue("VersionMinor", parsed.Minor, RegistryValueKind.DWord);

        // Stored as a yyyyMMdd string, e.g. 20240105 for 5 January 2024.
        key.SetValue("InstallDate", DateTime.Now.ToString("yyyyMMdd"), RegistryValueKind.String);

    }

    /// <summary>
    /// Silently install framework of redists if required
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    private async Task InstallDependencies(
              AppUpdateInfo versionInfo,
              UpdaterInfo updaterInfo)

    {
        // Dependencies are installed one at a time; the first failure is rethrown and stops both
        // the remaining dependencies and the file update.
        if (updaterInfo.Dependencies == null ||
            updaterInfo.Dependencies.Count == 0)
        {
            Log("No dependencies to install.");
            return;
        }

        foreach (var dependency in updaterInfo.Dependencies)
        {
            if (string.IsNullOrWhiteSpace(dependency.File))
            {
                throw new InvalidOperationException(
                    "Dependency '" + dependency.Name +
                    "' has no installer file.");
            }

            // Only the file-name part names the temp copy, while the full relative path builds the
            // URL: "redist/setup.exe" becomes temp "setup.exe" and URL BaseUrl/redist/setup.exe.
            string fileName =
                Path.GetFileName(dependency.File);

            string tempPath =
                Path.Combine(
                    Path.GetTempPath(),
                    fileName);

            string sourceUrl =
                versionInfo.BaseUrl +
                "/" +
                dependency.File;

            Log("");
            Log("Installing dependency: " + dependency.Name);
            Log("Source    : " + sourceUrl);
            Log("Temporary : " + tempPath);
            Log("Arguments : " + dependency.Arguments);

            try
            {
                UpdateStatus(
                    "Installing " +
                    dependency.Name +
                    "...");

                // A stale temp file of the same name is removed first so the download starts
                // clean.
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }

                await DownloadFile(
                    sourceUrl,
                    tempPath,
                    null);

                Log("Dependency downloaded: " + tempPath);

                using (Process process = new Process())
                {
                    // UseShellExecute is false so that CreateNoWindow takes effect and the
                    // installer runs without a console window.
                    process.StartInfo =
                        new ProcessStartInfo
                        {
                            FileName = tempPath,
                            Arguments =
                                dependency.Arguments ?? "",
                            UseShellExecute = false,
                            CreateNoWindow = true,
                            WindowStyle =
                                ProcessWindowStyle.Hidden
                        };

                    Log("Starting dependency installer: " +
                        fileName);

                    process.Start();

                    // WaitForExit blocks, so it runs on a thread-pool thread to keep the form
                    // responsive.
                    await Task.Run(process.WaitForExit);

                    Log(
                        $"Dependency installer exit code: " +
                        $"{process.ExitCode}");

                    // Any non-zero exit code is treated as failure.
                    if (process.ExitCode != 0)
                    {
                        throw new InvalidOperationException(
                            $"Dependency installer '{dependency.Name}' " +
                            $"failed with exit code {process.ExitCode}.");
                    }

                    Log("Dependency installed successfully: " +
                        dependency.Name);
                }
            }
            catch (Exception ex)
            {
                Log("FAILED installing dependency: " +
                    dependency.Name);

                Log(ex.ToString());

                throw;
            }
            finally
            {
                // Cleanup errors are only logged so they do not replace the exception already
                // propagating from the try.
                try
                {
                    if (File.Exists(tempPath))
                    {
                        File.Delete(tempPath);

                        Log("Deleted temporary dependency installer: " +
                            tempPath);
                    }
                }
                catch (Exception ex)
                {
                    Log("Could not delete temporary dependency installer: " +
                        ex.Message);
                }
            }
        }
    }

    /// <summary>
    /// Perform actual update
    /// </summary>
    private async Task InstallUpdate(AppUpdateInfo versionInfo)
    {
        // updater.json must list at least one file; otherwise nothing is installed or downloaded.
        UpdaterInfo updaterInfo =
       await GetUpdaterInfo();

        if (updaterInfo.Files == null ||
            updaterInfo.Files.Count == 0)
        {
            throw new InvalidOperationException(
                "updater.json contains no files.");
        }


        // Dependencies are installed before any application file is overwritten.
        await InstallDependencies(
    versionInfo,
    updaterInfo);

        // The total comes from the declared sizes in updater.json, not from the server, and drives
        // every percentage shown.
        long totalBytes = 0;

        foreach (var f in updaterInfo.Files)
            totalBytes += f.Size;

        long downloadedBytes = 0;

        Log("Project: " +
            versionInfo.Project);

        Log("Version: " +
            versionInfo.Version);

        Log("BaseUrl: " +
            versionInfo.BaseUrl);

        Log(
            $"Number of files to update: " +
            $"{updaterInfo.Files.Count}");

        int fileNumber = 0;

        foreach (var file in updaterInfo.Files)
        {
            fileNumber++;

            UpdateStatus("Downloading update...");

            Log(
                $"Starting download of {file.Name} " +
                $"({fileNumber} of {updaterInfo.Files.Count})");

            string sourceUrl =
                versionInfo.BaseUrl +
                "/" +
                file.Name;

            // Names may include subfolders: "bin/x.dll" becomes installPath\bin\x.dll, and the
            // folder is created first.
            string destination =
                Path.Combine(_installPath, file.Name);

            string? destinationFolder =
                Path.GetDirectoryName(destination);

            if (!string.IsNullOrEmpty(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }

            Log("File       : " + file.Name);
            Log("Source     : " + sourceUrl);
            Log("Destination: " + destination);

            try
            {
                // A per-iteration copy is taken because Progress callbacks are posted to the UI
                // thread and may run after downloadedBytes has already been increased for this
                // file.
                long completedBytes = downloadedBytes;

                var progress = new Progress<long>(
                    (currentFileBytes) =>
                    {
                        // Example: total 1000 bytes, 400 completed before this file, and 300 read
                        // of the current file gives 700, which is 70%.
                        long overallBytes =
                            completedBytes + currentFileBytes;

                        int percent =
                            totalBytes > 0
                                ? (int)Math.Round(
                                    overallBytes * 100.0 /
                                    totalBytes)
                                : 100;

                        // Clamped to 0–100 because real byte counts can exceed the declared sizes,
                        // which would otherwise push the value past the progress bar's maximum.
                        percent = Math.Min(Math.Max(
                            percent,
                            0),
                            100);

                        try
                        {
                            progressBar.Value =
                                percent;

                            labelPercent.Text =
                                $"{percent}%";
                        }
                        catch (Exception ex)
                        {
                            Log("Progress update exception:");
                            Log(ex.ToString());
                            throw;
                        }
                    });

                await DownloadFile(
                    sourceUrl,
                    destination,
                    progress);

                // Advances by the declared size, not the bytes actually read, so the bar lands
                // exactly on each file's share.
                downloadedBytes +=
                    file.Size;

                int overall =
                    totalBytes > 0
                        ? (int)Math.Round(
                            downloadedBytes * 100.0 /
                            totalBytes)
                        : 100;

                overall = Math.Min(Math.Max(
                    overall,
                    0),
                    100);

                progressBar.Value =
                    overall;

                labelPercent.Text =
                    $"{overall}%";
            }
            catch (Exception ex)
            {
                Log("FAILED downloading: " + file.Name);
                Log("URL: " + sourceUrl);
                Log(ex.ToString());
                throw;
            }

            // Reads the version resource only for the log; files without one log an empty version.
            FileVersionInfo versionInfoFile =
                FileVersionInfo.GetVersionInfo(destination);

            Log(
                "Downloaded file version: " +
                versionInfoFile.FileVersion);

            Log("Downloaded " + file.Name);
        }

        // Forced to 100% regardless of any rounding or size mismatch above.
        progressBar.Value = 100;
        labelPercent.Text = "100%";

        UpdateStatus("Update is complete. Launching application...");
        // Pumps pending window messages so the final status text repaints before the short delay
        // and return.
        Application.DoEvents();
        await Task.Delay(250);
    }

    /// <summary>
    /// Each call reloads the embedded App.config resource and returns the value attribute of the
    /// first appSettings/add element whose key matches exactly (case-sensitive). A missing key
    /// yields an empty string, but a missing resource throws.
    /// </summary>
    private string GetAppSetting(string key)
    {
        string resourceName = "NORROVOUpdater.App.config";

        using Stream stream =
            System.Reflection.Assembly
                .GetExecutingAssembly()
                .GetManifestResourceStream(resourceName)
            ?? throw new InvalidOperationException(
                "Embedded configuration resource not found: " +
                resourceName);

        XElement? root =
            XDocument.Load(stream).Root;

        var value =
            root?
                .Element("appSettings")?
                .Elements("add")
                .FirstOrDefault(x =>
                    (string?)x.Attribute("key") == key)?
                .Attribute("value")?.Value;

        return value ?? string.Empty;
    }
}
