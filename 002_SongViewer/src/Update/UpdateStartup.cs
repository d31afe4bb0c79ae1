/*
 * Checks a remote version.json at startup and, when it lists a newer release, fetches an updater
 * executable and launches it with a SELFUPDATE command line. CheckAndHandleUpdates builds the
 * version URL from the executable's name, compares file versions and shows a status form while
 * EnsureUpdater is awaited. It then hands off to StartUpdate. It returns true only when the
 * updater process was started, and failures at the fetch, parse, download and launch steps are
 * logged and return false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace SongViewer
{
    internal static partial class UpdateStartup
    {
        private static readonly log4net.ILog LogThis =
          log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        public static async Task<bool> CheckAndHandleUpdates()
        {
            var appPath = System.Windows.Forms.Application.ExecutablePath;
            var projectName = Path.GetFileNameWithoutExtension(appPath);
            // For an executable named SongViewer.exe this yields
            // DeployBaseUrl/SongViewer/version.json.
            var URL = $"{Utilities.Get_EmailSetting("DeployBaseUrl")}/{projectName}/version.json";
            LogThis.Debug($"Version URL: {URL}");

            string currentVersion = FileVersionInfo.GetVersionInfo(appPath).FileVersion;
            if (string.IsNullOrWhiteSpace(currentVersion) || currentVersion == "1.0.0.0")
            {
                currentVersion = "0.0.0.0";
            }

            using var client = new HttpClient();
            // Bounds the startup delay when the deploy server is unreachable; the timeout surfaces
            // as an exception caught below.
            client.Timeout = TimeSpan.FromSeconds(10);

            string json;
            try
            {
                json = await client.GetStringAsync(URL);
            }
            catch (Exception ex)
            {
                LogThis.Warn($"Error getting version.json {ex.Message}");
                return false;
            }

            AppUpdateInfo? update;
            try
            {
                // Case-insensitive matching lets keys such as "project" or "Project" both bind.
                update = JsonSerializer.Deserialize<AppUpdateInfo>(json, new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });
            }
            catch (Exception ex)
            {
                LogThis.Warn($"Failed to parse version.json: {ex.Message}");
                return false;
            }

            // All three fields are needed to build the updater name and download URL.
            if (update == null ||
                string.IsNullOrWhiteSpace(update.Project) ||
                string.IsNullOrWhiteSpace(update.Version) ||
                string.IsNullOrWhiteSpace(update.BaseUrl))
            {
                LogThis.Warn("Update check failed: invalid version.json.");
                return false;
            }

            var current = new Version(currentVersion);
            var latest = new Version(update.Version);
            LogThis.Debug($"Current Version: {current}");
            LogThis.Debug($"Latest Version: {latest}");

            if (latest <= current)
            {
                LogThis.Debug("Application is up to date.");
                return false;
            }

            // Project "SongViewer" gives SongViewer-Update.exe, downloaded from
            // BaseUrl/SongViewer-Update.exe.
            string updaterName = $"{update.Project}-Update.exe";
            string updaterUrl = $"{update.BaseUrl}/{updaterName}";

            using (var form = new StartupUpdaterForm())
            {
                form.Show();
                // Pumps pending messages so the form paints before the awaited download begins.
                System.Windows.Forms.Application.DoEvents();

                form.SetStatus("Downloading installer...Please wait.");

                bool success = await EnsureUpdater(updaterUrl, updaterName);
                if (!success)
                {
                    LogThis.Warn("Updater could not be downloaded.");
                    return false;
                }

                form.SetStatus("Launching installer...");
                // Keeps the launch status visible briefly before the updater starts.
                await Task.Delay(500);

                var licenseInfo = Cryptography.Get_LicenseData();
                // The key is taken from the first entry only when at least three entries exist;
                // otherwise it is empty and the update still goes ahead.
                string licenseKey = (licenseInfo != null && licenseInfo.Count >= 3)
                    ? licenseInfo[0]
                    : string.Empty;

                if (string.IsNullOrWhiteSpace(licenseKey))
                {
                    LogThis.Warn("Unable to retrieve license key. Version reporting will be unavailable.");
                }

                if (!StartUpdate(updaterName, update.Project, licenseKey))
                {
                    return false;
                }
            }

            // Reached after the form is disposed, signalling to the caller that the updater is now
            // running.
            return true;
        }

        /// <summary>
        /// Expects the updater in Utilities.appDataPath, where it must already sit under the same
        /// name used for the download.
        /// </summary>
        private static bool StartUpdate(string updaterName, string product, string licenseKey)
        {
            try
            {
                string updaterPath = Path.Combine(Utilities.appDataPath, updaterName);

                if (!File.Exists(updaterPath))
                {
                    LogThis.Warn($"Updater not found: {updaterPath}");
                    return false;
                }

                // Each argument is wrapped in double quotes with embedded quotes removed, giving
                // e.g. SELFUPDATE "path" "SongViewer" "", even when no license key was found.
                var ps = new ProcessStartInfo
                {
                    FileName = updaterPath,
                    UseShellExecute = true,
                    WorkingDirectory = Path.GetDirectoryName(updaterPath),
                    Arguments = $"SELFUPDATE \"{Utilities.appDataPath}\" \"{StripQuotes(product)}\" \"{StripQuotes(licenseKey)}\""
                };

                LogThis.Debug($"Starting updater for {product}. " +
                          $"License key supplied: {!string.IsNullOrWhiteSpace(licenseKey)}");

                Process.Start(ps);
                return true;
            }
            catch (Exception ex)
            {
                LogThis.Warn("Update failed to start:\n" + ex.Message);
                return false;
            }
        }

        private static string StripQuotes(string value)
        {
            // Null becomes an empty string, so the argument is still emitted as "".
            return value?.Replace("\"", string.Empty) ?? string.Empty;
        }
    }
}
