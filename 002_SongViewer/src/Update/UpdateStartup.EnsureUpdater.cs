/*
 * Fetches the file at url with a short-lived HttpClient and writes it under Utilities.appDataPath
 * with the given name, replacing any earlier copy.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace SongViewer
{
    internal static partial class UpdateStartup
    {
        // Downloads the updater into the app-data folder; false when it could not be had.
        private static async Task<bool> EnsureUpdater(string url, string fileName)
        {
            string updaterPath = Path.Combine(Utilities.appDataPath, fileName);
            try
            {
                using var client = new HttpClient();
                // The whole body is read before anything is written, so a failed download leaves
                // an earlier copy intact.
                File.WriteAllBytes(updaterPath, await client.GetByteArrayAsync(url));
                LogThis.Debug($"Updater downloaded: {url} to {updaterPath}");
                return true;
            }
            catch (Exception ex)
            {
                LogThis.Warn($"Error downloading updater {url}: {ex.Message}");
                return false;
            }
        }
    }
}
