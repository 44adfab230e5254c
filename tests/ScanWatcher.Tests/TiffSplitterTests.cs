/*
 * Tests the program's TiffSplitter and its file-type detection on files Scans makes inside a
 * workspace. One test splits a three-page TIFF into page files and joins two of them back in
 * reverse order, telling pages apart by width. Another shows IsSupportedTiff judging by name
 * unless its flag makes it load the file. The last calls the main window's private getFileType on
 * five files whose names and contents agree or not.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ScanWatcher.Tests
{
    public class TiffSplitterTests
    {
        [Fact]
        public void SplitWritesEachPageInOrderAndJoinAppendsThemInTheGivenOrder()
        {
            using (var workspace = new Workspace())
            using (var splitter = new TiffSplitter())
            {
                string scan = Path.Combine(workspace.Scans, "scan.tif");
                Scans.Tiff(scan, 11, 12, 13);
                Assert.Equal(3, splitter.NoOfPages(scan));

                // The test expects {1} to give the source name without extension, {3} a five-digit
                // page number counting from 1 and {2} the extension, so the second page becomes
                // scan_page00002.tif.
                splitter.SplitTiff(scan, Path.Combine(workspace.Folder, "{1}_page{3}{2}"));
                var pages = new[] { 1, 2, 3 }.Select(i => Path.Combine(workspace.Folder, "scan_page0000" + i + ".tif")).ToList();
                Assert.Equal(new[] { 12 }, Scans.Widths(pages[1]));

                string joined = Path.Combine(workspace.Folder, "joined.tif");
                // The pages are passed as the third and the first, so the joined widths must come
                // out 13 then 11.
                splitter.JoinTiff(new List<string> { pages[2], pages[0] }, joined);
                Assert.Equal(new[] { 13, 11 }, Scans.Widths(joined));
            }
        }

        [Fact]
        public void IsSupportedTiffGoesByTheNameAndOnlyWithTryLoadByTheContent()
        {
            using (var workspace = new Workspace())
            using (var splitter = new TiffSplitter())
            {
                string scan = Path.Combine(workspace.Scans, "scan.tif"), broken = Path.Combine(workspace.Scans, "broken.tif");
                Scans.Tiff(scan, 11);
                File.WriteAllText(broken, "not a tiff");
                Assert.True(splitter.IsSupportedTiff(scan, true));
                // With the flag false, text content passes on its .tif name alone; with true,
                // loading the file fails and the answer is false.
                Assert.True(splitter.IsSupportedTiff(broken, false));
                Assert.False(splitter.IsSupportedTiff(broken, true));
                // This file was never made, so false here comes from its name alone.
                Assert.False(splitter.IsSupportedTiff(Path.Combine(workspace.Scans, "photo.png"), false));
            }
        }

        [Fact]
        public void FileKindsAreToldApart()
        {
            using (var workspace = new Workspace())
            {
                var kinds = new Dictionary<string, string>();
                Scans.Tiff(Path.Combine(workspace.Folder, "scan.TIFF"), 11);
                Scans.Png(Path.Combine(workspace.Folder, "photo.png"));
                File.WriteAllText(Path.Combine(workspace.Folder, "invoice.pdf"), "%PDF-1.4");
                File.WriteAllText(Path.Combine(workspace.Folder, "notes.txt"), "notes");
                File.WriteAllText(Path.Combine(workspace.Folder, "fake.jpg"), "not an image");
                // getFileType is called from the script so it runs on the UI thread with the main
                // window open on this workspace.
                Ui.Watch(window =>
                {
                    foreach (string name in new[] { "scan.TIFF", "photo.png", "invoice.pdf", "notes.txt", "fake.jpg" })
                        kinds[name] = Ui.Call(window, "getFileType", Path.Combine(workspace.Folder, name)).ToString();
                });
                // Relies on kinds.Values keeping insertion order; the upper-case TIFF extension is
                // still recognised, while fake.jpg with text content is unsupported, so content
                // counts as well as extension.
                Assert.Equal("TIFFTYPE IMAGETYPE PDFTYPE UNSUPPORTEDTYPE UNSUPPORTEDTYPE", string.Join(" ", kinds.Values));
            }
        }
    }
}
