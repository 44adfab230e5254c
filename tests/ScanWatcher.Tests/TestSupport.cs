/*
 * Shared fixtures for the program's tests. Workspace gives each test a temporary folder that
 * becomes the current directory and holds the database built from schema.sql plus the test's rows.
 * It also aims the program's download setting at a free loopback port and its temp path into that
 * folder. Scans writes and reads multi-page TIFF files by page width. Ui drives the program's
 * message loop with two timers, running a script on the main window and answering modal dialogs
 * from a queue, and reaches private members by reflection. Parallel runs are disabled because
 * tests share the registry key, current directory, static settings and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonHelpers;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScanWatcher.Tests
{
    /// <summary>
    /// A test's own folder, holding its database (built from the schema and the test's rows through the
    /// program's configuration) and its scans; the program's registry values point at it until disposed.
    /// </summary>
    sealed class Workspace : IDisposable
    {
        /// <summary>
        /// Values found here before the test are saved in oldFolder and oldUser; a null saved value
        /// means the value was absent, and Dispose then deletes it instead of writing it back.
        /// </summary>
        const string KeyName = @"SOFTWARE\zenreDex\zenreDex Scan Watcher";
        /// <summary>
        /// Captured when the workspace is built so Dispose can move back out of the folder before
        /// deleting it.
        /// </summary>
        readonly string oldDirectory = Environment.CurrentDirectory;
        readonly object oldFolder, oldUser;
        public readonly string Folder, Scans;
        public readonly int Port;

        /// <summary>
        /// Default rows: only the user 'anne', matching the default user argument of the
        /// constructor.
        /// </summary>
        public const string User = "INSERT INTO [User] VALUES ('anne', 1, 100);";

        public Workspace(string rows = User, string user = "anne")
        {
            // A new GUID per workspace keeps the folders of different tests and runs apart.
            Folder = Path.Combine(Path.GetTempPath(), "ScanWatcherTest" + Guid.NewGuid().ToString("N"));
            Scans = Path.Combine(Folder, "scans");
            Directory.CreateDirectory(Scans);
            // Set before the database script runs, so anything it creates relative to the current
            // directory lands in this folder and is removed with it.
            Environment.CurrentDirectory = Folder;
            object noTran = null;
            // The rows are appended directly after the schema text, so schema.sql must end where a
            // new statement can begin.
            SysHelpers.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + rows, false, ref noTran);

            RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
            oldFolder = key.GetValue("ScannerFolderPath");
            oldUser = key.GetValue("ScannerUser");
            key.SetValue("ScannerFolderPath", Scans);
            key.SetValue("ScannerUser", user);

            // The update check goes to this test's own server, or to nobody: never to the code's default address.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port; the listener is stopped at once so
            // ServeUpdate can bind its server there later, and until then nothing listens on it.
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Settings.Default is not public, so it is reached by reflection; the value is set
            // through the indexer and not saved.
            var settings = (SettingsBase)typeof(FormWatcher).Assembly.GetType("ScanWatcher.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["DownloadURL"] = "http://127.0.0.1:" + Port + "/";

            string temp = Path.Combine(Folder, "tmp");
            Directory.CreateDirectory(Path.Combine(temp, "ScanTemp", "load"));
            // The static TempPath field is pointed at a tmp folder with its ScanTemp\load
            // subfolder already made, so temporary files go away with the workspace.
            typeof(FormWatcher).Assembly.GetType("ScanWatcher.Program").GetField("TempPath").SetValue(null, temp);
        }

        /// <summary>
        /// The update server's stand-in on this workspace's port, serving the given version and the setup's stand-in.
        /// </summary>
        public IDisposable ServeUpdate(string version)
        {
            // Clears an upgrade folder left by an earlier run, so the test only sees what this
            // update produces.
            if (Directory.Exists(Upgrade("")))
                Directory.Delete(Upgrade(""), true);
            string folder = Path.Combine(Folder, "update");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "version_sc"), version);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup.exe"), Path.Combine(folder, "eXpd8ScanWatcherActive.exe"));
            // Needs python3 on the PATH; http.server serves the update folder, holding version_sc
            // and the setup file, on the workspace's port, bound to loopback only.
            Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + Port + " --bind 127.0.0.1 --directory " + folder) { UseShellExecute = false });
            // Polls every 100 ms until a connection succeeds, so the server is accepting requests
            // before the method returns.
            for (var client = new TcpClient(); !client.Connected; System.Threading.Thread.Sleep(100))
            {
                try { client.Connect(IPAddress.Loopback, Port); } catch (SocketException) { }
            }
            // Disposing kills the server, waits for it to exit, then deletes the upgrade folder
            // the update produced.
            return new Stopper(() => { server.Kill(); server.WaitForExit(); Directory.Delete(Upgrade(""), true); });
        }

        /// <summary>
        /// A file of the upgrade folder on the program's drive, which has no letter here.
        /// </summary>
        public static string Upgrade(string file)
        {
            // The path starts with a slash and has no drive letter, so it resolves against the
            // root of the current directory's drive.
            return Path.Combine("/Practpro/Upgrade", file);
        }

        /// <summary>
        /// Wraps a cleanup action as an IDisposable so ServeUpdate's result can sit in a using
        /// block.
        /// </summary>
        class Stopper : IDisposable
        {
            readonly Action stop;
            public Stopper(Action stop) { this.stop = stop; }
            public void Dispose() { stop(); }
        }

        public static string RegistryValue(string name)
        {
            // A value of a type other than string makes the cast throw.
            return (string)Registry.CurrentUser.OpenSubKey(KeyName).GetValue(name);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
            foreach (var value in new[] { Tuple.Create("ScannerFolderPath", oldFolder), Tuple.Create("ScannerUser", oldUser) })
            {
                if (value.Item2 == null)
                    key.DeleteValue(value.Item1, false);
                else
                    key.SetValue(value.Item1, value.Item2);
            }
            // Runs last, after the current directory has moved out of the folder, since Windows
            // will not delete a folder that is a process's current directory.
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Scans made by the tests: TIFF pages told apart by their widths.
    /// </summary>
    static class Scans
    {
        /// <summary>
        /// Each width becomes its own 8-pixel-high bitmap in a temp file, and the program's
        /// TiffSplitter joins them, so Tiff(p, 11, 12) gives a two-page file whose pages are 11 and
        /// 12 pixels wide.
        /// </summary>
        public static void Tiff(string path, params int[] widths)
        {
            var pages = new List<string>();
            foreach (int width in widths)
            {
                pages.Add(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tif"));
                using (var bitmap = new Bitmap(width, 8))
                    bitmap.Save(pages[pages.Count - 1], ImageFormat.Tiff);
            }
            using (var splitter = new TiffSplitter())
                splitter.JoinTiff(pages, path);
            pages.ForEach(File.Delete);
        }

        public static void Png(string path)
        {
            using (var bitmap = new Bitmap(5, 5))
                bitmap.Save(path, ImageFormat.Png);
        }

        /// <summary>
        /// Selects each page in turn and reads its width, giving back in page order the widths Tiff
        /// wrote.
        /// </summary>
        public static int[] Widths(string tiff)
        {
            using (Image image = Image.FromFile(tiff))
            {
                return Enumerable.Range(0, image.GetFrameCount(FrameDimension.Page))
                                 .Select(i => { image.SelectActiveFrame(FrameDimension.Page, i); return image.Width; }).ToArray();
            }
        }
    }

    /// <summary>
    /// Everything here runs on the thread that calls Run, inside that thread's message loop, so
    /// scripts may touch controls directly.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs start (which runs the program's message loop) and, once the main window shows, script on it;
        /// each modal dialog that opens meanwhile is handed to the next of dialogs.
        /// </summary>
        public static void Run(Action start, Action<FormWatcher> script, params Action<Form>[] dialogs)
        {
            Exception failure = null;
            bool started = false;
            var answers = new Queue<Action<Form>>(dialogs);
            var answered = new HashSet<Form>();
            // The one overall time limit, 60 seconds, checked only by the dialog timer.
            DateTime end = DateTime.Now.AddSeconds(60);
            // Closes open forms newest first so dialogs close before the windows below them;
            // ToList copies the list because closing changes OpenForms.
            Action finish = () =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    form.Close();
                Application.ExitThread();
            };
            // A timer does not tick again while its own Tick runs: the script and the dialogs each have one.
            var scriptTimer = new Timer { Interval = 200 };
            scriptTimer.Tick += (s, e) =>
            {
                var main = (FormWatcher)OpenForm("FormWatcher");
                // The script waits until the main window is visible with no modal dialog up, so
                // start-up dialogs are answered first; started stops it from running twice.
                if (started || main == null || !main.Visible || Application.OpenForms.Cast<Form>().Any(f => f.Modal))
                    return;
                started = true;
                scriptTimer.Stop();
                try
                {
                    // With a null script only dialogs are expected, so the main window showing is
                    // itself a failure.
                    Assert.True(script != null, "The main window showed");
                    script(main);
                    // Every queued dialog answer must have been used by the end of the script.
                    Assert.Empty(answers);
                }
                catch (Exception exc)
                {
                    // Only the first failure is kept; later ones are usually caused by it.
                    failure = failure ?? exc;
                }
                finish();
            };
            var dialogTimer = new Timer { Interval = 200 };
            dialogTimer.Tick += (s, e) =>
            {
                // The predicate runs on every open form, so each visible modal form is marked
                // answered on the first tick it is seen, and only the last of those is returned.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && answered.Add(f));
                // The timeout is checked before any pending dialog is handled.
                if (DateTime.Now > end)
                {
                    failure = failure ?? new TimeoutException();
                    finish();
                }
                else if (dialog != null && answers.Count == 0)
                {
                    // An unexpected dialog is recorded and closed so the message loop can carry on
                    // to finish.
                    failure = failure ?? new Exception("Unexpected dialog: " + Text(dialog));
                    dialog.Close();
                }
                else if (dialog != null)
                    answers.Dequeue()(dialog);
            };
            scriptTimer.Start();
            dialogTimer.Start();
            // Blocks until the message loop that start runs has ended, through finish or the
            // program itself.
            start();
            scriptTimer.Dispose();
            dialogTimer.Dispose();
            if (failure != null)
                throw new Exception(failure.Message, failure);
            // Catches the program ending on its own before the main window ever showed.
            Assert.True(started || script == null, "The main window did not show");
        }

        /// <summary>
        /// Opens the main window on the workspace as the program does.
        /// </summary>
        public static void Watch(Action<FormWatcher> script, params Action<Form>[] dialogs)
        {
            Run(() => Application.Run(new FormWatcher()), script, dialogs);
        }

        /// <summary>
        /// Answers a dialog of the program: sets it up, then clicks its button once the timer's tick is over,
        /// so that the dialogs which that click opens are answered too.
        /// </summary>
        public static Action<Form> Fill(string button, Action<Form> setUp = null)
        {
            return form =>
            {
                if (setUp != null)
                    setUp(form);
                // The button is looked up by name in the form's top-level Controls only, so it
                // must not sit inside a container.
                form.BeginInvoke((Action)(() => ((Button)form.Controls[button]).PerformClick()));
            };
        }

        /// <summary>
        /// Records the dialog's text when a list is given, then closes it with the result, which
        /// ShowDialog returns to the program.
        /// </summary>
        public static Action<Form> Answer(DialogResult result, List<string> texts = null)
        {
            return form =>
            {
                if (texts != null)
                    texts.Add(Text(form));
                form.DialogResult = result;
                form.Close();
            };
        }

        static string Text(Form form)
        {
            // A form with a private msgbox_text field reports that field; any other form reports
            // its caption.
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field != null ? (string)field.GetValue(form) : form.Text;
        }

        public static T Get<T>(object target, string field)
        {
            // Only fields of the runtime type are searched; a private field declared on a base
            // class is not found.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, arguments);
        }

        public static Form OpenForm(string typeName)
        {
            // Matched by short type name; disposed forms still in the list are skipped.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == typeName && !form.IsDisposed);
        }

        public static string Status(FormWatcher window)
        {
            // Joins the two status labels with a slash, so '2' and '5' give '2/5'.
            return Get<ToolStripStatusLabel>(window, "lblFileNumber").Text + "/" + Get<ToolStripStatusLabel>(window, "lblFiles").Text;
        }

        public static void Click(FormWatcher window, string item)
        {
            // Buttons and tool-strip items are both clicked through PerformClick; a field of any
            // other type makes the cast throw.
            object control = Get<object>(window, item);
            if (control is Button)
                ((Button)control).PerformClick();
            else
                ((ToolStripItem)control).PerformClick();
        }

        public static string[] Items(FormWatcher window)
        {
            return Get<ListBox>(window, "listImages").Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }
    }
}
