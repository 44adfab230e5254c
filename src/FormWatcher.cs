/*
 * Drives a window that previews the files of a watched scan folder and attaches them to cases in a
 * database. actualizeFiles reads the folder, which comes from the registry or the Select Folder
 * menu. actualizeList then lists one file, or with All Docs every file, in listImages: a supported
 * TIFF is split into page files in a per-file temp folder and listed page by page, and any other
 * file is listed as one item. listImages is kept in step with imagesHashTable, listedFilesList and
 * ListedFilesWithPos, so a list index leads to the item's path and to its scanned file's index in
 * fileList. Selecting an item previews a temp copy; attaching writes database rows and copies the
 * file or the joined TIFF pages into a numbered document folder, and deleting pages rebuilds the
 * TIFF from the remaining ones. When minimized, the form lives in the tray and a timer watches the
 * folder for changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Linq;
using CommonHelpers;

namespace ScanWatcher
{
    public partial class FormWatcher : System.Windows.Forms.Form
    {
        /// <summary>
        /// Folder name appended to a scanned file's directory to form the subfolder that keeps a
        /// TIFF's copy from before conversion. It starts with a backslash, so C:\Scans\a.tif gets
        /// its backup at C:\Scans plus this name plus \a.tif. actualizeFiles reads only the top
        /// level of the folder, so files in this subfolder are never listed.
        /// </summary>
        const string strBackupDirName = @"\eXpd8 BAK";

        #region Variables Declarations
        /// <summary>
        /// Result of getFileType. It decides whether an item is split into pages, shown in the PDF
        /// viewer, shown in the picture box, or offered only through the open-with link.
        /// </summary>
        enum ScannedItemType : int { TIFFTYPE = 0, IMAGETYPE, PDFTYPE, UNSUPPORTEDTYPE }
        /// <summary>
        /// Action carried in linkLabel.Tag and run by LaunchShellCommand when the link is clicked.
        /// </summary>
        enum ShellAction { OpenCurrentFile, ConvertTiff }
        /// <summary>
        /// Watched scan folder, set by actualizeFiles and reused by refresh, delete and the timer.
        /// </summary>
        private DirectoryInfo dir;
        /// <summary>
        /// A new DirectoryInfo is built on each timer tick, so the folder's LastWriteTime is read
        /// afresh.
        /// </summary>
        private DirectoryInfo dir1;
        /// <summary>
        /// Per-file temp folders, indexed like fileList. actualizeFiles reallocates the array at
        /// fileList.Count entries, and actualizeList fills the slot of each file it lists, so a
        /// slot stays null until its file has been listed.
        /// </summary>
        private DirectoryInfo[] dirTemp;
        /// <summary>
        /// Time of the previous check; the timer compares the folder's last write time against it.
        /// </summary>
        private DateTime lastCheck;
        /// <summary>
        /// FileInfo of each file at the top level of the watched folder; filePos and
        /// FileWithPos.Position index into it.
        /// </summary>
        private ArrayList fileList;
        /// <summary>
        /// Holds one entry per item in listImages, appended in step with it: the file name for a
        /// non-TIFF file and a FileInfo for each TIFF page. actualizeList relies on its count
        /// matching the list's item count.
        /// </summary>
        private ArrayList listedFilesList;
        /// <summary>
        /// True after All Docs lists every file at once. Items from several files then share
        /// listImages, and their source file is found through ListedFilesWithPos instead of
        /// filePos.
        /// </summary>
        private bool allListed;
        private int numberOfFiles;
        /// <summary>
        /// Index in fileList of the file shown in single-file mode; the Prev and Next buttons wrap
        /// it around.
        /// </summary>
        private int filePos;
        /// <summary>
        /// Path of the item last displayed or linked. LaunchShellCommand opens it and
        /// attachAndActualize checks its type; while it is empty, the shell actions do nothing.
        /// </summary>
        private string actualImagePath;
        /// <summary>
        /// Maps a listImages index to the full path of that item; the handlers look it up with
        /// SelectedIndex.
        /// </summary>
        private Hashtable imagesHashTable;
        /// <summary>
        /// Attach dialog opened by attachStart; attachDocument reads the synopsis, date, status,
        /// type and group from it.
        /// </summary>
        private FormMessageText formMesText;
        /// <summary>
        /// Current user name, stored in the registry; FormWatcher_Load exits the program when it is
        /// empty.
        /// </summary>
        private string _streXpd8User;
        /// <summary>
        /// Counts the joins made by joinSelected.
        /// </summary>
        private int contExternal;
        /// <summary>
        /// Pairs a listed item's file with the fileList index of the scanned file it came from.
        /// </summary>
        private struct FileWithPos {public FileInfo CurrentFile; public int Position;}
        /// <summary>
        /// FileWithPos entries appended in step with listImages items, so the entries of one file
        /// sit together. Deletion and TIFF conversion map a list index to its source file through
        /// it.
        /// </summary>
        private ArrayList ListedFilesWithPos;
        /// <summary>
        /// Checks for a newer program version on Load and each time the window is restored from the
        /// tray.
        /// </summary>
        private VersionChecker versionChecker;
        #endregion
        #region Form Designer Variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Multi-select list of the items of the shown file, or of all files. Its indices key
        /// imagesHashTable and line up with listedFilesList and ListedFilesWithPos.
        /// </summary>
        private System.Windows.Forms.ListBox listImages;
        /// <summary>
        /// Started by becomeSmall and stopped by becomeBig; InitializeComponent sets its interval
        /// to 30 seconds.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.TextBox textSearch;
        private ComboBox comboSearchBy;
        private Label label3;
        private Button buttonRefresh;
        private LinkLabel linkLabel;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem selectFolderToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem toolStripChangeUser;
        private ToolStripSeparator toolStripSeparator1;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel6;
        private Button AttachButton;
        private ContextMenuStrip contextMenuImages;
        private ToolStripMenuItem attachToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        /// <summary>
        /// Case list; each item's Tag holds the Case_ID that attachStart and attachDocument read
        /// back.
        /// </summary>
        private ListView listCases;
        private ColumnHeader FileName;
        private ColumnHeader FileCode;
        private TableLayoutPanel tableLayoutPanel5;
        private Button buttonLeft;
        private Button buttonRight;
        private Button buttonListAll;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private Button buttonDelete;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem aboutScanWatcherToolStripMenuItem;
        private ContextMenuStrip contextMenuIcon;
        private ToolStripMenuItem toolStripShow;
        private ToolStripMenuItem toolStripExit;
        private ToolStripSeparator toolStripSeparator2;
        private Panel panel5;        
        private PictureBox pictureBox;    
        private Label label6;
        private Label label7;   
        private ComboBox comboSearchByOwner;
        private Button cmdSearch;
        /// <summary>
        /// PDF control docked in panel5 over the picture box; actualizePage shows only one of the
        /// two at a time.
        /// </summary>
        private AxAcroPDFLib.AxAcroPDF pdfViewer;
        private Label lblPreview;
        private StatusStrip status;
        private ToolStripStatusLabel lblCurrentUser;
        private ToolStripStatusLabel lblUserName;
        private ToolStripStatusLabel lblSplit1;
        private ToolStripStatusLabel lblCurrentFolder;
        private ToolStripStatusLabel lblCurrentFolderName;
        private ToolStripStatusLabel lblCopyRight;
        private ToolStripStatusLabel lblSplitter3;
        private ToolStripStatusLabel lblPage;
        private ToolStripStatusLabel lblFileNumber;
        private ToolStripStatusLabel lblOf;
        private ToolStripStatusLabel lblFiles;
        private Panel panelSearch;
        private Panel panelSearchBy;
        private ComboBox comboSearchByCategory;
        private CheckBox checkBoxClosedFiles;
        private ColumnHeader Category;

        #endregion
        #region Constructor
        /// <summary>
        /// Builds the form, reads the folder and user from the registry, and fills the case list
        /// and the filter combos. Any exception stops the remaining setup and is shown in a message
        /// box, and the form is still created.
        /// </summary>
        public FormWatcher()
        {
            versionChecker = new VersionChecker();
            try
            {

                InitializeComponent();
                AppHelpers.TranslateForm(this);
                AppHelpers.TranslateToolStrip(this.contextMenuIcon);
                AppHelpers.TranslateToolStrip(this.contextMenuImages);

                // These defaults hold until getDataFromRegistry overwrites them. If it throws
                // before reading the user, the user stays "user", so Load does not exit.
                _streXpd8User = "user";
                contExternal = 0;
                actualImagePath = "";

                // Preselects the file-name search; cmdSearch treats the first item as the
                // Case_Name search.
                comboSearchBy.SelectedItem = comboSearchBy.Items[0];

                // The collections must exist before getDataFromRegistry, which loads the folder
                // through actualizeFiles.
                fileList = new ArrayList();
                listedFilesList = new ArrayList();
                ListedFilesWithPos = new ArrayList();
                imagesHashTable = new Hashtable();
                getDataFromRegistry();
                lblUserName.Text = _streXpd8User;
                numberOfFiles = fileList.Count;
                allListed = false;
                // populateCaseList reads Case_Name, File_Code, acaccountcode, item and Case_ID
                // from the joined rows; the initial list holds open cases only.
                populateCaseList("SELECT * FROM Cases INNER JOIN ItemList ON Cases.Case_Category_ID = ItemList.ID WHERE Cases.Case_Status = 'Open'");

                //load "All" in search by category
                comboSearchByCategory.Items[0] = AppHelpers.GetTranslation((string)comboSearchByCategory.Items[0]);
                // Categories are appended after the translated All item, which stays at index 0;
                // cmdSearch treats that translated text as no filter.
                importListToCombobox("SELECT Item From ItemList WHERE Item_Type='CaseType' ORDER BY Item ASC", "Category");

                //load "All" in search by file owner
                comboSearchByOwner.Items[0] = AppHelpers.GetTranslation((string)comboSearchByOwner.Items[0]);
                // "Owner" selects the owner combo; importListToCombobox treats any kind other than
                // "Category" this way.
                importListToCombobox("select user_name from [User] where user_status = 1 order by User_Name", "Owner");

                //Translate search criterias
                for (int i = 0; i < comboSearchBy.Items.Count; i++)
                {
                    // Items are replaced in place, so their order is kept and index 0 still means
                    // a file-name search in cmdSearch.
                    comboSearchBy.Items[i] = AppHelpers.GetTranslation((string)comboSearchBy.Items[i]);
                }

            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show(AppHelpers.GetTranslation("Application failed to start. System error message:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region Form Methods

        /// <summary>
        /// Loads the scan folder and user from the program's key under HKCU\SOFTWARE, writing
        /// defaults for missing values, then lists the folder and confirms the user exists in the
        /// [User] table. A missing folder throws a translated message. An unknown user opens the
        /// user selection dialog, and cancelling it empties the user so Load closes the program.
        /// </summary>
        private void getDataFromRegistry()
        {
            // OpenSubKey with true opens the key for writing, which CreateSubKey and SetValue
            // below need.
            RegistryKey software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            RegistryKey exepd8Key = software.OpenSubKey(@"zenreDex\zenreDex Scan Watcher", true);
            if (exepd8Key == null)
            {
                exepd8Key = software.CreateSubKey(@"zenreDex\zenreDex Scan Watcher");
            }

            // A new key gets the path C:\ and the user "user"; the path still has to pass the
            // Directory.Exists check below.
            if (exepd8Key.GetValue("ScannerFolderPath") == null)
            {
                exepd8Key.SetValue("ScannerFolderPath", "C:\\");
            }
            if (exepd8Key.GetValue("ScannerUser") == null)
            {
                exepd8Key.SetValue("ScannerUser", "user");
            }
            string folderPath = (string)exepd8Key.GetValue("ScannerFolderPath");

            if (!Directory.Exists(folderPath))
                throw new Exception(AppHelpers.GetTranslation("Scanned items folder is not available. Please specify your scanned items folder using File -> Select Folder menu"));

            // The folder is listed before the user is read and checked.
            actualizeFiles(folderPath);
            _streXpd8User = (string)exepd8Key.GetValue("ScannerUser");
            exepd8Key.Close();
            software.Close();
            // Quotes in the name are doubled so it fits in the SQL literal, and a null user counts
            // as empty.
            if ((int)SysHelpers.Select("select count(1) from [User] where [User_Name] = '" + (_streXpd8User ?? "").Replace("'", "''") + "'").Rows[0][0] == 0)
            {
                MessageBox.Show(AppHelpers.GetTranslation("Selected user does not exist. Please select another user."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Only the Cancel result is handled here; any other result leaves the user as the
                // dialog set it.
                FormSelectUser formSelectUser = new FormSelectUser(this);
                if (formSelectUser.ShowDialog(this) == DialogResult.Cancel)
                {
                    MessageBox.Show(AppHelpers.GetTranslation("Program will now exit"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // An empty user makes FormWatcher_Load exit the program.
                    _streXpd8User = "";
                }
            }
        }

        /// <summary>
        /// Empties listImages together with the three collections kept in step with it, so their
        /// indices stay aligned, and hides the link.
        /// </summary>
        private void clearImageList()
        {
            linkLabel.Hide();
            imagesHashTable.Clear();
            listImages.Items.Clear();
            listedFilesList.Clear();
            ListedFilesWithPos.Clear();
        }

        /// <summary>
        /// For a file no viewer can show, hides both viewers and offers a link that opens the file
        /// with its default program. actualImagePath is set because LaunchShellCommand opens that
        /// path.
        /// </summary>
        private void showOpenWithLink(string path)
        {
            pictureBox.Hide();
            pdfViewer.Hide();
            actualImagePath = path;
            FileInfo info = new FileInfo(path);
            linkLabel.Tag = ShellAction.OpenCurrentFile;
            linkLabel.Text = AppHelpers.GetTranslation("Click here to see") + " " + info.Name;
            linkLabel.Show();
        }

        /// <summary>
        /// Offers the TIFF conversion link for the scanned file at path, unless its backup copy
        /// already exists. A backup means the conversion has already run, and LaunchShellCommand
        /// would not run it again.
        /// </summary>
        private void showFixTiffLink(string path)
        {
            string tiffOriginalPath = Path.GetDirectoryName(path) + FormWatcher.strBackupDirName;
            string tiffBackupFilePath = tiffOriginalPath + "\\" + Path.GetFileName(path);

            if (File.Exists(tiffBackupFilePath)) return;

            linkLabel.Tag = ShellAction.ConvertTiff;
            linkLabel.Text = AppHelpers.GetTranslation("Can't see the image? Click here to try another TIFF format.");
            linkLabel.Show();
        }
        /// <summary>
        /// Shows the item selected in listImages. PDFs go to pdfViewer; images and supported TIFF
        /// pages go to pictureBox. Each is shown from a copy under the temp folder rather than from
        /// the scanned file. On error it hides both viewers and rethrows to the calling handler.
        /// </summary>
        private void actualizePage()
        {

            try
            {
                // With nothing selected, both viewers are cleared; this is how an empty folder
                // ends up with a blank preview.
                if (listImages.SelectedItem == null)
                {
                    pictureBox.Hide();
                    pdfViewer.src = "";
                    pdfViewer.Hide();
                    return;
                }

                FileInfo info = new System.IO.FileInfo(imagesHashTable[listImages.SelectedIndex].ToString());

                // A file removed since it was listed leaves the previous preview on screen.
                if (!info.Exists) return;

                linkLabel.Visible = false;

                actualImagePath = info.FullName;
                ScannedItemType type = getFileType(actualImagePath);

                if (type == ScannedItemType.PDFTYPE)
                {
                    // Every PDF is copied to the same load.pdf, which is overwritten on each
                    // selection.
                    string tmpPDFPath = Program.TempPath + "\\ScanTemp\\load\\load.pdf";
                    if (File.Exists(tmpPDFPath))
                    {
                        // File.Copy with overwrite fails on a read-only target, so the attributes
                        // are reset first.
                        File.SetAttributes(tmpPDFPath, System.IO.FileAttributes.Normal);
                    }
                    File.Copy(actualImagePath, tmpPDFPath, true);
                    pdfViewer.src = tmpPDFPath;
                    pictureBox.Hide();
                    // The viewer is sized to its parent panel before it is shown.
                    pdfViewer.SetBounds(0, 0, pdfViewer.Parent.Width, pdfViewer.Parent.Height);
                    pdfViewer.Visible = true;
                    pdfViewer.Show();
                }
                else
                {
                    pdfViewer.src = "";
                    pdfViewer.Hide();
                    if (getFileType(actualImagePath) != ScannedItemType.UNSUPPORTEDTYPE)
                    {
                        // The copy keeps the source extension, such as load.jpg for a .jpg. An
                        // existing copy is deleted first because this File.Copy call does not
                        // overwrite.
                        string tmpImagePath = Program.TempPath + "\\ScanTemp\\load\\load" + Path.GetExtension(actualImagePath);
                        if (File.Exists(tmpImagePath))
                        {
                            File.Delete(tmpImagePath);
                        }
                        File.Copy(actualImagePath, tmpImagePath);
                        pictureBox.Load(Path.GetFullPath(tmpImagePath));
                        pictureBox.Show();
                    }
                }
            }
            catch (Exception)
            {
                pictureBox.Hide();
                pdfViewer.src = "";
                pdfViewer.Hide();
                // Rethrown so the caller's handler logs and reports the error.
                throw;
            }
        }

        /// <summary>
        /// Appends the items of fileList[filePos] to listImages and the parallel collections: a
        /// non-TIFF file gives one item, and a supported TIFF gives one item per page split into
        /// its temp folder. pRefreshTemp forces a fresh split even when pages from an earlier split
        /// exist. Each new item is selected, and listImages allows several selected items. The
        /// selection handler previews only while one item is selected, so the first item listed
        /// stays on screen.
        /// </summary>
        private void actualizeList(bool pRefreshTemp)
        {
            if (fileList.Count > 0)
            {
                linkLabel.Hide();
                if (!allListed)
                {
                    // In All Docs mode the counter shows "-" instead, set by buttonListAll_Click.
                    lblFileNumber.Text = Convert.ToString(filePos + 1);
                    lblFiles.Text = fileList.Count.ToString();
                }

                string path = ((FileInfo)fileList[filePos]).FullName;
                // Anything that is not a TIFF is listed as a single item
                if (getFileType(path) != ScannedItemType.TIFFTYPE)
                {
                    FileInfo fi = (FileInfo)fileList[filePos];
                    listImages.Items.Add(fi.Name);
                    listedFilesList.Add(fi.Name);
                    FileWithPos newItem = new FileWithPos();
                    newItem.CurrentFile = fi;
                    newItem.Position = filePos;
                    ListedFilesWithPos.Add(newItem);
                    imagesHashTable.Add(listImages.Items.Count - 1, fi.FullName);
                    listImages.SetSelected(listImages.Items.Count - 1, true);
                    // A non-TIFF file also gets an empty hidden temp folder. buttonDelete_Click
                    // counts the files in it, and finding no pages there leads to deleting the
                    // scanned file itself.
                    Directory.CreateDirectory(Program.TempPath + "\\ScanTemp\\" + fi.Name);
                    dirTemp[filePos] = new System.IO.DirectoryInfo(Program.TempPath + "\\ScanTemp\\" + fi.Name);
                    dirTemp[filePos].Attributes = FileAttributes.Hidden;
                }
                else
                { // we know we're looking at a TIFF, now refreshTemp for position filePos.

                    // Item count before this file's pages are added; the loop at the end starts
                    // from here.
                    int filesCount = listImages.Items.Count;

                    FileInfo fi = (FileInfo)fileList[filePos];
                    actualImagePath = fi.FullName;
                    Directory.CreateDirectory(Program.TempPath + "\\ScanTemp\\" + fi.Name);

                    dirTemp[filePos] = new DirectoryInfo(Program.TempPath + "\\ScanTemp\\" + fi.Name);
                    dirTemp[filePos].Attributes = FileAttributes.Hidden;

                    // Pages left by an earlier split, sorted by name so they list in page order.
                    ArrayList currentFileTmpDir = new ArrayList(dirTemp[filePos].GetFiles().OrderBy(f => f.Name).ToArray());
                    if (pRefreshTemp || currentFileTmpDir.Count == 0)
                    {
                        foreach (FileInfo page in currentFileTmpDir)
                            page.Delete(); // pages of an earlier split would be listed beside the new ones
                        var splitter = new TiffSplitter();

                        try
                        {
                            // The target is TiffSplitter's naming template; the pages are written
                            // into this file's temp folder.
                            splitter.SplitTiff(fi.FullName, dirTemp[filePos].FullName + "\\{1}_page{3}{2}");
                            // Sorted by name, as in the reuse branch, so the pages are listed in
                            // the same order either way.
                            listedFilesList.AddRange(dirTemp[filePos].GetFiles().OrderBy(f => f.Name).ToArray());
                        }
                        finally
                        {
                            if (splitter != null)
                                splitter.Dispose();
                        }

                        //create a temporal structure
                        ArrayList helpList = new ArrayList();
                        // One FileWithPos per page, each pointing back to filePos so later actions
                        // can find the scanned file.
                        helpList.AddRange(dirTemp[filePos].GetFiles());
                        for (int i = 0; i < helpList.Count; i++)
                        { //this for is only for add the images already threated to list
                            FileWithPos act = new FileWithPos();
                            act.CurrentFile = (FileInfo)helpList[i];
                            act.Position = filePos;
                            ListedFilesWithPos.Add(act);
                        }
                        helpList.Clear();
                    }
                    else
                    {
                        listedFilesList.AddRange(currentFileTmpDir);
                        //This for is only for add the images already threated to list
                        for (int j = 0; j < currentFileTmpDir.Count; j++)
                        {
                            FileWithPos act = new FileWithPos();
                            act.CurrentFile = (FileInfo)currentFileTmpDir[j];
                            act.Position = filePos;
                            ListedFilesWithPos.Add(act);
                        }
                    }

                    // Finally, add the files to the lsb imagesHashTable
                    for (int i = filesCount; i < listedFilesList.Count; i++)
                    {
                        fi = (FileInfo)listedFilesList[i];
                        listImages.Items.Add(fi.Name);
                        imagesHashTable.Add(listImages.Items.Count - 1, fi.FullName);
                        listImages.SetSelected(listImages.Items.Count - 1, true);
                    }

                }
            }
            else
            {
                // With no files, actualizePage finds no selection and blanks both viewers.
                clearImageList();
                actualizePage();
            }
        }

        /// <summary>
        /// Reloads the folder at path. It resets filePos to the first file, re-reads the top-level
        /// files, reallocates dirTemp to match, clears the list and lists the first file. It has to
        /// run before actualizeList whenever the folder may have changed, because dirTemp and
        /// fileList indices must agree.
        /// </summary>
        private void actualizeFiles(string path)
        {
            dir = new DirectoryInfo(path);
            lblCurrentFolderName.Text = path;
            filePos = 0;
            fileList.Clear();
            fileList.AddRange(dir.GetFiles());
            lblFiles.Text = fileList.Count.ToString();
            // The counter reads 1 of n, or 0 of 0 for an empty folder.
            lblFileNumber.Text = fileList.Count > 0 ? "1" : "0";
            dirTemp = new DirectoryInfo[fileList.Count];

            clearImageList();
            listedFilesList.Clear();
            ListedFilesWithPos.Clear();

            //Butons for TIFF pagination
            if (fileList.Count < 2)
            {
                buttonLeft.Hide();
                buttonRight.Hide();
            }
            else
            {
                buttonLeft.Show();
                buttonRight.Show();
            }


            Directory.CreateDirectory(Program.TempPath + "\\openTemp");

            actualizeList(false);

            // openTemp, where joinSelected writes joint.tif, is deleted with its contents and
            // recreated hidden, so each reload starts with it empty.
            if (Directory.Exists(Program.TempPath + "\\openTemp"))
            {
                Directory.Delete(Program.TempPath + "\\openTemp", true);
            }


            Directory.CreateDirectory(Program.TempPath + "\\openTemp");
            DirectoryInfo tempDir = new DirectoryInfo(Program.TempPath + "\\openTemp");
            tempDir.Attributes = FileAttributes.Hidden;

        }

        /// <summary>
        /// Returns the default time entry and its cost for pUser, from the user's rate and the
        /// global time unit and quantity. With unit "mins", quantity 6 and rate 150, it gives 0
        /// hours, 6 minutes and a cost of 0.1 × 150 = 15. With "hrs" and quantity 2, it gives 2
        /// hours, 0 minutes and 300. The unit is matched ignoring case, and any other unit throws.
        /// </summary>
        private void GetDefaultTimeAndBilling(string pUser, out int pHours, out int pMins, out decimal pCost)
        {
            // A user with no row makes Rows[0] throw; a null rate counts as 0.
            decimal _rate = (decimal)SysHelpers.Select("select isnull(rate, 0) as [Rate] from [User] where [User_Name]='" + (pUser ?? "").Replace("'", "''") + "'").Rows[0]["Rate"];
            DataTable gtf = SysHelpers.Select("select TOP 1 Time_Units, Unit_Quantity from [Global_Settings]");
            string _timeUnit = gtf.Rows[0]["Time_Units"].ToString();
            var _unitQuant = (int)gtf.Rows[0]["Unit_Quantity"];

            switch (_timeUnit.ToLower())
            {
                case "mins":
                    pHours = 0;
                    pMins = _unitQuant;
                    // The division is done in double before the result is converted back to
                    // decimal.
                    pCost = (decimal)((double)_unitQuant / 60.0) * _rate;
                    break;
                case "hrs":
                    pHours = _unitQuant;
                    pMins = 0;
                    pCost = _rate * (decimal)pHours;
                    break;
                default:
                    throw new Exception(string.Format("{0} not supported as time unit", _timeUnit));
            }
        }

        /// <summary>
        /// Records the document against the focused case and copies the file into the document
        /// store. It writes one row to SingleCase_NoteDoc and one to NoteDocCentralTB, commits,
        /// then copies attachFile into a folder chosen by the document number. Its inputs come from
        /// the attach dialog in formMesText and from the user's billing defaults.
        /// </summary>
        private void attachDocument(FileInfo attachFile)
        {
            string synopsis = formMesText.getText();
            // The dialog's date is embedded as a CONVERT(DATETIME, ...) expression in both
            // inserts.
            string synopsisDate = "CONVERT(DATETIME,'" + formMesText.getDate() + "')";
            ListViewItem act = listCases.FocusedItem;
            // Tag holds the Case_ID set by populateCaseList; it is read from the focused item, not
            // the selected one.
            int insertedCaseID = (int)act.Tag;

            int noteDocID = AppHelpers.GetGlobalParm("NoteDoc_ID", "Global_Parms");
            int docID = AppHelpers.GetGlobalParm("docnumber", "Parms_Para");

            string extension = Path.GetExtension(attachFile.FullName);
            // Splitting on every invalid file-name character plus backslash, colon and question
            // mark, then joining the parts, drops those characters: "Invoice: 3/4?" becomes
            // "Invoice 34".
            string fileSynopsis = string.Concat(synopsis.Split(Path.GetInvalidFileNameChars().Concat(@"\:?").ToArray())); // the synopsis as the document's file name can hold it
            // Starts null; both inserts pass it by reference, and afterwards it holds the
            // transaction committed below.
            object noTran = null;
            decimal _cost = new Decimal(0);
            int caseCategory = AppHelpers.GetCaseCategoryID(insertedCaseID);
            int _hours = 0;
            int _mins = 0;
            string sqlUser = (_streXpd8User ?? "").Replace("'", "''");

            GetDefaultTimeAndBilling(_streXpd8User, out _hours, out _mins, out _cost);

            // Doc_Title is the cleaned synopsis plus " Scanned", cut so the extension still fits
            // in 255 characters: with .tif, that is 251 characters plus 4. The cost is written as
            // its integer part, a dot and its fraction digits inside convert(money, ..., 103).
            SysHelpers.ExecuteNonQuery("INSERT INTO SingleCase_NoteDoc (Case_ID, NoteDoc_ID, NoteBy, Alarm_ID, Date_Created, Synopsis, Doc_Title, Doc_Number, Time_Units, Hours, Minutes, Cost, Outlay, Doc_Status, Activity_Type, Activity_Group) VALUES ("
                   + insertedCaseID + "," + noteDocID + ",'" + sqlUser + "', 0 ," + synopsisDate + " ,'" + AppHelpers.Left(synopsis ?? "", 255).Replace("'", "''") + "','"
                   + (AppHelpers.Left(fileSynopsis + " Scanned", (255 - extension.Length)) + extension).Replace("'", "''") + "'," + docID + ", '1', " + _hours + ", " + _mins + ", convert(money, '"
                   + (int)_cost + "." + AppHelpers.GetFractionDigits(_cost) + "', 103), 0," + AppHelpers.GetActivityStatusID(formMesText.getStatus()) + "," + AppHelpers.GetActivityTypeID(formMesText.getType()) + "," + AppHelpers.GetActivityGroupID(formMesText.getGroup(), caseCategory) + ")",
                   true, ref noTran);

            SysHelpers.ExecuteNonQuery("INSERT INTO NoteDocCentralTB (Case_ID, Note_Doc_ID, User_Name, Date_Created, Synopsis, Reference_No, Time_Units, Hours, Minutes, Cost, Outlay) VALUES ("
                     + insertedCaseID + "," + noteDocID + ",'" + sqlUser + "'," + synopsisDate + ",'" + AppHelpers.Left("Scanned " + synopsis, 255).Replace("'", "''")
                     + "','" + docID + "', '1', " + _hours + ", " + _mins + ", convert(money, '" + (int)_cost + "." + AppHelpers.GetFractionDigits(_cost) + "', 103), 0)",
                     true, ref noTran);

            ((System.Data.Common.DbTransaction)noTran).Commit();


            // Documents are stored in folders of 500 numbers. For docID 1234, counter goes 500,
            // 1000, 1500 and stops, giving folder "1000"; docID 499 gives "0" and docID 500 gives
            // "500".
            long counter = 500;
            string path = "";
            while (docID >= counter)
            { //to get the number of the directory doc where save the scan
                counter = counter + 500;

            }
            string actualDir = Convert.ToString(counter - 500);

            // A bare drive letter gets its colon, so "D" becomes "D:".
            string exePathDrive = AppHelpers.GetDrive();
            if (exePathDrive.Length == 1)
            {
                exePathDrive = exePathDrive + ":";
            }

            Directory.CreateDirectory(exePathDrive + "\\PractPro\\doc\\" + actualDir);
            // The file name is the docID followed directly by the same cut title used in
            // Doc_Title: 1234 with "Invoice Scanned" and .tif gives 1234Invoice Scanned.tif.
            path = exePathDrive + "\\PractPro\\doc\\"
            + actualDir + "\\" + docID + AppHelpers.Left(fileSynopsis + " Scanned", (255 - extension.Length))
            + extension;

            // CopyTo without overwrite throws if a file with this name already exists.
            attachFile.CopyTo(path);
            // For a TIFF, attachFile is the joined file in openTemp, so only that temporary file
            // is removed; the scanned file stays in the folder.
            if (getFileType(attachFile.FullName) == ScannedItemType.TIFFTYPE)
            {
                attachFile.Delete();
            }
            MessageBox.Show(this, AppHelpers.GetTranslation("Document successfully attached"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Attaches what is selected in listImages. A non-TIFF item is attached as it is, while
        /// TIFF pages are first joined into one file by joinSelected. The type comes from
        /// actualImagePath, the item last shown. Does nothing when no item is selected.
        /// </summary>
        public void attachAndActualize()
        {
            if (listImages.SelectedItems.Count > 0)
            {
                if (getFileType(actualImagePath) != ScannedItemType.TIFFTYPE)
                {
                    attachDocument(new FileInfo(actualImagePath));
                }
                else
                {
                    FileInfo joinedFile = joinSelected();
                    attachDocument(joinedFile);
                }
            }
        }

        /// <summary>
        /// Joins the page files of all selected items into openTemp\joint.tif and returns it. In
        /// single-file mode the pages come from the current file's temp folder. In All Docs mode
        /// each selected name is searched in every file's temp folder, and each match is added.
        /// With nothing selected it shows a message and returns the initial FileInfo unchanged.
        /// </summary>
        public FileInfo joinSelected()
        {
            FileInfo joinedFile = new FileInfo("C:/fsyhsnrywy");

            if (listImages.SelectedItems.Count > 0)
            {

                System.Windows.Forms.ListBox.SelectedObjectCollection selectedItemsArray = listImages.SelectedItems;

                var fileNames = new List<string>(); // Needs to be List for JoinTiff

                FileInfo t = null;
                string file = "";
                for (int i = 0; i < selectedItemsArray.Count; i++)
                {
                    if (allListed)
                    { //if all are in hashtable
                        for (int j = 0; j < fileList.Count; j++)
                        { // find them
                            // DirectoryInfo converts to the path it was created with, so this
                            // builds the folder path plus the page name.
                            file = dirTemp[j] + "\\" + ((string)selectedItemsArray[i]);
                            t = new FileInfo(file);
                            if (t.Exists)
                            {
                                fileNames.Add(file);
                            }
                        }
                    }
                    else
                    { // this is easier, who cares if it exists, it must! saves copying the items
                        file = dirTemp[filePos] + "\\" + ((string)selectedItemsArray[i]);
                        fileNames.Add(file);
                    }
                }


                // Every join writes to the same path in openTemp.
                using (TiffSplitter splitter = new TiffSplitter())
                {
                    joinedFile = new FileInfo(Program.TempPath + "\\openTemp\\joint.tif");
                    splitter.JoinTiff(fileNames, joinedFile.FullName);
                }

                contExternal++;
                fileNames.Clear();
            }
            else
            {
                MessageBox.Show(AppHelpers.GetTranslation("There are no documents listed"), this.Text);
            }
            return joinedFile;
        }
        /// <summary>
        /// Returns the name of the folder that directly contains the file. For C:\a\bb\c.tif,
        /// lastIndex is 7; scanning back counts 2 characters and stops at the backslash at 4, and
        /// Substring(5, 2) gives "bb".
        /// </summary>
        private string getRootFileName(string path)
        {
            //ex: /loel/dfgd/dfhgh/hh/hh.loc
            int lastIndex = path.LastIndexOf("\\");

            int counter2 = 0;
            int counter = 0;
            for (int i = lastIndex - 1; i > 0; i--)
            {
                if (path[i].Equals('\\'))
                {
                    counter2 = i;
                    break;
                }
                counter++;
            }
            return path.Substring(counter2 + 1, counter);
        }

        /// <summary>
        /// Applies a deletion plan in which boolArrayList holds one bool[] per fileList entry, with
        /// one flag per page. A file with all flags set is deleted, one with some flags set is
        /// rebuilt from its unmarked pages, and one with none is left alone. The folder is reloaded
        /// at the end.
        /// </summary>
        private void deleteFiles(ArrayList boolArrayList)
        {
            bool[] selected;
            FileInfo file;
            int elementsMarked;
            // boolArrayList must have an entry for every file in fileList, as
            // deleteToolStripMenuItem_Click builds it.
            for (int i = 0; i < fileList.Count; i++)
            {
                elementsMarked = 0;
                selected = (bool[])boolArrayList[i];
                file = (FileInfo)fileList[i];
                for (int j = 0; j < selected.Length; j++)
                {
                    if (selected[j])
                        elementsMarked++;
                }
                if (elementsMarked == selected.Length)
                {
                    //delete the whole file
                    file.Delete();
                    if (!allListed) //If it's only one file, end for, there are no files more
                    {
                        break;
                    }
                }
                else
                {
                    // The page files are read from this file's temp folder sorted by name, so
                    // dirTif[j] lines up with selected[j]. With pages 2 and 4 of 4 marked, pages 1
                    // and 3 are joined back into the original path.
                    if (elementsMarked > 0)
                    {
                        //get the whole TIFF file and its pages
                        var dirTif = new ArrayList(new DirectoryInfo(Program.TempPath + "\\ScanTemp\\" + file.Name).GetFiles().OrderBy(f => f.Name).ToArray());

                        // Filename list for JoinTiff
                        var fileNameList = new List<string>(dirTif.Count - elementsMarked);

                        //Now, collapse tiff file
                        int cont = 0;
                        for (int j = 0; j < selected.Length; j++)
                        {
                            //if tiff page is not marked for delete it, add it to the array
                            if (!selected[j])
                            {
                                fileNameList.Add(((FileInfo)dirTif[j]).FullName);
                                cont++;
                            }
                            else
                            {
                                ((FileInfo)dirTif[j]).Delete(); // a deleted page's file would be listed again beside the rest
                            }
                        }

                        // The original is deleted before the join writes the kept pages to the
                        // same path.
                        File.Delete(file.FullName);
                        using (var splitter = new TiffSplitter())
                        {
                            splitter.JoinTiff(fileNameList, file.FullName);
                        }
                    }
                }
            }
            // Reloaded so that fileList, dirTemp and the list reflect the changed folder.
            actualizeFiles(dir.FullName);
        }

        /// <summary>
        /// Reads the three characters before a four-character extension as a number.
        /// "x_page012.tif" has length 13, so Substring(6, 3) is "012", giving 12. A name shorter
        /// than 7 characters, or non-digits in that place, throws.
        /// </summary>
        private int getPageNumber(string fileName)
        {
            string pageNum = fileName.Substring(fileName.Length - 7, 3);
            return Convert.ToInt32(pageNum);
        }

        /// <summary>
        /// Page count used to size each file's flag array in the delete plan. Any file TiffSplitter
        /// does not accept as a supported TIFF counts as one page.
        /// </summary>
        public int getNumberOfPages(string fileName)
        {
            var pageCount = 0;
            using (var splitter = new TiffSplitter())
            {
                if (!splitter.IsSupportedTiff(fileName, false))
                {
                    pageCount = 1;
                }
                else
                {
                    pageCount = splitter.NoOfPages(fileName);
                }
            }
            return pageCount;
        }

        /// <summary>
        /// Refills listCases from sqlString, which must return Case_Name, File_Code, acaccountcode,
        /// item and Case_ID. Rows whose Case_Name is empty or DBNull are skipped, since
        /// Convert.ToString turns DBNull into an empty string. The control sorts ascending by the
        /// first column.
        /// </summary>
        private void populateCaseList(string sqlString)
        {
            //clear the listview items
            listCases.Items.Clear();

            DataTable results = SysHelpers.Select(sqlString);
            foreach (DataRow oRow in results.Rows)
            {
                if (oRow["Case_Name"] != null && !Convert.ToString(oRow["Case_Name"]).Equals(""))
                {
                    ListViewItem lvi = new ListViewItem(oRow["Case_Name"].ToString());
                    // The second column joins File_Code and acaccountcode with a space.
                    lvi.SubItems.Add(oRow["File_Code"].ToString() + " " + oRow["acaccountcode"].ToString());
                    lvi.SubItems.Add(oRow["item"].ToString());
                    // The cast needs an int column; the value is read back from Tag when
                    // attaching.
                    lvi.Tag = (int)oRow["Case_ID"];
                    listCases.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// Appends the non-empty values from sqlString to a filter combo, after its All item.
        /// "Category" fills the category combo from the Item column; any other kind fills the owner
        /// combo from User_Name.
        /// </summary>
        private void importListToCombobox(string sqlString, string kindOfComboBox)
        {

            if (kindOfComboBox.Equals("Category"))
            {
                DataTable results = SysHelpers.Select(sqlString);

                foreach (DataRow oRow in results.Rows)
                {
                    if (oRow["Item"] != null && !Convert.ToString(oRow["Item"]).Equals(""))
                    {
                        comboSearchByCategory.Items.Add(oRow["Item"].ToString());
                    }

                }

            }
            else
            {
                DataTable results = SysHelpers.Select(sqlString);

                foreach (DataRow oRow in results.Rows)
                {
                    if (oRow["User_Name"] != null && !Convert.ToString(oRow["User_Name"]).Equals(""))
                    {
                        comboSearchByOwner.Items.Add(oRow["User_Name"].ToString());
                    }
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Steps to the next scanned file, wrapping from the last to the first, and leaves All Docs
        /// mode. With 3 files at filePos 2, filePos becomes 3, and since 3 + 1 &gt; 3 it is set
        /// back to 0.
        /// </summary>
        private void buttonRight_Click(object sender, EventArgs e)
        {
            try
            {
                if (fileList != null)
                {
                    allListed = false;
                    filePos = filePos + 1;
                    if ((filePos + 1) > fileList.Count)
                    {
                        filePos = 0;
                    }
                    clearImageList();
                    actualizeList(false);
                    if (listImages.Items.Count > 0)
                    {
                        listImages.SetSelected(0, true);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(AppHelpers.GetTranslation("Failed to load next image:\n") + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SysHelpers.LogException(exc);
            }

        }

        /// <summary>
        /// Steps to the previous file, wrapping from the first to the last: filePos 0 becomes -1,
        /// then fileList.Count - 1.
        /// </summary>
        private void buttonLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (fileList != null)
                {
                    allListed = false;
                    filePos = filePos - 1;
                    if (filePos < 0)
                    {
                        filePos = fileList.Count - 1;
                    }
                    clearImageList();
                    actualizeList(false);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(AppHelpers.GetTranslation("Failed to load previous image:\n") + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SysHelpers.LogException(exc);
            }
        }

        /// <summary>
        /// Classifies a path. An extension starting with .tif, so .tif or .tiff in any case, gives
        /// TIFFTYPE only if TiffSplitter supports the file, and UNSUPPORTEDTYPE otherwise. .pdf
        /// gives PDFTYPE by extension alone. Anything else is IMAGETYPE if it opens as a Bitmap and
        /// UNSUPPORTEDTYPE if that throws; the Bitmap is opened only for this test and then
        /// disposed.
        /// </summary>
        private ScannedItemType getFileType(string path)
        {
            string ext = Path.GetExtension(path).ToLower();
            if (ext.StartsWith(".tif"))
            {
                using (var splitter = new TiffSplitter())
                {
                    return splitter.IsSupportedTiff(path, false) ? ScannedItemType.TIFFTYPE : ScannedItemType.UNSUPPORTEDTYPE;
                }
            }
            if (ext.Equals(".pdf"))
            {
                return ScannedItemType.PDFTYPE;
            }
            try
            {
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(path))
                {
                    return ScannedItemType.IMAGETYPE;
                }
            }
            catch
            {
                return ScannedItemType.UNSUPPORTEDTYPE;
            }
        }

        /// <summary>
        /// Previews the selected item through imagesHashTable. Unsupported files get the open-with
        /// link, and TIFF pages get the conversion link for their scanned file. With two or more
        /// items selected, nothing is redrawn.
        /// </summary>
        private void listImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listImages.SelectedItems.Count < 2) //This if is to avoid the load of big and burden images
                {
                    switch (getFileType(imagesHashTable[listImages.SelectedIndex].ToString()))
                    {
                        case ScannedItemType.UNSUPPORTEDTYPE:
                            showOpenWithLink(imagesHashTable[listImages.SelectedIndex].ToString());
                            break;
                        default:
                            actualizePage();
                            if (getFileType(imagesHashTable[listImages.SelectedIndex].ToString()) == ScannedItemType.TIFFTYPE)
                            {
                                // The link needs the scanned file, not the page. In All Docs mode
                                // its index comes from the FileWithPos at the selected index;
                                // otherwise it is filePos.
                                showFixTiffLink(((FileInfo)fileList[allListed ? ((FileWithPos)ListedFilesWithPos[listImages.SelectedIndex]).Position : filePos]).FullName);
                            }
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show(AppHelpers.GetTranslation("Failed to load selected document.\nSystem error:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #region Icon events
        /// <summary>
        /// A right click opens the tray menu at the cursor; any other button restores the window.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuIcon.Show(Control.MousePosition);
            }
            else
            {
                becomeBig();
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            becomeBig();
        }
        #endregion

        /// <summary>
        /// Minimizing sends the form to the tray instead of the taskbar.
        /// </summary>
        private void FormWatcher_Resize(object sender, EventArgs e)
        {
            //if window is minimized
            if (FormWindowState.Minimized == this.WindowState)
            {
                becomeSmall();
            }

        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            becomeBig();
        }

        //becomes big
        private void becomeBig()
        {
            // Restores from the tray: shows and un-minimizes the window, removes the tray icon,
            // checks for a newer version and stops the folder polling.
            Show();
            WindowState = FormWindowState.Normal;
            notifyIcon.Visible = false;
            versionChecker.CheckNewerVersion();
            timer.Stop();
        }

        //becomes small
        private void becomeSmall()
        {
            // Sends the form to the tray. The icon is shown before the window hides, so the user
            // can bring it back, and the timer starts polling the folder.
            notifyIcon.Visible = true;
            this.Hide();
            timer.Start();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Hiding the tray icon before exiting removes it from the notification area.
            notifyIcon.Visible = false;
            Application.Exit();
        }

        /// <summary>
        /// Lists every file in turn with a fresh split of each TIFF, then switches to All Docs
        /// mode. In that mode the counter reads "-" and FileWithPos positions take the place of
        /// filePos, which is left at 0.
        /// </summary>
        private void buttonListAll_Click(object sender, EventArgs e)
        {
            clearImageList();
            filePos = 0;
            while (filePos < fileList.Count)
            {
                // actualizeList reads filePos, so the loop moves it through every index.
                actualizeList(true);
                filePos++;
            }
            allListed = true;
            lblFileNumber.Text = "-";
            lblFiles.Text = "-";
            filePos = 0;
        }

        private void listCases_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            attachStart();
        }

        /// <summary>
        /// Opens the attach dialog for the focused case. The dialog is kept in formMesText so
        /// attachDocument can read what the user entered.
        /// </summary>
        private void attachStart()
        {
            formMesText = new FormMessageText(this);
            formMesText.Tag = listCases.FocusedItem.Tag;
            formMesText.ShowDialog(this);
        }

        /// <summary>
        /// Polls the watched folder and shows a balloon if its last write time is later than the
        /// previous check; a folder's last write time changes when files are created, deleted or
        /// renamed in it. The timer is stopped during the check and restarted in finally, even
        /// after an error.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            try
            {
                dir1 = new DirectoryInfo(dir.FullName);
                if (dir1.LastWriteTime > lastCheck)
                {
                    notifyIcon.ShowBalloonTip(15000, "New scanned files!", "There are new scanned files to manage in your folder", ToolTipIcon.Info);
                    numberOfFiles = fileList.Count;
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
            }
            finally
            {
                // Set whether or not the check succeeded.
                lastCheck = System.DateTime.Now;
                timer.Start();

            }

        }

        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // Clicking the new-files balloon restores the window.
            becomeBig();
        }

        private void FormWatcher_FormClosed(object sender, FormClosedEventArgs e)
        {
            notifyIcon.Visible = false;
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-reads the folder and lists its first file again, which also leaves All Docs
                // mode's list behind.
                actualizeFiles(dir.FullName);
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show(AppHelpers.GetTranslation("Failed to refresh file(s). System error:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void selectFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen folder is saved to the registry before it is loaded, so the choice is
                // kept even if listing it fails.
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    RegistryKey software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                    RegistryKey exepd8Key = software.OpenSubKey(@"zenreDex\zenreDex Scan Watcher", true);
                    if (exepd8Key == null)
                    {
                        exepd8Key = software.CreateSubKey(@"zenreDex\zenreDex Scan Watcher");
                    }

                    exepd8Key.SetValue("ScannerFolderPath", folderBrowserDialog.SelectedPath);
                    exepd8Key.Close();
                    software.Close();
                    clearImageList();
                    actualizeFiles(folderBrowserDialog.SelectedPath);
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show(AppHelpers.GetTranslation("Failed to select folder. System error:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripChangeUser_Click(object sender, EventArgs e)
        {
            FormSelectUser formSelectUser = new FormSelectUser(this);
            formSelectUser.ShowDialog(this);
        }

        /// <summary>
        /// Makes user the current user: writes it to the program's registry key, creating the key
        /// if needed, and updates the status bar and _streXpd8User.
        /// </summary>
        public void changeUser(string user)
        {
            RegistryKey software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            RegistryKey exepd8Key = software.OpenSubKey(@"zenreDex\zenreDex Scan Watcher", true);
            if (exepd8Key == null)
            {
                exepd8Key = software.CreateSubKey(@"zenreDex\zenreDex Scan Watcher");
            }

            exepd8Key.SetValue("ScannerUser", user);
            exepd8Key.Close();
            software.Close();
            lblUserName.Text = user;
            _streXpd8User = user;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            Application.Exit();
        }

        /// <summary>
        /// Needs a case selected in listCases; the attach dialog itself works from the focused
        /// item.
        /// </summary>
        private void AttachButton_Click(object sender, EventArgs e)
        {
            if (listCases.SelectedItems.Count > 0)
            {
                attachStart();
            }
            else
            {
                MessageBox.Show(this, AppHelpers.GetTranslation("Please select a file"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// A close by the user ends the whole application; other close reasons pass through.
        /// </summary>
        private void FormWatcher_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                notifyIcon.Visible = false;
                Application.Exit();
            }
        }

        //Delete the given pages from a split tiff and rebuild the tiff from the remaining pages
        public void deletedFilesFromTif(ArrayList pageNames, int position)
        {
            // pageNames are page file names inside dirTemp[position], which actualizeList must
            // already have filled.
            ArrayList helpList = new ArrayList();
            helpList.Clear();
            helpList.AddRange(dirTemp[position].GetFiles()); // filenames

            // Filenames for joinTiff
            var fileNames = new List<string>();
            FileInfo fileInfo;
            ArrayList elementsToDelete = new ArrayList();

            string realRoute = "";
            // Populate the delete list
            for (int i = 0; i < pageNames.Count; i++)
            {
                // Each name is resolved inside the file's temp folder before it is deleted.
                realRoute = dirTemp[position] + "\\" + ((string)pageNames[i]);
                fileInfo = new FileInfo(realRoute);
                elementsToDelete.Add(fileInfo);
            }

            // delete the items
            for (int i = 0; i < elementsToDelete.Count; i++)
            {
                ((FileInfo)elementsToDelete[i]).Delete();
            }

            // Load the helplist
            helpList.Clear();
            // The remaining pages are sorted by name, which keeps page order in the rebuilt TIFF.
            helpList.AddRange(dirTemp[position].GetFiles().OrderBy(f => f.Name).ToArray());

            // The original is deleted, then rebuilt at the same path from the remaining pages.
            string actualPath = ((FileInfo)fileList[position]).FullName;
            ((FileInfo)fileList[position]).Delete();

            for (int i = 0; i < helpList.Count; i++)
            {
                fileNames.Add(((FileInfo)helpList[i]).FullName);
            }

            // Re-create the tiff
            using (var splitter = new TiffSplitter())
            {
                splitter.JoinTiff(fileNames, actualPath);
            }

            // If no file was written at the original path, its backup copy is deleted as well.
            if (!File.Exists(actualPath))
            {
                deleteBackupTIFF(actualPath);
            }

            elementsToDelete.Clear();
        }

        /// <summary>
        /// Removes the copy kept in the backup subfolder of path's directory, if there is one,
        /// using the same path rule as showFixTiffLink and LaunchShellCommand.
        /// </summary>
        private void deleteBackupTIFF(string path)
        {
            string tiffOriginalPath = Path.GetDirectoryName(path) + FormWatcher.strBackupDirName;
            string tiffBackupFilePath = tiffOriginalPath + "\\" + Path.GetFileName(path);

            if (File.Exists(tiffBackupFilePath))
                File.Delete(tiffBackupFilePath);
        }

        /// <summary>
        /// Deletes the selected items after confirmation, then reloads the folder. If a file's temp
        /// folder holds more than one page, the selected pages are removed and the file is rebuilt.
        /// Otherwise the scanned file and its TIFF backup are deleted outright; a non-TIFF file
        /// takes this path because its temp folder is empty. In All Docs mode each selected name is
        /// traced to its file through ListedFilesWithPos, and the full list is rebuilt afterwards.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (listImages.Items.Count > 0)
                {
                    if (MessageBox.Show(AppHelpers.GetTranslation("Clicking ok will result in scanned items selected above being deleted. Do you wish to continue?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        System.Windows.Forms.ListBox.SelectedObjectCollection selectedItemsArray = listImages.SelectedItems;
                        //Convert to string Arraylist
                        ArrayList helpList = new ArrayList();
                        ArrayList fileNamesToDelete = new ArrayList();
                        ArrayList tiffPages = new ArrayList();
                        helpList.Clear();
                        tiffPages.Clear();
                        if (!allListed)
                        { //if it isn't all listed, then it is sure that we are listing only one tif file
                            tiffPages.Clear(); //help arraylist to store the tiff pages
                            tiffPages.AddRange(dirTemp[filePos].GetFiles());
                            if (tiffPages.Count > 1)
                            {
                                // Note: TIFF which has been split has to be recombined
                                for (int j = 0; j < selectedItemsArray.Count; j++)
                                {
                                    fileNamesToDelete.Add((string)selectedItemsArray[j]);
                                }
                                deletedFilesFromTif(fileNamesToDelete, filePos);
                            }
                            else
                            {
                                //It's a single page tiff or something which shouldn't be there, delete it
                                deleteBackupTIFF(((FileInfo)fileList[filePos]).FullName);
                                ((FileInfo)fileList[filePos]).Delete();
                            }
                        }
                        else
                        {
                            // Set to the source index of the first FileWithPos whose name equals
                            // the selected item's text.
                            int internalPosition = -1;
                            for (int i = 0; i < selectedItemsArray.Count; i++)
                            {
                                for (int j = 0; j < ListedFilesWithPos.Count; j++)
                                {
                                    FileWithPos temp = (FileWithPos)ListedFilesWithPos[j];
                                    if (((string)selectedItemsArray[i]).Equals(temp.CurrentFile.Name))
                                    {
                                        internalPosition = temp.Position; // tmpfiles array position
                                        break;
                                    }
                                }
                                tiffPages.Clear();
                                tiffPages.AddRange(dirTemp[internalPosition].GetFiles());
                                if (tiffPages.Count > 1)
                                {
                                    helpList.Add((string)selectedItemsArray[i]);
                                    deletedFilesFromTif(helpList, internalPosition);
                                }
                                else
                                {
                                    deleteBackupTIFF(((FileInfo)fileList[internalPosition]).FullName);
                                    ((FileInfo)fileList[internalPosition]).Delete();
                                }
                            }
                        }

                        // actualizeFiles lists only the first file, so in All Docs mode the full
                        // list is rebuilt after it.
                        if (allListed)
                        {
                            actualizeFiles(dir.FullName);
                            buttonListAll_Click(this, e);
                        }
                        else
                        {
                            actualizeFiles(dir.FullName);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show(AppHelpers.GetTranslation("Failed to delete file(s). System error:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Context-menu delete. It builds one flag array per file, sized by its page count, marks
        /// the selected pages and passes the plan to deleteFiles.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.ListBox.SelectedIndexCollection selectedItems = listImages.SelectedIndices;
                if (selectedItems.Count != 0)
                {
                    if (MessageBox.Show(AppHelpers.GetTranslation("Are you sure you would like to delete the selected files?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ArrayList boolArray = new ArrayList();
                        for (int i = 0; i < fileList.Count; i++)
                        {
                            boolArray.Add(new bool[getNumberOfPages(((FileInfo)fileList[i]).FullName)]);
                        }
                        foreach (int index in selectedItems)
                        { // mark the selected page: its place among the listed items of its file
                            // Suppose a.pdf is at index 0 and a 3-page b.tif at indices 1 to 3.
                            // Index 2 has position 1 with one entry before the file's first entry,
                            // so flag 1, the second page, is set. This needs each file's entries
                            // to be contiguous, as actualizeList appends them.
                            int position = ((FileWithPos)ListedFilesWithPos[index]).Position;
                            ((bool[])boolArray[position])[index - ListedFilesWithPos.Cast<FileWithPos>().TakeWhile(f => f.Position != position).Count()] = true;
                        }
                        deleteFiles(boolArray);
                    }
                    numberOfFiles = fileList.Count;
                }
                else
                {
                    MessageBox.Show(AppHelpers.GetTranslation("No files selected"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show(AppHelpers.GetTranslation("Failed to delete file(s). System error:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void aboutScanWatcherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog(this);
        }

        private void toolStripShow_Click(object sender, EventArgs e)
        {
            becomeBig();
        }

        private void toolStripExit_Click(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            Application.Exit();
        }


        /// <summary>
        /// Runs the link's action on actualImagePath and does nothing while that path is empty.
        /// OpenCurrentFile opens the file with its default program, maximized. ConvertTiff rewrites
        /// the scanned TIFF once with the tiffcp.exe in the executable's folder, keeps the original
        /// in the backup subfolder, and relists the file.
        /// </summary>
        private void LaunchShellCommand(ShellAction pAction)
        {
            if (String.Compare(actualImagePath, "") != 0)
            { //in the case there is some image to load 
                try
                {
                    Process proceso = new Process();
                    switch (pAction)
                    {
                        case ShellAction.OpenCurrentFile:
                            proceso.StartInfo.UseShellExecute = true;
                            proceso.StartInfo.FileName = actualImagePath;
                            proceso.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                            proceso.Start();
                            break;
                        case ShellAction.ConvertTiff:

                            // In All Docs mode, filePos is moved to the selected page's file and
                            // stays there afterwards.
                            if (allListed)
                                filePos = ((FileWithPos)ListedFilesWithPos[listImages.SelectedIndex]).Position; // the selected page's file
                            var originalFile = ((FileInfo)fileList[filePos]).FullName;
                            var tiffOriginalPath = Path.GetDirectoryName(originalFile) + FormWatcher.strBackupDirName;
                            var tiffBackupFilePath = tiffOriginalPath + "\\" + Path.GetFileName(originalFile);


                            if (!Directory.Exists(tiffOriginalPath))
                            {
                                Directory.CreateDirectory(tiffOriginalPath);
                            }


                            // An existing backup means this file was already converted, so nothing
                            // runs.
                            if (!File.Exists(tiffBackupFilePath))
                            {
                                // The original is moved away first; tiffcp then reads the backup
                                // and writes the new file at the original path.
                                File.Move(originalFile, tiffBackupFilePath);

                                proceso.StartInfo.UseShellExecute = false;
                                proceso.StartInfo.FileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\tiffcp.exe";
                                proceso.StartInfo.Arguments = "-i \"" + tiffBackupFilePath + "\" \"" + originalFile + "\"";

                                proceso.Start();
                                // Waits so the new file exists before it is split again.
                                proceso.WaitForExit();

                                // A new FileInfo replaces the old one, whose cached size and times
                                // describe the file before conversion.
                                fileList[filePos] = new FileInfo(((FileInfo)fileList[filePos]).FullName); //refresh file list
                                clearImageList();
                                // Relists with a forced split, since the pages in the temp folder
                                // came from the old file.
                                actualizeList(true);
                                if (listImages.Items.Count > 0)
                                {
                                    listImages.SetSelected(0, true);
                                }

                            }

                            break;
                    }
                }

                catch (Exception exc)
                {
                    SysHelpers.LogException(exc);
                    MessageBox.Show(AppHelpers.GetTranslation("Failed to start an external program.\nOperation system error message:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking opens the shown item with its default program.
            LaunchShellCommand(ShellAction.OpenCurrentFile);
        }

        /// <summary>
        /// Exits when no user was chosen. Otherwise it sets the timer's reference time, checks for
        /// a newer version and gives both filter combos a selection, since cmdSearch calls ToString
        /// on their selected items.
        /// </summary>
        private void FormWatcher_Load(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_streXpd8User))
            {
                notifyIcon.Visible = false;
                Application.Exit();
            }
            else
            {
                lastCheck = System.DateTime.Now;
                versionChecker.CheckNewerVersion();

                if (comboSearchByOwner.SelectedItem == null) comboSearchByOwner.SelectedItem = comboSearchByOwner.Items[0];
                if (comboSearchByCategory.SelectedItem == null) comboSearchByCategory.SelectedItem = comboSearchByCategory.Items[0];
            }
        }

        /// <summary>
        /// Rebuilds the case list from the search box and filters. The text matches Case_Name, or
        /// File_Code and acaccountcode when the second search field is chosen. The category and
        /// owner filters apply unless they show the translated All, and closed cases are included
        /// only when the check box is set.
        /// </summary>
        private void cmdSearch_Click(object sender, EventArgs e)
        {
            string field;

            if (comboSearchBy.SelectedItem == comboSearchBy.Items[0])
            {  //search by file name
                field = "Case_Name";
            }
            else
            {  // search by file code
                field = "File_Code";
            }
            //Added for combination search
            String strSearchCategory = comboSearchByCategory.SelectedItem.ToString();
            String strSearchOwner = comboSearchByOwner.SelectedItem.ToString();
            String strSqlCategory = strSearchCategory.Replace("'", "''");
            String strSqlOwner = strSearchOwner.Replace("'", "''");

            // With no text, WHERE is opened by the open-status filter when closed files are
            // excluded; otherwise the first category or owner filter opens it. With the box
            // checked, category X and owner All give "... WHERE ItemList.Item = 'X'".
            if (textSearch.Text.Length == 0)
            { // there is no criteria for searching

                //query to take in consideration the three search inputs
                var query = "SELECT Case_Name, File_Code, acaccountcode, ItemList.item, Case_ID FROM Cases INNER JOIN ItemList ON Cases.Case_Category_ID = ItemList.ID";

                //if not check box for including closed files
                if (checkBoxClosedFiles.Checked == false)
                {
                    query = query + " WHERE Cases.Case_Status = 'Open'";
                }

                if (strSearchCategory.Equals(AppHelpers.GetTranslation("All")) == false)
                {
                    if (checkBoxClosedFiles.Checked == true)
                    {
                        query = query + " WHERE ItemList.Item = '" + strSqlCategory + "'";
                    }
                    else
                    {
                        query = query + " And ItemList.Item = '" + strSqlCategory + "'";
                    }
                }
                if (strSearchOwner.Equals(AppHelpers.GetTranslation("All")) == false)
                {
                    if (checkBoxClosedFiles.Checked == true)
                    {
                        if (strSearchCategory.Equals(AppHelpers.GetTranslation("All")) == false)
                        {
                            query = query + " AND Cases.Case_Owner = '" + strSqlOwner + "'";
                        }
                        else
                        {
                            query = query + " WHERE Cases.Case_Owner = '" + strSqlOwner + "'";
                        }
                    }
                    else
                    {
                        query = query + " And Cases.Case_Owner = '" + strSqlOwner + "'";
                    }
                }

                populateCaseList(query);
            }
            else if (textSearch.Text.Contains("'"))
            { //Special attention to apostrophe search
                // Apostrophes are doubled, and both the column and the text are uppercased so the
                // match ignores case. This branch matches File_Code alone, without acaccountcode.
                string _ext_search_text = textSearch.Text.Replace("'", "''");
                var query = "SELECT Case_Name, File_Code, acaccountcode, ItemList.item, Case_ID FROM Cases INNER JOIN ItemList ON Cases.Case_Category_ID = ItemList.ID WHERE UPPER(" + field + ") LIKE '%" + _ext_search_text.ToUpper() + "%'";

                //if not check box for including closed files
                if (checkBoxClosedFiles.Checked == false)
                {
                    query = query + " AND Cases.Case_Status = 'Open'";
                }

                if (strSearchCategory.Equals(AppHelpers.GetTranslation("All")) == false)
                {
                    query = query + " And ItemList.Item = '" + strSqlCategory + "'";
                }
                if (strSearchOwner.Equals(AppHelpers.GetTranslation("All")) == false)
                {
                    query = query + " And Cases.Case_Owner = '" + strSqlOwner + "'";
                }

                populateCaseList(query);
            }
            else
            {
                var query = "";

                if (field == "Case_Name")
                {
                    // Only the search text is uppercased here, not the column.
                    query = "SELECT Case_Name, File_Code,acaccountcode, ItemList.item, Case_ID FROM Cases INNER JOIN ItemList ON Cases.Case_Category_ID = ItemList.ID WHERE Case_Name LIKE '%" + textSearch.Text.ToUpper() + "%' ";
                }
                else
                {
                    // isnull turns a null part into empty text so the other part still matches.
                    // File_Code AB and acaccountcode 12 give "ab12", which the search b1 finds.
                    query = "SELECT Case_Name, File_Code,acaccountcode, ItemList.item, Case_ID FROM Cases INNER JOIN ItemList ON Cases.Case_Category_ID = ItemList.ID WHERE lower(isnull(File_Code,'')+isnull(acaccountcode,'')) like '%" + textSearch.Text.ToLower() + "%'";
                }

                //if not check box for including closed files
                if (checkBoxClosedFiles.Checked == false)
                {
                    query = query + " AND Cases.Case_Status = 'Open'";
                }

                if (strSearchCategory.Equals(AppHelpers.GetTranslation("All")) == false)
                {
                    query = query + " And ItemList.Item = '" + strSqlCategory + "'";
                }
                if (strSearchOwner.Equals(AppHelpers.GetTranslation("All")) == false)
                {
                    query = query + " And Cases.Case_Owner = '" + strSqlOwner + "'";
                }
                populateCaseList(query);
            }
        }

        /// <summary>
        /// Enter runs the same search as the button.
        /// </summary>
        private void textSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                cmdSearch_Click(cmdSearch, new EventArgs());
            }
        }

        private void lblCopyRight_Click(object sender, EventArgs e)
        {
            // Starts the Tag string through the shell, which opens it with its default handler.
            System.Diagnostics.Process.Start(lblCopyRight.Tag.ToString());
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag holds the ShellAction set by showOpenWithLink or showFixTiffLink.
            LaunchShellCommand((ShellAction)linkLabel.Tag);
        }

        #endregion



        /// <summary>
        /// These handlers have empty bodies but are subscribed in InitializeComponent; removing one
        /// also means removing its subscription, or the build fails.
        /// </summary>
        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void comboSearchByOwner_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboSearchBy_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void textSearch_TextChanged(object sender, EventArgs e)
        {

        }

        private void comboSearchByCategory_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void listCases_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
