/*
 * Holds the program-wide static state shared with MainForm: settings, the playlist and both song
 * lists, the page and song position, license fields and folder paths. It also provides the helpers
 * around that state: log4net set-up, log viewing and trimming, reading song text from .docx, .pdf
 * and .txt files, and version and OS checks. Mail is sent with SMTP settings read from the
 * embedded App.config, and while offline it is kept in an encrypted queue that Send_Queued_Mail
 * later drains. A debug date override feeds Get_Today and the license day counts, and
 * IsSystemDateManipulated reads clock-change events from the Windows System log.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Docnet.Core;
using Docnet.Core.Models;
using Syncfusion.Pdf.Parsing;

using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository;
using log4net.Repository.Hierarchy;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

using Array = System.Array;
using Level = log4net.Core.Level;
using System.Xml.Linq;
using System.IO.Compression;
using System.Text.Json;
using System.Management;
using System.Net.Mail;
using System.Linq;
using System.IO;

using OpenXmlPackaging = DocumentFormat.OpenXml.Packaging;
using OpenXmlWordprocessing = DocumentFormat.OpenXml.Wordprocessing;

namespace SongViewer
{
    public class Utilities
    {
        private static readonly HttpClient client = new HttpClient();
        /// <summary>
        /// Shared settings object; MainForm reads and writes its filter, zoom, font and folder
        /// values and sets settingsChanged so they are saved on close.
        /// </summary>
        public static AppSettings Settings = new AppSettings();

        private static readonly log4net.ILog LogThis = log4net.LogManager.GetLogger
    (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Per-user application folder that holds the logs, the mail queue and, outside debug mode,
        /// the license data.
        /// </summary>
        public static string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SongViewer");
        public static string logFolder = appDataPath;
        public static string logFilePath = "";
        public static string logExtension = "*.log";
        public static String elfKeyPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Programs\ElfKey\ElfKey.exe");

        public static bool night = true;
        public static string playListName = "";

        /// <summary>
        /// Text songs in playlist order, indexed by currentSong while text mode is active.
        /// </summary>
        public static List<SongDataClass> songData = new List<SongDataClass>();
        public static List<PlaylistClass> playList = new List<PlaylistClass>();
        /// <summary>
        /// PDF songs in playlist order; each keeps its own cache of rendered pages.
        /// </summary>
        public static List<PdfSongDataClass> pdfSongData = new List<PdfSongDataClass>();

        private MainForm mainForm;
        /// <summary>
        /// Position of the chosen filter: 0 tab file, 1 tabs playlist, 2 sheet music, 3 sheet music
        /// playlist. MainForm adds 1 for the 1-based dialog FilterIndex.
        /// </summary>
        public static int filterIndex = 1;
        public static int totalLines;
        /// <summary>
        /// Written by MainForm.Calc_linesPerPage and used to split text songs into pages.
        /// </summary>
        public static int linesPerPage;
        public static int maxLineLength;
        public static bool tooLong;
        public static bool win11 = true;
        public static bool debugMode = false;
        public static Rectangle resolution;
        public static Point comboBoxLocation;
        /// <summary>
        /// Index of the left-hand page. MainForm keeps it even in text mode through NormalizePage,
        /// and PDF paging moves it in steps of two.
        /// </summary>
        public static int currentPage;
        public static int currentSong;
        public const int normalFontSize = 9;
        public const int adjustedFontSize = 11;
        /// <summary>
        /// Plaintext queue path, used only briefly between decrypting or encrypting the queue and
        /// deleting the file again.
        /// </summary>
        public static string mailQueuePath = Path.Combine(appDataPath, "queue.xml");
        public static string binMailQueuePath = Path.Combine(appDataPath, "2@q460Du23eZ5u63e.bin");
        public static bool licensedUser;
        public static string licenseType;
        public static string licenseStatus;
        public static string licenseExpiryDate;
        public static bool trialGranted;
        public static string titleAddOn;
        public static int playlistFilterIndex = 1;
        public static string playlistFolder = "";

        // Central path for license/debug files.
        public static string licenseDataPath => IsDebugMode()
            ? Path.Combine(appDataPath, "DebugLicensing")
            : appDataPath;


        /// <summary>
        /// JSON file that keeps the debug date override between runs.
        /// </summary>
        private static string DebugSettingsFile => Path.Combine(licenseDataPath, "DebugSettings.json");
        /// <summary>
        /// HTTP client with a 5-second timeout.
        /// </summary>
        private static readonly HttpClient http = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(5)
        };

        public static string UserName => _userName.Value;

        /// <summary>
        /// Reads Environment.UserName once, on first access, and returns the same value afterwards.
        /// </summary>
        private static readonly Lazy<string> _userName =
            new Lazy<string>(() => Environment.UserName);

        /// <summary>
        /// Shape of the debug settings JSON; dates are stored as yyyy-MM-dd text.
        /// </summary>
        private sealed class DebugSettings
        {
            public string SystemDate { get; set; }
            public bool OverrideActive { get; set; }
            public string OverrideDate { get; set; }
        }

        public Utilities(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        public static bool settingsChanged { get; set; }

        /// <summary>
        /// Returns the text of an embedded resource. The name must include the assembly's namespace
        /// prefix, as in "SongViewer.ReleaseNotes.rtf". A missing resource throws.
        /// </summary>
        public static string LoadEmbeddedRtf(string resourceName)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new Exception("Resource not found: " + resourceName);
                }

                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
        
        /// <summary>
        /// Opens an address with the shell's default handler. If that throws, it falls back to cmd
        /// start on Windows, xdg-open on Linux or open on macOS, and rethrows the first exception
        /// on any other platform.
        /// </summary>
        public static void OpenUrl(string url)
        {
            try
            {
                Process myProcess = new Process { StartInfo = new ProcessStartInfo { UseShellExecute = true, FileName = url } };
                myProcess.Start();
                myProcess.Close();
                myProcess.Dispose();
            }
            catch
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // Escape shell metacharacters so the address cannot inject commands
                    string safeUrl = Regex.Replace(url ?? "", @"[\^&|<>()]", "^$0");
                    ProcessStartInfo psi = new ProcessStartInfo("cmd", $"/c start {safeUrl}")
                    {
                        CreateNoWindow = true
                    };
                    Process.Start(psi);
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    Process.Start("xdg-open", url);
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    Process.Start("open", url);
                }
                else
                {
                    throw; // Unsupported OS platform
                }
            }
        }


        /// <summary>
        /// Sets the LogFilePath global property first so the embedded configuration can use it,
        /// then configures log4net from the embedded log4net.config. A failure is appended with a
        /// timestamp to logging-error.log, and a failure of that write is ignored.
        /// </summary>
        public static void InitializeLogging()
        {
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                string resourceName = "SongViewer.log4net.config"; // <-- must match your embedded resource filename

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                        throw new Exception("Embedded log4net.config not found.");

                    log4net.GlobalContext.Properties["LogFilePath"] = logFilePath;
                    XmlConfigurator.Configure(stream);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    string fallbackLog = System.IO.Path.Combine(appDataPath, "logging-error.log");
                    string msg = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {ex}\n";
                    System.IO.File.AppendAllText(fallbackLog, msg);
                }
                catch
                {
                    // Swallow absolute last-resort failure
                }
            }
        }


        /// <summary>
        /// Maps a level name to a log4net level and applies it to the root logger. An unknown name,
        /// such as "Verbose", gives index -1 and falls back to Debug. Returns true when the root
        /// level reads back as the requested level.
        /// </summary>
        public static bool SetLoggingLevel(string logLevel)
        {
            // Info;Debug;Warn;Error;Fatal

            try
            {
                var logLevels = new string[] { "Info", "Debug", "Warn", "Error", "Fatal" };
                int col = Array.IndexOf(logLevels, logLevel);
                if (col < 0 || col >= logLevels.Length)
                {
                    col = 1; // Set to Debug
                }

                var logLevelSetting = new Level[] { Level.Info, Level.Debug, Level.Warn, Level.Error, Level.Fatal };

                Hierarchy h = (Hierarchy)LogManager.GetRepository();
                h.Root.Level = logLevelSetting[col];
                h.RaiseConfigurationChanged(EventArgs.Empty);

                if (h.Root.Level == logLevelSetting[col])
                {
                    LogThis.Info("Logging level was set to " + logLevel);
                    return true;
                }
                else
                {
                    // something went wrong, log a message
                    LogThis.Warn("Unable to set Logging level to " + logLevel + ".");
                    return false;
                }
            }
            catch (Exception e)
            {
                LogThis.Debug("Exception has occurred: " + e);
                return false;
            }
        }
        /// <summary>
        /// Opens the file in the text viewer only when its name has the form yyyy-MM-dd.log; any
        /// other name is ignored.
        /// </summary>
        public static void View_Log(string filePath)
        {
            string pattern = @"^\d{4}-\d{2}-\d{2}\.log$";
            string fileWithoutPath = Path.GetFileName(filePath);
            if (Regex.IsMatch(fileWithoutPath, pattern))
            {
                Open_Text_File(filePath, "Log File");
                return;
            }
            else
            {
                return;
            }

        }
        /// <summary>
        /// Sorts the .log files in the app folder by full path, newest date-named file first, and
        /// deletes everything after the first ten. Example: 13 log files lose their 3
        /// lowest-sorting names. Errors are logged and cleanup stops.
        /// </summary>
        public static void Cleanup_Logs()
        {
            try
            {
                var fileNames = new
                List<string>(Directory.GetFiles(Environment.GetFolderPath
                                    (Environment.SpecialFolder.LocalApplicationData) + @"\SongViewer", "*.log",
                                    SearchOption.TopDirectoryOnly));
                string fileName = "";
                fileNames.Sort();
                fileNames.Reverse();
                // Keep the last 10 files
                for (int i = 10; i < fileNames.Count; i++)
                {
                    fileName = fileNames.ElementAt(i);
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                        LogThis.Info("Cleanup - " + fileName + " was deleted.");
                    }
                }
            }
            catch (Exception ex)
            {
                LogThis.Debug("Exception has occurred: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the file cannot be opened for writing for any reason. File.OpenWrite
        /// creates the file if it doesn't exist, so a missing file in a writable folder counts as
        /// not locked and is created.
        /// </summary>
        public static bool IsLocked(string f)
        {
            try
            {
                File.OpenWrite(Path.GetFullPath(f)).Close();
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Both viewers are modal, so callers continue only after the dialog closes;
        /// setupFootPedal_Click relies on this to delete its temporary file.
        /// </summary>
        public static void Open_Text_File(string filePath, string title)
        {
            TextFileViewer dialog = new(filePath, title, "text");
            dialog.ShowDialog();
        }

        /// <summary>
        /// MainForm passes the RTF text returned by LoadEmbeddedRtf as the first argument, not a
        /// file path.
        /// </summary>
        public static void ShowRtfDocument(string filePath, string title)
        {
            TextFileViewer dialog = new(filePath, title, "rtf");
            dialog.ShowDialog();
        }

        /// <summary>
        /// Reads a song as a list of lines chosen by extension: each Word paragraph becomes one
        /// line, PDFs go through Read_PDF, and .txt files are read line by line. The switch is
        /// case-sensitive, so ".DOCX" falls to the unsupported branch and yields an empty list.
        /// Exceptions are logged and whatever was read so far is returned.
        /// </summary>
        public List<string> Open_Song(string pathName)
        {
            List<string> listS = new();
            listS.Clear();
            try
            {
                var file = Path.GetExtension(pathName);
                var filenameWithoutExtension = Path.GetFileNameWithoutExtension(Path.GetFileName(pathName));
                var sw = new Stopwatch();
                sw.Start();

                switch (file)
                {
                    case ".docx":
                        // Open as read-only
                        using (WordprocessingDocument doc =
                            WordprocessingDocument.Open(pathName, false))
                        {
                            LogThis.Debug(pathName + " has been " + "successfully opened.");
                            foreach (var item in
                                doc.MainDocumentPart.RootElement.Descendants<Paragraph>())
                            {
                                listS.Add(item.InnerText);
                            }
                        }
                        sw.Stop();
                        LogThis.Debug("Elapsed time to open a Word doc: " + sw.Elapsed.ToString(@"m\:ss\.ffff"));
                        LogThis.Debug("Lines read into textList: " + listS.Count.ToString());
                        break;
                    case ".pdf":
                        // Use Docnet library
                        listS = Read_PDF(pathName);
                        sw.Stop();
                        LogThis.Debug("Elapsed time to open a PDF: " + sw.Elapsed.ToString(@"m\:ss\.ffff"));
                        LogThis.Debug("Lines read into textList: " + listS.Count.ToString());
                        break;
                    case ".txt":
                        sw.Start();
                        listS.AddRange(File.ReadAllLines(pathName));
                        sw.Stop();
                        LogThis.Debug("Elapsed time to open a Text file: " + sw.Elapsed.ToString(@"m\:ss\.ffff"));
                        LogThis.Debug("Lines read into textList: " + listS.Count.ToString());
                        break;
                    default:
                        LogThis.Debug("Unsupported file type: " + file);
                        break;
                }

                // totalLines keeps the line count of the most recent song read.
                totalLines = listS.Count;
                LogThis.Debug("Total lines read in from document: " + listS.Count);
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
            return listS;
        }

        /// <summary>
        /// Joins the text of all pages with Docnet, turns every carriage return into a line feed
        /// and splits on line feeds. Example: "a\r\nb" becomes "a", "" and "b". On error it returns
        /// an empty or partial list.
        /// </summary>
        private List<string> Read_PDF(string pathName)
        {
            string txtData = "";
            List<string> listS = new();
            listS.Clear();
            try
            {
                using (var docReader = DocLib.Instance.GetDocReader(pathName, new PageDimensions()))
                {
                    int pg = docReader.GetPageCount();
                    for (int i = 0; i < pg; i++)
                    {
                        using (var pageReader = docReader.GetPageReader(i))
                        {
                            txtData += pageReader.GetText();
                        }
                    }

                    txtData = txtData.Replace("\r", "\n");
                    listS = txtData.Split('\n').ToList();
                }
            }
            catch (Exception ex)
            {
                LogThis.Debug("An exception has occurred: " + ex.Message);
            }
            return listS;
        }

        /// <summary>
        /// Treats build 22000 or later as Windows 11.
        /// </summary>
        public static bool Check_Windows11()
        {
            // Define the Windows 11 build number
            int windows11BuildNumber = 22000;

            // Get the current OS build number
            int currentBuildNumber = Environment.OSVersion.Version.Build;

            if (currentBuildNumber >= windows11BuildNumber)
                return true;

            return false;
        }
        /// <summary>
        /// Strips the '+' metadata from the current version and compares the two as System.Version
        /// values. Example: "2.1.0" against "2.0.5" returns true. An unparsable version on either
        /// side returns false.
        /// </summary>
        public static bool IsNewer(string serverVersion, string currentVersion)
        {
            String cV0 = currentVersion.Split('+')[0];

            LogThis.Debug("IIS Version: " + serverVersion + " | Current Version: " + cV0);


            if (!Version.TryParse(serverVersion , out var server))
            {
                LogThis.Warn($"Invalid server version: {serverVersion}");
                return false;
            }

            if (!Version.TryParse(cV0, out var current))
            {
                LogThis.Warn($"Invalid current version: {cV0}");
                return false;
            }

            LogThis.Debug($"Parsed Server={server}, Current={current}");
            return server > current;
        }

        /// <summary>
        /// Returns true when AppsUseLightTheme is 1. A missing key gives null and a missing value
        /// gives -1, and both count as dark mode, as does a registry read error.
        /// </summary>
        public static bool IsWindowsLightMode()
        {
            bool isLightModeHKU = false;
            bool isLightModeHKCU = false;

            try
            {
                object valueHKU = Microsoft.Win32.Registry.GetValue(
                    @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Themes\Personalize",
                    "AppsUseLightTheme", -1);

                object valueHKCU = Microsoft.Win32.Registry.GetValue(
                    @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Themes\Personalize",
                    "AppsUseLightTheme", -1);

                // if either of the registry values returns 1, use light mode colors
                if (valueHKU != null && (int)valueHKU == 1)
                    isLightModeHKU = true;
                else
                    isLightModeHKU = false;
                if (valueHKCU != null && (int)valueHKCU == 1)
                    isLightModeHKCU = true;
                else
                    isLightModeHKCU = false;
                if (isLightModeHKU | isLightModeHKCU)
                    return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error reading registry: " + ex.Message);
            }

            return false;
        }

        #region Send Mail

        /// <summary>
        /// Re-reads the embedded App.config on every call and returns the value of the matching
        /// appSettings add element. A missing resource or key throws InvalidOperationException.
        /// </summary>
        internal static string Get_EmailSetting(string key)
        {
            using Stream s = Assembly.GetExecutingAssembly()
                                     .GetManifestResourceStream("SongViewer.App.config")
                             ?? throw new InvalidOperationException(
                                    "Embedded configuration resource 'SongViewer.App.config' was not found.");

            var root = XDocument.Load(s).Root;
            string? value =
                root?.Element("appSettings")
                    ?.Elements("add")
                    .FirstOrDefault(e => (string)e.Attribute("key") == key)
                    ?.Attribute("value")
                    ?.Value;

            return value ?? throw new InvalidOperationException($"Configuration setting '{key}' was not found.");
        }

        /// <summary>
        /// Returns "Queued" when offline after adding the mail to the encrypted queue, "Success"
        /// after sending, or the exception message on failure; Send_Queued_Mail decides what to
        /// requeue from these strings. An attachment is read fully into memory and attached only if
        /// the file exists.
        /// </summary>
        public static string Send_Mail(string subject, bool IsHtml, string body, string attachmentPath = null)
        {
            try
            {
                if (!IsInternetAvailable())
                {
                    Queue_Mail(subject, IsHtml.ToString(), body, attachmentPath);
                    return "Queued";
                }

                // Get the SMTP settings from the embedded App.config
                using (MailMessage mail = new MailMessage())
                {
                    mail.From = new MailAddress(Get_EmailSetting("EmailFrom"));
                    mail.To.Add(Get_EmailSetting("EmailTo"));
                    mail.Subject = subject;
                    mail.Body = body;
                    mail.IsBodyHtml = IsHtml;

                    // Attach the file if it exists
                    if (!string.IsNullOrEmpty(attachmentPath) && System.IO.File.Exists(attachmentPath))
                    {
                        var fileBytes = System.IO.File.ReadAllBytes(attachmentPath);
                        var memoryStream = new System.IO.MemoryStream(fileBytes);
                        var attachment = new System.Net.Mail.Attachment(memoryStream, Path.GetFileName(attachmentPath));
                        mail.Attachments.Add(attachment);
                    }

                    using (SmtpClient smtp = new SmtpClient(
                        Get_EmailSetting("SmtpServer"),
                        Int32.Parse(Get_EmailSetting("SmtpPort"))))
                    {
                        smtp.EnableSsl = bool.Parse(Get_EmailSetting("SmtpEnableSsl"));
                        smtp.UseDefaultCredentials = false;
                        smtp.Credentials = new NetworkCredential(
                            Get_EmailSetting("EmailUsername"),
                            Get_EmailSetting("EmailPassword")
                        );
                        smtp.DeliveryMethod = SmtpDeliveryMethod.Network;

                        smtp.Send(mail);
                    }
                }
                return "Success";
            }
            catch (Exception ex)
            {
                LogThis.Debug("Exception occurred when sending email. " + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// In debug mode it returns true without a request. Otherwise any HTTP response, whatever
        /// its status code, counts as online, and only web, HTTP-request and cancellation
        /// exceptions count as offline. Other exceptions, such as a missing InternetCheckUrl
        /// setting, reach the caller.
        /// </summary>
        public static bool IsInternetAvailable()
        {
            if (debugMode)
                return true; // Always treated as available during debug mode
            try
            {
                using (var client = new HttpClient())
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Get, Get_EmailSetting("InternetCheckUrl")))
                    using (client.SendAsync(request).GetAwaiter().GetResult())
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex) when (ex is WebException || ex is HttpRequestException || ex is OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends one mail to the encrypted JSON queue. A null attachment is stored as "N/A", the
        /// value Send_Queued_Mail checks for. The plaintext copy exists only between Decrypt_File
        /// or WriteAllText and the File.Delete that follows.
        /// </summary>
        private static void Queue_Mail(string subject, string isHtml, string body, string attachmentPath = null)
        {
            if (attachmentPath == null)
            {
                attachmentPath = "N/A";
            }
            // To Send individual emails, they are encrypted and queued when the internet is not available.
            // When the internet becomes available, the queue is decrypted and sent.
            // The queue is stored in a binary file in the appdata folder.

            List<EmailClass> emailData = new List<EmailClass>();
            // Load existing queue if it exists
            if (File.Exists(binMailQueuePath))
            {
                Cryptography.Decrypt_File(binMailQueuePath, mailQueuePath);
                string existingJson = File.ReadAllText(mailQueuePath);
                File.Delete(mailQueuePath);

                emailData = System.Text.Json.JsonSerializer.Deserialize<List<EmailClass>>(existingJson)
                            ?? new List<EmailClass>();
            }

            // Add new email to queue
            emailData.Add(new EmailClass
            {
                Subject = subject,
                IsHtml = isHtml,
                Body = body,
                AttachmentPath = attachmentPath
            });

            // Save updated queue as encrypted JSON
            var options = new System.Text.Json.JsonSerializerOptions { WriteIndented = true };
            string updatedJson = System.Text.Json.JsonSerializer.Serialize(emailData, options);
            File.WriteAllText(mailQueuePath, updatedJson);
            Cryptography.Encrypt_File(mailQueuePath, binMailQueuePath);
            File.Delete(mailQueuePath); // Clean up temporary file
        }

        /// <summary>
        /// When online, reads and then deletes the whole queue before resending each mail. Mails
        /// that fail are added to a new queue through Queue_Mail. A mail that meets a lost
        /// connection is queued again inside Send_Mail itself, which is why "Queued" is not
        /// requeued here.
        /// </summary>
        public static void Send_Queued_Mail()
        {
            if (IsInternetAvailable())
            {
                // Check if queue file exists
                if (File.Exists(binMailQueuePath))
                {
                    // Decrypt file
                    Cryptography.Decrypt_File(binMailQueuePath, mailQueuePath);
                    string json = File.ReadAllText(mailQueuePath);
                    File.Delete(mailQueuePath); // Clean up temporary file

                    var emailData = System.Text.Json.JsonSerializer.Deserialize<List<EmailClass>>(json);

                    File.Delete(binMailQueuePath); // Mails that are not sent are queued again below.

                    if (emailData != null)
                        {
                        foreach (var email in emailData)
                        {
                            string result;
                            if (email.AttachmentPath == "N/A")
                            {
                                result = Send_Mail(email.Subject, bool.Parse(email.IsHtml), email.Body);
                            }
                            else
                            {
                                result = Send_Mail(email.Subject, bool.Parse(email.IsHtml), email.Body, email.AttachmentPath);
                            }
                            if (result != "Success" && result != "Queued")
                            {
                                Queue_Mail(email.Subject, email.IsHtml, email.Body, email.AttachmentPath);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Queue entry; IsHtml is stored as text and turned back into a bool with bool.Parse before
        /// sending.
        /// </summary>
        public class EmailClass
        {
            public string Subject { get; set; }
            public string IsHtml { get; set; }
            public string Body { get; set; }
            public string AttachmentPath { get; set; }
        }
        #endregion

        /// <summary>
        /// True only in debug mode with an override date loaded or set.
        /// </summary>
        public static bool IsDebugDateOverrideActive()
        {
            return IsDebugMode() && _debugDateOverride.HasValue;
        }

        /// <summary>
        /// Outside debug mode it just clears the override. In debug mode it reads the saved
        /// settings, or defaults to today, and refreshes SystemDate. The override applies only if
        /// OverrideActive is set and OverrideDate parses as yyyy-MM-dd; otherwise the flag is
        /// cleared. The result is written back to the file.
        /// </summary>
        public static void Load_Debug_Date()
        {
            if (!IsDebugMode())
            {
                _debugDateOverride = null;
                return;
            }

            Directory.CreateDirectory(licenseDataPath);

            DebugSettings? settings = null;

            try
            {
                if (File.Exists(DebugSettingsFile))
                {
                    settings = JsonSerializer.Deserialize<DebugSettings>(File.ReadAllText(DebugSettingsFile));
                }
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException)
            {
                LogThis.Warn("Unable to load Debug settings. " + ex.Message);
            }

            if (settings == null)
            {
                settings = new DebugSettings
                {
                    SystemDate = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    OverrideActive = false,
                    OverrideDate = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                };
            }
            else
            {
                settings.SystemDate = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }

            _debugDateOverride = null;

            DateTime parsedOverride;
            if (settings.OverrideActive &&
                DateTime.TryParseExact(
                    settings.OverrideDate,
                    "yyyy-MM-dd",
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out parsedOverride))
            {
                _debugDateOverride = parsedOverride.Date;
            }
            else
            {
                settings.OverrideActive = false;
            }

            Save_Debug_Settings(settings);
        }

        /// <summary>
        /// Stores the override in memory and in the settings file; outside debug mode it does
        /// nothing.
        /// </summary>
        public static void Set_Debug_Date(DateTime date)
        {
            if (!IsDebugMode())
            {
                return;
            }

            _debugDateOverride = date.Date;

            Save_Debug_Settings(new DebugSettings
            {
                SystemDate = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                OverrideActive = true,
                OverrideDate = date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            });
        }

        /// <summary>
        /// Clears the override and saves today as both the system and override date.
        /// </summary>
        public static void Reset_Debug_Date()
        {
            if (!IsDebugMode())
            {
                return;
            }

            _debugDateOverride = null;

            string today = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            Save_Debug_Settings(new DebugSettings
            {
                SystemDate = today,
                OverrideActive = false,
                OverrideDate = today
            });
        }

        private static void Save_Debug_Settings(DebugSettings settings)
        {
            Directory.CreateDirectory(licenseDataPath);

            string json = JsonSerializer.Serialize(settings, new JsonSerializerOptions
            {
                WriteIndented = true
            });

            File.WriteAllText(DebugSettingsFile, json);
        }
        /// <summary>
        /// The override date replaces today only in debug mode with an override set.
        /// </summary>
        public static DateTime Get_Today()
        {
            if (IsDebugMode() && _debugDateOverride.HasValue)
            {
                return _debugDateOverride.Value.Date;
            }

            return DateTime.Today;
        }

        /// <summary>
        /// Whole days from today, or the override date, to the expiry date. Example: an expiry
        /// tomorrow gives 1, today gives 0 and yesterday gives -1.
        /// </summary>
        public static int Days_LeftInLicense(DateTime licenseExpiryDate)
        {
            DateTime today = Get_Today().Date;
            TimeSpan daysLeft = licenseExpiryDate.Date - today;
            return daysLeft.Days;
        }

        /// <summary>
        /// An expiry date of today already counts as expired, because 0 days left passes the check.
        /// </summary>
        public static bool IsLicenseExpired(DateTime licenseExpiryDate)
        {
            if (Days_LeftInLicense(licenseExpiryDate) <= 0)
                return true;
            return false;
        }

        public static DateTime Get_CurrentTime()
        {
            return DateTime.Now.ToLocalTime();
        }

        private static DateTime? _debugDateOverride;
        public static string appVersion;
        public static bool IsDebugMode()
        {
            debugMode = false; return debugMode;
        }

        /// <summary>
        /// Walks the Kernel-General event 1 records in the System log from oldest to newest,
        /// comparing the OldTime and NewTime dates of each. Each change to an earlier date sets the
        /// result to true and each change to a later date resets it to false, so the last
        /// date-changing event decides. Records without both times are skipped, and any error
        /// returns false.
        /// </summary>
        public static bool IsSystemDateManipulated()
        {
            try
            {
                string xPathQuery =
                    "*[System[Provider[@Name='Microsoft-Windows-Kernel-General'] and EventID=1]]";

                var query = new EventLogQuery("System", PathType.LogName, xPathQuery)
                {
                    ReverseDirection = false // oldest → newest
                };

                using (var reader = new EventLogReader(query))
                {
                    bool directionUp = false;

                    EventRecord record;
                    while ((record = reader.ReadEvent()) != null)
                    {
                        using (record)
                        {
                            var eventXml = XDocument.Parse(record.ToXml());

                            var eventData = eventXml
                                .Descendants()
                                .FirstOrDefault(e => e.Name.LocalName == "EventData");

                            if (eventData == null)
                                continue;

                            var dataValues = eventData
                                .Elements()
                                .Where(e => e.Name.LocalName == "Data")
                                .ToDictionary(
                                    element => (string)element.Attribute("Name") ?? "",
                                    element => element.Value
                                );

                            if (!dataValues.TryGetValue("OldTime", out var oldTimeRaw) ||
                                !dataValues.TryGetValue("NewTime", out var newTimeRaw))
                                continue;

                            if (!DateTimeOffset.TryParse(oldTimeRaw, out var oldTime) ||
                                !DateTimeOffset.TryParse(newTimeRaw, out var newTime))
                                continue;

                            // Only the calendar date counts: a change within the same day leaves
                            // the result as it was.
                            if (newTime.Date < oldTime.Date)
                            {
                                directionUp = true;   // time rolled back
                            }
                            else if (newTime.Date > oldTime.Date)
                            {
                                directionUp = false;  // time moved forward
                            }
                        }
                    }
                    // The last event tells us the direction
                    return directionUp;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
