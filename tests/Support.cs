/*
 * Finds the build outputs by walking up from the test folder, starts programs under Mono with
 * their own data folder, and polls conditions while pumping WinForms messages so timers and
 * UI-thread awaits keep running. Modal dialogs are answered by WinForms timers that the dialog's
 * own message loop ticks, with keys sent through xdotool. It also writes small inputs (a program
 * compiled with mcs, a PDF, a Word document) and reaches private members by reflection. Parallel
 * runs are turned off because the tests share static state on Utilities and one display.
 */
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Helpers shared by the tests: the programs' build outputs, processes under Mono, and private members.
internal static class Support
{
    /// <summary>
    /// Static initializers run in textual order, so RepoRoot is set before the two paths below that
    /// are built from it.
    /// </summary>
    public static readonly string RepoRoot = FindRepoRoot();
    public static readonly string SongViewerExe = Path.Combine(RepoRoot, "002_SongViewer/src/bin/Debug/net48/SongViewer.exe");
    public static readonly string UpdaterExe = Path.Combine(RepoRoot, "001_Updater/src/Updater/bin/Debug/net48/NORROVOUpdater.exe");

    private static string FindRepoRoot()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up the parent folders until one holds 001_Updater; at the root GetDirectoryName
        // gives null and Path.Combine then throws ArgumentNullException.
        while (!Directory.Exists(Path.Combine(dir, "001_Updater")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }

    public static string NewFolder()
    {
        // The "N" format gives 32 hex digits with no hyphens, so each call makes a new folder.
        string dir = Path.Combine(Path.GetTempPath(), "sv-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    // Starts a program under Mono with its own data folder (XDG_DATA_HOME: LocalApplicationData).
    public static Process Start(string exe, string args, string dataHome)
    {
        // args are passed as given after the quoted exe; UseShellExecute must be false for
        // EnvironmentVariables to apply.
        var info = new ProcessStartInfo("mono", $"\"{exe}\" {args}") { UseShellExecute = false };
        info.EnvironmentVariables["XDG_DATA_HOME"] = dataHome;
        // Makes Mono match file paths without regard to case or backslashes.
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        return Process.Start(info);
    }

    // Waits for a task while WinForms messages are pumped, as the program's own awaits need.
    public static T Await<T>(Task<T> task)
    {
        // Fails the test after 60 seconds; Result rethrows a task's failure wrapped in an
        // AggregateException.
        Assert.True(WaitFor(() => task.IsCompleted, 60));
        return task.Result;
    }

    public static bool WaitFor(Func<bool> condition, int seconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // The condition is checked before any wait, so one that already holds returns at once;
        // otherwise it is checked every 200 ms until the limit, then false.
        while (!condition())
        {
            if (watch.Elapsed.TotalSeconds > seconds)
            {
                return false;
            }
            Application.DoEvents();
            Thread.Sleep(200);
        }
        return true;
    }

    // A small program: no arguments, it marks itself started; "SELFUPDATE ...", it records its arguments;
    // a number, it exits with that code.
    public static void WriteTinyExe(string path)
    {
        string source = Path.ChangeExtension(path, ".cs");
        File.WriteAllText(source, @"using System.IO;
[assembly: System.Reflection.AssemblyFileVersion(""2.1.0.0"")]
class Tiny
{
    static int Main(string[] a)
    {
        string dir = System.AppDomain.CurrentDomain.BaseDirectory;
        if (a.Length == 0) { File.WriteAllText(Path.Combine(dir, ""started.txt""), ""started""); return 0; }
        if (a[0] == ""SELFUPDATE"") { File.WriteAllText(Path.Combine(dir, ""updater-args.txt""), string.Join(""|"", a)); return 0; }
        return int.Parse(a[0]);
    }
}");
        using Process mcs = Process.Start(new ProcessStartInfo("mcs", $"-out:\"{path}\" \"{source}\"") { UseShellExecute = false });
        // Waits for the compiler, then deletes the source; the compiler's exit code is not
        // checked.
        mcs.WaitForExit();
        File.Delete(source);
    }

    // A small PDF: each page shows "Page N" (catalog, pages node, page objects with a MediaBox, a trailer).
    public static void WritePdf(string path, int pages)
    {
        // Objects are numbered from 1: catalog 1, pages node 2, font 3, then for page i the page
        // object 4 + 2i and its content 5 + 2i; for 2 pages the kids are "4 0 R 6 0 R".
        var objects = new List<string>
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(i => $"{4 + 2 * i} 0 R")) + $"] /Count {pages} >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
        };
        for (int i = 0; i < pages; i++)
        {
            // Draws "Page N" in 96-point Helvetica at 120, 500 on a 612 by 792 page.
            string content = $"BT /F1 96 Tf 120 500 Td (Page {i + 1}) Tj ET";
            objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
            // The stream Length is a character count, which equals the byte count because the
            // content is ASCII.
            objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
        }
        var pdf = new System.Text.StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Count; i++)
        {
            // Each object's start is recorded for the xref table; StringBuilder lengths are byte
            // offsets because every character is ASCII.
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        int xref = pdf.Length;
        // Entry 0 is the head of the free list, then each object gets a 20-byte entry of a
        // 10-digit offset, generation 00000 and "n".
        pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
        offsets.ForEach(offset => pdf.Append($"{offset:D10} 00000 n \n"));
        pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        // WriteAllText writes UTF-8 without a byte order mark, so the recorded offsets match the
        // file.
        File.WriteAllText(path, pdf.ToString());
    }

    public static void WriteDocx(string path, IEnumerable<string> lines)
    {
        using var doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document);
        var body = new DocumentFormat.OpenXml.Wordprocessing.Body();
        foreach (string line in lines)
        {
            // Each line becomes its own paragraph holding one run of text.
            body.Append(new DocumentFormat.OpenXml.Wordprocessing.Paragraph(new DocumentFormat.OpenXml.Wordprocessing.Run(new DocumentFormat.OpenXml.Wordprocessing.Text(line))));
        }
        // The package is saved when the using declaration disposes it at the end of the method.
        doc.AddMainDocumentPart().Document = new DocumentFormat.OpenXml.Wordprocessing.Document(body);
    }

    // Answers the next file dialog: types the entry where its file name box has the focus, then Enter
    // (several names go in quotes); with no entry, Escape cancels it.
    public static void AnswerFileDialog(string entry)
    {
        // The timer ticks on the UI thread, inside the modal dialog's own message loop.
        var answer = new System.Windows.Forms.Timer { Interval = 300 };
        answer.Tick += (s, e) =>
        {
            if (!CommonDialogShown())
            {
                return;
            }
            answer.Stop();
            // Gives the shown dialog half a second before any key is sent.
            Thread.Sleep(500);
            if (entry == null)
            {
                Press("Escape");
                return;
            }
            using Process xdotool = Process.Start(new ProcessStartInfo("xdotool", $"type --delay 5 '{entry}'") { UseShellExecute = false });
            xdotool.WaitForExit();
            PressEnter();
        };
        answer.Start();
    }

    // Mono shows the common dialogs (file, font) as forms of its own.
    public static bool CommonDialogShown()
    {
        // The app's own forms are not in that namespace, so any visible open form that is counts
        // as a shown dialog.
        return Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Namespace == "System.Windows.Forms");
    }

