/*
 * Starts the application. It ensures the app data folder exists, sets up logging there and loads
 * Settings.xml from the same folder. It then applies the settings' debug level to logging,
 * registers the Syncfusion license from an embedded resource, and hands a MainForm built with the
 * settings to an ApplicationController to run. Any exception along the way ends startup with an
 * error dialog.
 */
using log4net;
using Syncfusion.Licensing;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SongViewer
{
    internal static class Program
    {
        private static readonly ILog LogThis = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                // The folder must exist before the log path and the Settings.xml path point into
                // it.
                if (!System.IO.Directory.Exists(Utilities.appDataPath))
                {
                    System.IO.Directory.CreateDirectory(Utilities.appDataPath);
                }

                Utilities.Load_Debug_Date();
                Utilities.logFilePath = Utilities.appDataPath + "\\";
                Utilities.InitializeLogging();
                LogThis.Info("");
                LogThis.Info("********************************* Application Start *********************************");
                LogThis.Info("");

                var settingsPath = System.IO.Path.Combine(Utilities.appDataPath, "Settings.xml");
                var settingsManager = new SettingsManager(settingsPath);
                settingsManager.Load();

                // The configured level takes effect only here, after the start banner above has
                // been logged.
                Utilities.SetLoggingLevel(settingsManager.Settings.DebugLevel);

                RegisterSyncfusionLicense();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                MainForm mainForm = new(settingsManager);
                var appContext = new ApplicationController(mainForm);
                // GetCommandLineArgs includes the executable path as its first element, unlike
                // Main's args parameter.
                appContext.Run(Environment.GetCommandLineArgs());
            }
            catch (Exception ex)
            {
                // This also catches the missing-license exception from RegisterSyncfusionLicense,
                // so only its message reaches the user.
                MessageBox.Show(
                    "Fatal startup error:\n\n" + ex.Message,
                    "SongViewer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private static void RegisterSyncfusionLicense()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            const string resourceName = "SongViewer.syncfusion_license.txt";

            // Writes every embedded resource name to the log, which shows the real names when the
            // lookup below fails.
            foreach (var name in assembly.GetManifestResourceNames())
            {
                LogThis.Info("Embedded resource: " + name);
            }

            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("Syncfusion license resource was not found.");
                }

                using (var reader = new StreamReader(stream))
                {
                    // Trim drops surrounding whitespace, such as a trailing newline in the text
                    // file, before registration.
                    string licenseKey = reader.ReadToEnd().Trim();
                    // Only the key length is logged, not the key.
                    LogThis.Info($"Syncfusion license resource found. Key length: {licenseKey.Length}");
                    SyncfusionLicenseProvider.RegisterLicense(licenseKey);
                    LogThis.Info("Syncfusion license registration completed.");
                }
            }
        }
    }
}
