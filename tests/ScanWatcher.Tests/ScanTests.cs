/*
 * Tests of the scan browser: listing a TIFF's pages and other files one file at a time or all at
 * once, previewing each kind, rewriting a TIFF with a copy kept in eXpd8 BAK, deleting pages or
 * whole files, and choosing the scan folder. Pages builds the names that the list shows for a
 * TIFF's pages. Select sets a list box's selection to an exact set without passing through an
 * empty selection. The status reads file number over file count, or -/- when all documents are
 * listed together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScanWatcher.Tests
{
    public class ScanTests
    {
        static string[] Pages(string name, int count)
        {
            // Page 3 of scan gives scan_page00003.tif; the page number follows four zeros, and the
            // tests keep counts below 10.
            return Enumerable.Range(1, count).Select(i => name + "_page0000" + i + ".tif").ToArray();
        }

        /// <summary>
        /// Selects just these items, never leaving none selected on the way.
        /// </summary>
        static void Select(ListBox list, params string[] items)
        {
            // Selecting the wanted items first is what keeps at least one item selected while the
            // second pass clears the rest one by one.
            foreach (string item in items)
                list.SetSelected(list.Items.IndexOf(item), true);
            for (int i = 0; i < list.Items.Count; i++)
                list.SetSelected(i, items.Contains((string)list.Items[i]));
        }

        [Fact]
        public void ListsTheTiffPagesInOrderAndRefreshes()
        {
            using (var workspace = new Workspace())
            {
                Scans.Tiff(Path.Combine(workspace.Scans, "scan.tif"), 11, 12, 13, 14, 15, 16);
                Ui.Watch(window =>
                {
                    // The six pages of one TIFF are listed in page order as file 1 of 1, with the
                    // next button hidden. Adding a PNG and refreshing makes it 1 of 2 and shows
                    // the button.
                    Assert.Equal(Pages("scan", 6), Ui.Items(window));
                    Assert.Equal("1/1", Ui.Status(window));
                    Assert.False(Ui.Get<Button>(window, "buttonRight").Visible);

                    Scans.Png(Path.Combine(workspace.Scans, "photo.png"));
                    Ui.Click(window, "refreshToolStripMenuItem");
                    Assert.Equal("1/2", Ui.Status(window));
                    Assert.True(Ui.Get<Button>(window, "buttonRight").Visible);
                });
            }
        }

        [Fact]
        public void NextAndPreviousWrapRound()
        {
            using (var workspace = new Workspace())
            {
                Scans.Png(Path.Combine(workspace.Scans, "a.png"));
                File.WriteAllText(Path.Combine(workspace.Scans, "b.txt"), "b");
                File.WriteAllText(Path.Combine(workspace.Scans, "c.pdf"), "%PDF-1.4");
                Ui.Watch(window =>
                {
                    // The display order of the three files is not assumed; only that two steps
                    // right show each file once.
                    var seen = new List<string>(Ui.Items(window));
                    Ui.Click(window, "buttonRight");
                    Assert.Equal("2/3", Ui.Status(window));
                    seen.AddRange(Ui.Items(window));
                    Ui.Click(window, "buttonRight");
                    seen.AddRange(Ui.Items(window));
                    Assert.Equal(new[] { "a.png", "b.txt", "c.pdf" }, seen.OrderBy(n => n));

                    // A third step right wraps from 3/3 to 1/3, and a step left from there wraps
                    // back to 3/3.
                    Ui.Click(window, "buttonRight");
                    Assert.Equal("1/3", Ui.Status(window));
                    Assert.Equal(seen[0], Ui.Items(window).Single());
                    Ui.Click(window, "buttonLeft");
                    Assert.Equal("3/3", Ui.Status(window));
                    Assert.Equal(seen[2], Ui.Items(window).Single());
                });
            }
        }

        [Fact]
        public void AllDocsListsEveryPageAndFile()
        {
            using (var workspace = new Workspace())
            {
                Scans.Tiff(Path.Combine(workspace.Scans, "scan.tif"), 11, 12);
                Scans.Png(Path.Combine(workspace.Scans, "photo.png"));
                File.WriteAllText(Path.Combine(workspace.Scans, "notes.txt"), "notes");
                Ui.Watch(window =>
                {
                    Ui.Click(window, "buttonListAll");
                    Assert.Equal(new[] { "notes.txt", "photo.png", "scan_page00001.tif", "scan_page00002.tif" }, Ui.Items(window).OrderBy(n => n));
                    // In all-documents mode no single file is current, hence -/-.
                    Assert.Equal("-/-", Ui.Status(window));
                });
            }
        }

        [Fact]
        public void PreviewShowsEachKind()
        {
            using (var workspace = new Workspace())
            {
                Scans.Tiff(Path.Combine(workspace.Scans, "scan.tif"), 11);
                Scans.Png(Path.Combine(workspace.Scans, "photo.png"));
                File.WriteAllText(Path.Combine(workspace.Scans, "invoice.pdf"), "%PDF-1.4");
                File.WriteAllText(Path.Combine(workspace.Scans, "notes.txt"), "notes");
                Ui.Watch(window =>
                {
                    var link = Ui.Get<LinkLabel>(window, "linkLabel");
                    // Four files and four steps right: each shown item is checked by its kind.
                    for (int i = 0; i < 4; i++)
                    {
                        string item = Ui.Items(window).Single();
                        if (item == "photo.png")
                            Assert.True(Ui.Get<PictureBox>(window, "pictureBox").Visible);
                        else if (item == "invoice.pdf")
                        {
                            // A PDF is copied to load.pdf under the workspace's tmp\ScanTemp\load,
                            // and the viewer's source points to that copy.
                            Assert.Equal(Path.Combine(workspace.Folder, "tmp") + @"\ScanTemp\load\load.pdf", Ui.Get<AxAcroPDFLib.AxAcroPDF>(window, "pdfViewer").src);
                            Assert.True(File.Exists(Path.Combine(workspace.Folder, "tmp", "ScanTemp", "load", "load.pdf")));
                        }
                        else if (item == "notes.txt")
                            Assert.Equal("Click here to see notes.txt", link.Text);
                        else
                        {
                            Assert.True(Ui.Get<PictureBox>(window, "pictureBox").Visible);
                            Assert.Equal("Can't see the image? Click here to try another TIFF format.", link.Text);
                        }
                        // The link is shown for text files and TIFFs but not for pictures or PDFs.
                        Assert.Equal(item != "photo.png" && item != "invoice.pdf", link.Visible);
                        Ui.Click(window, "buttonRight");
                    }
                });
            }
        }

        [Fact]
        public void TiffLinkRewritesTheTiffWithTiffcpAndKeepsTheOriginal()
        {
            using (var workspace = new Workspace())
            {
                string scan = Path.Combine(workspace.Scans, "scan.tif");
                Scans.Tiff(scan, 11, 12);
                Ui.Watch(window =>
                {
                    // The original goes to eXpd8 BAK and the file is rewritten in place. Both
                    // copies keep page widths 11 and 12, and the list still shows two pages.
                    Ui.Call(window, "linkLabel_LinkClicked", null, null);
                    Assert.Equal(new[] { 11, 12 }, Scans.Widths(Path.Combine(workspace.Scans, "eXpd8 BAK", "scan.tif")));
                    Assert.Equal(new[] { 11, 12 }, Scans.Widths(scan));
                    Assert.Equal(Pages("scan", 2), Ui.Items(window));
                });
            }
        }

        [Fact]
        public void TiffLinkInAllDocsGoesByTheSelectedPagesFile()
        {
            using (var workspace = new Workspace())
            {
                Scans.Tiff(Path.Combine(workspace.Scans, "a.tif"), 11);
                Scans.Tiff(Path.Combine(workspace.Scans, "b.tif"), 21, 22);
                Scans.Tiff(Path.Combine(workspace.Scans, "d.tif"), 41, 42);
                Scans.Png(Path.Combine(workspace.Scans, "c.png"));
                string backups = Path.Combine(workspace.Scans, "eXpd8 BAK");
                Directory.CreateDirectory(backups);
                File.Copy(Path.Combine(workspace.Scans, "a.tif"), Path.Combine(backups, "a.tif"));
                Ui.Watch(window =>
                {
                    // b or d, whichever is listed later: never the first file
                    string later = Ui.Get<System.Collections.ArrayList>(window, "fileList").Cast<FileInfo>().Select(f => f.Name).Last(n => n == "b.tif" || n == "d.tif");
                    Ui.Click(window, "buttonListAll");
                    // Page 2 of the later file is selected while all documents are listed; the
                    // link is expected to act on that page's file.
                    Select(Ui.Get<ListBox>(window, "listImages"), Path.GetFileNameWithoutExtension(later) + "_page00002.tif");
                    Assert.True(Ui.Get<LinkLabel>(window, "linkLabel").Visible);
                    Ui.Call(window, "linkLabel_LinkClicked", null, null);
                    // Only that file joins a.tif in the backup folder. The scans folder still
                    // holds four files, so the rewrite replaced the file rather than adding one.
                    Assert.Equal(new[] { "a.tif", later }, Directory.GetFiles(backups).Select(Path.GetFileName).OrderBy(n => n));
                    Assert.Equal(4, Directory.GetFiles(workspace.Scans).Length);
                });
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedPagesAndRebuildsTheTiff()
        {
            using (var workspace = new Workspace())
            {
                string scan = Path.Combine(workspace.Scans, "scan.tif");
                Scans.Tiff(scan, 11, 12, 13);
                Ui.Watch(window =>
                {
                    var list = Ui.Get<ListBox>(window, "listImages");
                    // After the Yes answer, page 2 of 3 is deleted and the file is rebuilt from
                    // the pages of width 11 and 13.
                    Select(list, "scan_page00002.tif");
                    Ui.Click(window, "buttonDelete");
                    Assert.Equal(new[] { 11, 13 }, Scans.Widths(scan));
                    Assert.Equal(2, Ui.Items(window).Length);
                }, Ui.Answer(DialogResult.Yes));
            }
        }

        [Fact]
        public void DeleteOfASinglePageFileDeletesItAndItsBackup()
        {
            using (var workspace = new Workspace())
            {
                string scan = Path.Combine(workspace.Scans, "scan.tif");
                Scans.Tiff(scan, 11);
                Directory.CreateDirectory(Path.Combine(workspace.Scans, "eXpd8 BAK"));
                File.Copy(scan, Path.Combine(workspace.Scans, "eXpd8 BAK", "scan.tif"));
                Ui.Watch(window =>
                {
                    Ui.Click(window, "buttonDelete");
                    // Deleting the only page removes the file and its backup copy, so no file
                    // remains anywhere under the scans folder.
                    Assert.Empty(Directory.GetFiles(workspace.Scans, "*", SearchOption.AllDirectories));
                    Assert.Empty(Ui.Items(window));
                }, Ui.Answer(DialogResult.Yes));
            }
        }

        [Fact]
        public void ContextMenuDeleteRemovesTheSelectedPagesAndWholeFiles()
        {
            using (var workspace = new Workspace())
            {
                string a = Path.Combine(workspace.Scans, "a.tif"), b = Path.Combine(workspace.Scans, "b.tif");
                Scans.Tiff(b, 21, 22, 23);
                Ui.Watch(window =>
                {
                    var list = Ui.Get<ListBox>(window, "listImages");
                    // Deleting page 2 of b keeps widths 21 and 23, and the remaining pages keep
                    // their numbers 1 and 3.
                    Select(list, "b_page00002.tif");
                    Ui.Click(window, "deleteToolStripMenuItem");
                    Assert.Equal(new[] { 21, 23 }, Scans.Widths(b));
                    Assert.Equal(new[] { "b_page00001.tif", "b_page00003.tif" }, Ui.Items(window));
                    Select(list, "b_page00003.tif");
                    Ui.Click(window, "deleteToolStripMenuItem");
                    Assert.Equal(new[] { 21 }, Scans.Widths(b));

                    // A two-page a.tif is added and listed. With all documents shown, the first
                    // pages of a and b are deleted together: a keeps its 12-wide page, and b, down
                    // to its last page, is removed entirely.
                    Scans.Tiff(a, 11, 12);
                    Ui.Click(window, "refreshToolStripMenuItem");
                    Ui.Click(window, "buttonListAll");
                    Select(list, "a_page00001.tif", "b_page00001.tif");
                    Ui.Click(window, "deleteToolStripMenuItem");
                    Assert.Equal(new[] { 12 }, Scans.Widths(a));
                    Assert.False(File.Exists(b));
                }, Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.Yes));
            }
        }

        [Fact]
        public void SelectFolderStoresAndListsTheChosenFolder()
        {
            using (var workspace = new Workspace())
            {
                string other = Path.Combine(workspace.Folder, "other");
                Directory.CreateDirectory(other);
                Scans.Png(Path.Combine(other, "x.png"));
                Ui.Watch(window =>
                {
                    // The dialog's path is preset and the dialog is answered OK, so the folder is
                    // stored under ScannerFolderPath and its single PNG is listed.
                    Ui.Get<FolderBrowserDialog>(window, "folderBrowserDialog").SelectedPath = other;
                    Ui.Click(window, "selectFolderToolStripMenuItem");
                    Assert.Equal(other, Workspace.RegistryValue("ScannerFolderPath"));
                    Assert.Equal(new[] { "x.png" }, Ui.Items(window));
                }, Ui.Answer(DialogResult.OK));
            }
        }
    }
}
