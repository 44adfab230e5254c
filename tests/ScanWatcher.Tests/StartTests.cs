/*
 * Starts the program through its non-public static Main on a workspace holding one user and two
 * cases, one open and one closed. It then checks from the main window that the image list begins
 * with the first scan copied in, that the status bar names the user, and that the case list holds
 * only the open case. The script only copies control values out; the asserts run after the message
 * loop has ended.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ScanWatcher.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Appended to the schema script: both case rows carry user 'anne', and only case 1 has
        /// status 'Open', which is what the expected case list rests on.
        /// </summary>
        const string Rows = @"
            INSERT INTO ItemList VALUES (1, 'Conveyancing', 'CaseType');
            INSERT INTO [User] VALUES ('anne', 1, 100);
            INSERT INTO Cases VALUES (1, 'Open purchase', 'CONV', 'A1', 1, 'Open', 'anne');
            INSERT INTO Cases VALUES (2, 'Closed sale', 'CONV', 'A2', 1, 'Closed', 'anne');";

        [Fact]
        public void MainWindowListsTheFirstScanTheUserAndTheOpenCases()
        {
            using (var workspace = new Workspace(Rows))
            {
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scans")))
                    File.Copy(file, Path.Combine(workspace.Scans, Path.GetFileName(file)));
                // The first scan as the file system lists the folder, without extension; it is
                // compared with StartsWith, so the list entry only needs to begin with it.
                string first = Path.GetFileNameWithoutExtension(new DirectoryInfo(workspace.Scans).GetFiles()[0].Name);
                string[] images = null, cases = null;
                string user = null;

                // Main is reached by reflection because it is not public. No dialog answers are
                // passed, so any modal dialog during start-up fails the test.
                Ui.Run(() => typeof(FormWatcher).Assembly.GetType("ScanWatcher.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null),
                       window =>
                       {
                           images = Ui.Items(window);
                           cases = Ui.Get<ListView>(window, "listCases").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                           user = Ui.Get<ToolStripStatusLabel>(window, "lblUserName").Text;
                       });

                Assert.StartsWith(first, images[0]);
                Assert.Equal("anne", user);
                Assert.Equal(new[] { "Open purchase" }, cases);
            }
        }
    }
}
