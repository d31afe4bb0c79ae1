/*
 * Starts the updater as a Windows Forms app, passing the command-line arguments to UpdaterForm.
 * Any exception from the UI thread, other threads or startup is shown to the user as a message
 * box.
 */
using System;
using System.Net.Http;
using System.Text.Json;

namespace Updater
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Must run before any window is created, so UI-thread exceptions reach the
            // ThreadException handler instead of ending the app.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            Application.ThreadException += (s, e) =>
            {
                MessageBox.Show(
                    "Thread Exception:\n\n" + e.Exception
                );
            };

            // Covers exceptions from non-UI threads, which ThreadException does not see.
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                MessageBox.Show(
                    "Unhandled Exception:\n\n" + e.ExceptionObject
                );
            };

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new UpdaterForm(args));
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Startup crash:\n\n" + ex
                );
            }
        }
    }
}