    // Answers the next dialog of type T that shows (a modal dialog's own message loop runs this timer).
    public static void AnswerDialog<T>(Action<T> answer) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (s, e) =>
        {
            // The timer keeps ticking until a visible T is open, and answers only the first one
            // found.
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dialog != null)
            {
                timer.Stop();
                answer(dialog);
            }
        };
        timer.Start();
    }

    // Debian's aiosmtpd on the SmtpServer/SmtpPort of SongViewer's App.config, keeping each mail in a maildir.
    public static Process StartSmtp(string maildir)
    {
        // The Mailbox handler stores each received message in the maildir folder.
        Process smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox \"{maildir}\"") { UseShellExecute = false });
        // Polls a TCP connect for up to 20 seconds until the server is listening.
        Assert.True(WaitFor(() =>
        {
            try
            {
                // The probe connection is closed at once, after the connect has succeeded.
                using var client = new System.Net.Sockets.TcpClient("127.0.0.1", 2525);
                return true;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }, 20));
        return smtp;
    }

    public static void PressEnter() => Press("Return");

    /// <summary>
    /// key takes xdotool key names such as "Return" and "Escape".
    /// </summary>
    public static void Press(string key)
    {
        using Process xdotool = Process.Start(new ProcessStartInfo("xdotool", "key " + key) { UseShellExecute = false });
        xdotool.WaitForExit();
    }

    public static object Call(object target, string method, params object[] args)
    {
        // target may be a Type, for static members, which are then invoked with no instance.
        Type type = target as Type ?? target.GetType();
        MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .First(m => m.Name == method && m.GetParameters().Length == args.Length);
        try
        {
            return info.Invoke(target is Type ? null : target, args);
        }
        catch (TargetInvocationException ex)
        {
            // Rethrows the method's own exception so asserts see its type, though the stack trace
            // starts again here.
            throw ex.InnerException;
        }
    }

    public static T Get<T>(object target, string field)
    {
        // Looks only on the target's runtime type, so a private field declared on a base class is
        // not found.
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }
}
