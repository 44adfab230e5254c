/*
 * Tests of the watcher window's tray behaviour, scan timer, exit paths, about box and update
 * download. Each test works inside a Workspace that is disposed at the end, and the update tests
 * also dispose the object that ServeUpdate returns. The window's handlers and fields are named by
 * strings such as notifyIcon_MouseClick and timer. WaitFor pumps the message loop while it polls,
 * so work posted back to the UI thread can run during a wait. Downloaded decides when the upgrade
 * folder holds the wanted version together with a setup file that has reached its full length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ScanWatcher.Tests
{
    public class AppTests
    {
        /// <summary>
        /// File name of the setup in the upgrade folder and in the server's request path; the setup
        /// stub built beside the tests is run under this name.
        /// </summary>
        const string Setup = "eXpd8ScanWatcherActive.exe";

        /// <summary>
        /// Polls condition every 50 ms for up to 20 seconds and fails the test once time runs out.
        /// Calling DoEvents between polls lets queued window messages run; without it, work that
        /// the download hands back to the UI thread would never finish, and the wait would time
        /// out.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !condition(); Thread.Sleep(50))
            {
                Assert.True(DateTime.Now < end, "Timed out");
                Application.DoEvents();
            }
        }

        /// <summary>
        /// True only when version_sc holds exactly version and the setup matches Setup.exe next to
        /// the test assembly in length. A setup that is still being written is shorter, so it does
        /// not count yet.
        /// </summary>
        static bool Downloaded(string version)
        {
            string versionFile = Workspace.Upgrade("version_sc"), setup = Workspace.Upgrade(Setup);
            try
            {
                return File.ReadAllText(versionFile) == version
                    && new FileInfo(setup).Length == new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup.exe")).Length;
            }
            catch (IOException)
            {
                return false; // not there yet, or still being written
            }
        }

        /// <summary>
        /// For each way back, the window is first made small, which must hide the window, show the
        /// tray icon and start the timer; then each way back must undo all three.
        /// </summary>
        [Fact]
        public void MinimizingHidesInTheTrayAndTheIconBringsTheWindowBack()
        {
            using (new Workspace())
            {
                Ui.Watch(window =>
                {
                    var icon = Ui.Get<NotifyIcon>(window, "notifyIcon");
                    var timer = Ui.Get<System.Windows.Forms.Timer>(window, "timer");
                    var ways = new Action[]
                    {
                        () => Ui.Call(window, "notifyIcon_MouseClick", icon, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)),
                        () => Ui.Call(window, "notifyIcon_MouseDoubleClick", icon, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)),
                        () => Ui.Call(window, "notifyIcon_DoubleClick", icon, EventArgs.Empty),
                        () => Ui.Call(window, "notifyIcon_BalloonTipClicked", icon, EventArgs.Empty),
                        () => Ui.Click(window, "toolStripShow"),
                    };
                    foreach (Action back in ways)
                    {
                        // Without a window manager no window is minimized: the Resize handler's call for it
                        Ui.Call(window, "becomeSmall");
                        // The string packs three things in order: window visibility, icon
                        // visibility and timer state.
                        Assert.Equal("False True True", window.Visible + " " + icon.Visible + " " + timer.Enabled);
                        back();
                        Assert.Equal("True False False", window.Visible + " " + icon.Visible + " " + timer.Enabled);
                    }

                    // A right click opens the icon's context menu rather than restoring anything,
                    // so the window, already shown, stays visible.
                    Ui.Call(window, "notifyIcon_MouseClick", icon, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                    Assert.True(Ui.Get<ContextMenuStrip>(window, "contextMenuIcon").Visible);
                    Assert.True(window.Visible);
                });
            }
        }

        [Fact]
        public void TimerTickTellsOfNewScansOnlyAfterTheFolderChanged()
        {
            using (var workspace = new Workspace())
            {
                Ui.Watch(window =>
                {
                    // Balloons are the open forms of the type named BalloonWindow, read by their
                    // private title field.
                    Func<string[]> balloons = () => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "BalloonWindow")
                                                        .Select(f => Ui.Get<string>(f, "title")).ToArray();
                    // Pauses of 1.1 s place each tick clearly after the one before. The first
                    // tick, with the folder unchanged, must show no balloon; the tick after a new
                    // file is written must show exactly one.
                    Thread.Sleep(1100);
                    Ui.Call(window, "timer_Tick", null, EventArgs.Empty);
                    Assert.Empty(balloons());
                    Thread.Sleep(1100);
                    File.WriteAllText(Path.Combine(workspace.Scans, "new.txt"), "new");
                    Ui.Call(window, "timer_Tick", null, EventArgs.Empty);
                    Assert.Equal(new[] { "New scanned files!" }, balloons());
                });
            }
        }

        [Fact]
        public void ExitMenusAndClosingEndTheProgramAndHideTheIcon()
        {
            // Each way ends the program, so each one gets its own workspace and window.
            foreach (string way in new[] { "exitToolStripMenuItem", "toolStripExit", "close" })
            {
                using (new Workspace())
                {
                    Ui.Watch(window =>
                    {
                        var icon = Ui.Get<NotifyIcon>(window, "notifyIcon");
                        // The icon is forced visible first, so the assertion shows that ending the
                        // program hides it.
                        icon.Visible = true;
                        if (way == "close")
                            window.Close();
                        else
                            Ui.Click(window, way);
                        Assert.False(icon.Visible);
                        Assert.Empty(Application.OpenForms.Cast<Form>().Where(f => f.Visible));
                    });
                }
            }
        }

        [Fact]
        public void AboutShowsTheProgramsNameVersionAndCopyright()
        {
            var texts = new List<string>();
            using (new Workspace())
            {
                // The about form's control texts are collected in the form's own control order,
                // and then the form is closed.
                Ui.Watch(window => Ui.Click(window, "aboutScanWatcherToolStripMenuItem"), form =>
                {
                    texts.AddRange(form.Controls.Cast<Control>().Select(c => c.Text));
                    form.Close();
                });
            }
            Assert.Equal(new[] { "OK", "© zenreDex Ltd. 2015", "Version 1.0.0.0", "zenreDex Scan Watcher" }, texts);
        }

        [Fact]
        public void SameVersionOnTheServerDownloadsAndAsksNothing()
        {
            using (var workspace = new Workspace())
            using (workspace.ServeUpdate("1.0.0"))
            {
                // When the server's version equals the running one, the upgrade folder is still
                // created but no setup is fetched and no question is asked.
                Ui.Watch(window => Ui.Click(window, "toolStripShow"));
                Assert.True(Directory.Exists(Workspace.Upgrade("")));
                Assert.False(File.Exists(Workspace.Upgrade(Setup)));
            }
        }

        [Fact]
        public void NewerVersionIsDownloadedThenOfferedAndItsSetupRun()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "swintsall.log");
            // Removed first so that a log from an earlier run cannot end the wait below.
            File.Delete(log);
            var texts = new List<string>();
            using (var workspace = new Workspace())
            using (workspace.ServeUpdate("1.2.0"))
            {
                Ui.Watch(window =>
                {
                    // The update is offered only after the whole setup has arrived. Showing the
                    // window then asks the question; answering Yes runs the setup, and the window
                    // stays hidden.
                    WaitFor(() => Downloaded("1.2.0"));
                    Ui.Click(window, "toolStripShow");
                    Assert.False(window.Visible);
                }, Ui.Answer(DialogResult.Yes, texts));
                // The setup stub ends its log with a newline, so waiting for that ending avoids
                // reading the log half written.
                WaitFor(() => File.Exists(log) && File.ReadAllText(log).EndsWith(Environment.NewLine));
            }
            Assert.StartsWith("A newer version (1.2.0) of this program downloaded and ready to install.", texts.Single());
            // The setup must be started with the silent and no-cancel switches and a log path in
            // the test's base directory.
            Assert.Equal("/silent /nocancel /log=" + Path.GetDirectoryName(log) + @"\swintsall.log", File.ReadAllText(log).Trim());
            File.Delete(log);
        }

        [Fact]
        public void DownloadedVersionDecidesBetweenDownloadingAndOffering()
        {
            // 1.1.0 is older than the served 1.2.0, so 1.2.0 is downloaded over it. 1.3.0 is
            // newer, so it is offered at start and answered No. A 1.2.0 version file without a
            // setup counts as not downloaded, so the setup is fetched again.
            foreach (string downloaded in new[] { "1.1.0 with setup", "1.3.0 with setup", "1.2.0 without setup" })
            {
                string version = downloaded.Split(' ')[0];
                bool offered = version == "1.3.0";
                var texts = new List<string>();
                using (var workspace = new Workspace())
                using (workspace.ServeUpdate("1.2.0"))
                {
                    Directory.CreateDirectory(Workspace.Upgrade(""));
                    File.WriteAllText(Workspace.Upgrade("version_sc"), version);
                    if (!downloaded.Contains("without"))
                        File.WriteAllText(Workspace.Upgrade(Setup), "setup");
                    Ui.Watch(window =>
                    {
                        if (!offered)
                            WaitFor(() => Downloaded("1.2.0"));
                    }, offered ? new[] { Ui.Answer(DialogResult.No, texts) } : new Action<Form>[0]);
                }
                // Expects exactly one offer naming 1.3.0 in the newer case, and no offer
                // otherwise.
                Assert.Equal(offered ? new[] { true } : new bool[0], texts.Select(text => text.StartsWith("A newer version (1.3.0)")));
            }
        }

        [Fact]
        public void TheVersionFileIsFetchedOnlyOnceTheSetupDownloadHasEnded()
        {
            using (var workspace = new Workspace())
            {
                // Removed so that no version_sc left from before can look like a finished
                // download.
                if (Directory.Exists(Workspace.Upgrade("")))
                    Directory.Delete(Workspace.Upgrade(""), true);
                // An update server that sends the version, and only the start of the setup until told to stop.
                var listener = new TcpListener(IPAddress.Loopback, workspace.Port);
                listener.Start();
                var setupClients = new List<TcpClient>();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            TcpClient client = listener.AcceptTcpClient();
                            NetworkStream stream = client.GetStream();
                            var reader = new StreamReader(stream);
                            string request = reader.ReadLine();
                            // Skips the request headers up to the blank line that ends them before
                            // answering.
                            while (reader.ReadLine() != "") { }
                            bool setup = request.Contains(Setup);
                            // The setup answer announces 100000 bytes but sends only two, which
                            // keeps that download open. The version answer is complete and its
                            // connection is closed.
                            byte[] answer = Encoding.ASCII.GetBytes(setup ? "HTTP/1.0 200 OK\r\nContent-Length: 100000\r\n\r\nMZ" : "HTTP/1.0 200 OK\r\nContent-Length: 5\r\n\r\n1.2.0");
                            stream.Write(answer, 0, answer.Length);
                            // Setup connections are kept open in a list under a lock, because the
                            // test thread later reads and closes them.
                            if (setup)
                                lock (setupClients) setupClients.Add(client);
                            else
                                client.Close();
                        }
                    }
                    catch (SocketException) { }
                }) { IsBackground = true }.Start();
                Ui.Watch(window =>
                {
                    WaitFor(() => File.Exists(Workspace.Upgrade(Setup)) && setupClients.Count > 0);
                    // A further second of pumping gives any version file written too early time to
                    // appear.
                    for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end; Thread.Sleep(50))
                        Application.DoEvents();
                    Assert.False(File.Exists(Workspace.Upgrade("version_sc")), "version file while the setup still downloads"); // so a program closed now takes no half setup for a whole one next time
                    // Closing the held connections ends the setup download; after that, version_sc
                    // must appear holding the served version.
                    lock (setupClients) setupClients.ForEach(client => client.Close());
                    WaitFor(() =>
                    {
                        try { return File.ReadAllText(Workspace.Upgrade("version_sc")) == "1.2.0"; }
                        catch (IOException) { return false; } // not there yet, or still being written
                    });
                });
                // Stopping the listener makes AcceptTcpClient throw a SocketException, which ends
                // the server thread.
                listener.Stop();
                Directory.Delete(Workspace.Upgrade(""), true);
            }
        }

        [Fact]
        public void CompareVersionComparesEachNumberAndSkipsWhatIsNoNumber()
        {
            // VersionChecker is not public, so it is created through reflection with non-public
            // constructors allowed.
            object checker = Activator.CreateInstance(typeof(FormWatcher).Assembly.GetType("ScanWatcher.VersionChecker"), true);
            Func<string, string, object> compare = (a, b) => Ui.Call(checker, "CompareVersion", a, b);
            // 1.2.0 sorts below 1.10.0, which shows that parts are compared as numbers, since 2 <
            // 10, not as text. A part that is not a number leaves 1.0.x equal to 1.0.5.
            Assert.Equal(-1, compare("1.2.0", "1.10.0"));
            Assert.Equal(1, compare("2.0.0", "1.9.9"));
            Assert.Equal(0, compare("1.0.0", "1.0.0"));
            Assert.Equal(0, compare("1.0.x", "1.0.5"));
        }
    }
}
