using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;


namespace ScanWatcher
{
	partial class FormWatcher
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWatcher));
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.listImages = new System.Windows.Forms.ListBox();
			this.contextMenuImages = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.attachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.textSearch = new System.Windows.Forms.TextBox();
			this.comboSearchBy = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.menuStrip2 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripChangeUser = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutScanWatcherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboSearchByCategory = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboSearchByOwner = new System.Windows.Forms.ComboBox();
			this.cmdSearch = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pdfViewer = new AxAcroPDFLib.AxAcroPDF();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonLeft = new System.Windows.Forms.Button();
			this.buttonRight = new System.Windows.Forms.Button();
			this.buttonListAll = new System.Windows.Forms.Button();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.panelSearch = new System.Windows.Forms.Panel();
			this.checkBoxClosedFiles = new System.Windows.Forms.CheckBox();
			this.panelSearchBy = new System.Windows.Forms.Panel();
			this.listCases = new System.Windows.Forms.ListView();
			this.FileName = new System.Windows.Forms.ColumnHeader();
			this.FileCode = new System.Windows.Forms.ColumnHeader();
			this.Category = new System.Windows.Forms.ColumnHeader();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.AttachButton = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.lblPreview = new System.Windows.Forms.Label();
			this.contextMenuIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripShow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripExit = new System.Windows.Forms.ToolStripMenuItem();
			this.status = new System.Windows.Forms.StatusStrip();
			this.lblCurrentUser = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblUserName = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblSplit1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblCurrentFolder = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblCurrentFolderName = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblSplitter3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblPage = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblFileNumber = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblOf = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblFiles = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblCopyRight = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.contextMenuImages.SuspendLayout();
			this.menuStrip2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pdfViewer)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.panelSearch.SuspendLayout();
			this.panelSearchBy.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.contextMenuIcon.SuspendLayout();
			this.status.SuspendLayout();
			this.SuspendLayout();
			// 
			// notifyIcon
			// 
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "Scanner Documents Watcher";
			this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
			this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
			this.folderBrowserDialog.SelectedPath = "C:\\";
			// 
			// pictureBox
			// 
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.ErrorImage = null;
			this.pictureBox.InitialImage = null;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(258, 394);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox.TabIndex = 4;
			this.pictureBox.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox, "Double-Click to enlarge the image");
			this.pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			// 
			// listImages
			// 
			this.listImages.ContextMenuStrip = this.contextMenuImages;
			this.listImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listImages.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.listImages.ForeColor = System.Drawing.Color.DarkGreen;
			this.listImages.FormattingEnabled = true;
			this.listImages.ItemHeight = 18;
			this.listImages.Location = new System.Drawing.Point(3, 3);
			this.listImages.Name = "listImages";
			this.listImages.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listImages.Size = new System.Drawing.Size(448, 112);
			this.listImages.TabIndex = 12;
			this.listImages.SelectedIndexChanged += new System.EventHandler(this.listImages_SelectedIndexChanged);
			// 
			// contextMenuImages
			// 
			this.contextMenuImages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.attachToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.deleteToolStripMenuItem});
			this.contextMenuImages.Name = "contextMenuImages";
			this.contextMenuImages.Size = new System.Drawing.Size(124, 70);
			// 
			// attachToolStripMenuItem
			// 
			this.attachToolStripMenuItem.Name = "attachToolStripMenuItem";
			this.attachToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.attachToolStripMenuItem.Text = "Attach";
			this.attachToolStripMenuItem.Click += new System.EventHandler(this.AttachButton_Click);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.refreshToolStripMenuItem.Text = "Refresh";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Interval = 30000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// textSearch
			// 
			this.textSearch.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textSearch.Location = new System.Drawing.Point(6, 5);
			this.textSearch.Name = "textSearch";
			this.textSearch.Size = new System.Drawing.Size(193, 23);
			this.textSearch.TabIndex = 21;
			this.textSearch.TextChanged += new System.EventHandler(this.textSearch_TextChanged);
			this.textSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textSearch_KeyPress);
			// 
			// comboSearchBy
			// 
			this.comboSearchBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSearchBy.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.comboSearchBy.Items.AddRange(new object[] {
            "file name",
            "file code"});
			this.comboSearchBy.Location = new System.Drawing.Point(7, 30);
			this.comboSearchBy.Name = "comboSearchBy";
			this.comboSearchBy.Size = new System.Drawing.Size(128, 26);
			this.comboSearchBy.TabIndex = 22;
			this.comboSearchBy.SelectedIndexChanged += new System.EventHandler(this.comboSearchBy_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label3.Location = new System.Drawing.Point(7, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 18);
			this.label3.TabIndex = 23;
			this.label3.Text = "Search By:";
			// 
			// linkLabel
			// 
			this.linkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.linkLabel.Location = new System.Drawing.Point(3, 404);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Size = new System.Drawing.Size(262, 30);
			this.linkLabel.TabIndex = 26;
			this.linkLabel.Visible = false;
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// menuStrip2
			// 
			this.menuStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(212)))), ((int)(((byte)(246)))));
			this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.aboutToolStripMenuItem});
			this.menuStrip2.Location = new System.Drawing.Point(0, 0);
			this.menuStrip2.Name = "menuStrip2";
			this.menuStrip2.Size = new System.Drawing.Size(744, 24);
			this.menuStrip2.TabIndex = 28;
			this.menuStrip2.Text = "menuStrip2";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectFolderToolStripMenuItem,
            this.toolStripChangeUser,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// selectFolderToolStripMenuItem
			// 
			this.selectFolderToolStripMenuItem.Name = "selectFolderToolStripMenuItem";
			this.selectFolderToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.selectFolderToolStripMenuItem.Text = "Select Folder";
			this.selectFolderToolStripMenuItem.Click += new System.EventHandler(this.selectFolderToolStripMenuItem_Click);
			// 
			// toolStripChangeUser
			// 
			this.toolStripChangeUser.Name = "toolStripChangeUser";
			this.toolStripChangeUser.Size = new System.Drawing.Size(147, 22);
			this.toolStripChangeUser.Text = "Change User";
			this.toolStripChangeUser.Click += new System.EventHandler(this.toolStripChangeUser_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(144, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutScanWatcherToolStripMenuItem});
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.aboutToolStripMenuItem.Text = "&About";
			// 
			// aboutScanWatcherToolStripMenuItem
			// 
			this.aboutScanWatcherToolStripMenuItem.Name = "aboutScanWatcherToolStripMenuItem";
			this.aboutScanWatcherToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.aboutScanWatcherToolStripMenuItem.Text = "About Scan Watcher";
			this.aboutScanWatcherToolStripMenuItem.Click += new System.EventHandler(this.aboutScanWatcherToolStripMenuItem_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.comboSearchByCategory);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.comboSearchByOwner);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(295, 59);
			this.panel2.TabIndex = 39;
			// 
			// comboSearchByCategory
			// 
			this.comboSearchByCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSearchByCategory.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.comboSearchByCategory.FormattingEnabled = true;
			this.comboSearchByCategory.Items.AddRange(new object[] {
            "All"});
			this.comboSearchByCategory.Location = new System.Drawing.Point(128, 3);
			this.comboSearchByCategory.Name = "comboSearchByCategory";
			this.comboSearchByCategory.Size = new System.Drawing.Size(164, 26);
			this.comboSearchByCategory.TabIndex = 19;
			this.comboSearchByCategory.SelectedIndexChanged += new System.EventHandler(this.comboSearchByCategory_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label7.Location = new System.Drawing.Point(3, 34);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 18);
			this.label7.TabIndex = 24;
			this.label7.Text = "File Owner:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label6.Location = new System.Drawing.Point(3, 6);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 18);
			this.label6.TabIndex = 22;
			this.label6.Text = "Category:";
			// 
			// comboSearchByOwner
			// 
			this.comboSearchByOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSearchByOwner.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.comboSearchByOwner.FormattingEnabled = true;
			this.comboSearchByOwner.Items.AddRange(new object[] {
            "All"});
			this.comboSearchByOwner.Location = new System.Drawing.Point(128, 30);
			this.comboSearchByOwner.Name = "comboSearchByOwner";
			this.comboSearchByOwner.Size = new System.Drawing.Size(165, 26);
			this.comboSearchByOwner.TabIndex = 20;
			this.comboSearchByOwner.SelectedIndexChanged += new System.EventHandler(this.comboSearchByOwner_SelectedIndexChanged);
			// 
			// cmdSearch
			// 
			this.cmdSearch.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.cmdSearch.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cmdSearch.Location = new System.Drawing.Point(205, 3);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Size = new System.Drawing.Size(69, 28);
			this.cmdSearch.TabIndex = 22;
			this.cmdSearch.Text = "Search";
			this.cmdSearch.UseVisualStyleBackColor = false;
			this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 460F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblPreview, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 20);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(744, 480);
			this.tableLayoutPanel1.TabIndex = 42;
			this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.linkLabel, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 23);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(268, 434);
			this.tableLayoutPanel3.TabIndex = 43;
			// 
			// panel5
			// 
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel5.Controls.Add(this.pdfViewer);
			this.panel5.Controls.Add(this.pictureBox);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(3, 3);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(262, 398);
			this.panel5.TabIndex = 27;
			// 
			// pdfViewer
			// 
			this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pdfViewer.Enabled = true;
			this.pdfViewer.Location = new System.Drawing.Point(0, 0);
			this.pdfViewer.Name = "pdfViewer";
			this.pdfViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pdfViewer.OcxState")));
			this.pdfViewer.Size = new System.Drawing.Size(258, 394);
			this.pdfViewer.TabIndex = 5;
			this.pdfViewer.Visible = false;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel6, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.listCases, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.listImages, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(282, 23);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 5;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55.67F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.33F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(454, 434);
			this.tableLayoutPanel2.TabIndex = 43;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 5;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableLayoutPanel5.Controls.Add(this.buttonLeft, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.buttonRight, 4, 0);
			this.tableLayoutPanel5.Controls.Add(this.buttonListAll, 2, 0);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 381);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 1;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(448, 50);
			this.tableLayoutPanel5.TabIndex = 44;
			// 
			// buttonLeft
			// 
			this.buttonLeft.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonLeft.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonLeft.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Image")));
			this.buttonLeft.Location = new System.Drawing.Point(3, 3);
			this.buttonLeft.Name = "buttonLeft";
			this.buttonLeft.Size = new System.Drawing.Size(129, 44);
			this.buttonLeft.TabIndex = 8;
			this.buttonLeft.Text = "Prev. Scanned";
			this.buttonLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonLeft.UseVisualStyleBackColor = false;
			this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
			// 
			// buttonRight
			// 
			this.buttonRight.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonRight.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonRight.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonRight.Image")));
			this.buttonRight.Location = new System.Drawing.Point(314, 3);
			this.buttonRight.Name = "buttonRight";
			this.buttonRight.Size = new System.Drawing.Size(131, 44);
			this.buttonRight.TabIndex = 17;
			this.buttonRight.Text = "Next Scanned";
			this.buttonRight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.buttonRight.UseVisualStyleBackColor = false;
			this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
			// 
			// buttonListAll
			// 
			this.buttonListAll.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonListAll.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonListAll.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonListAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonListAll.Image")));
			this.buttonListAll.Location = new System.Drawing.Point(158, 3);
			this.buttonListAll.Name = "buttonListAll";
			this.buttonListAll.Size = new System.Drawing.Size(130, 44);
			this.buttonListAll.TabIndex = 16;
			this.buttonListAll.Text = "All Docs";
			this.buttonListAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonListAll.UseVisualStyleBackColor = false;
			this.buttonListAll.Click += new System.EventHandler(this.buttonListAll_Click);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.1875F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.8125F));
			this.tableLayoutPanel6.Controls.Add(this.panel2, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.panelSearch, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.panelSearchBy, 1, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 271);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 2;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(448, 104);
			this.tableLayoutPanel6.TabIndex = 43;
			// 
			// panelSearch
			// 
			this.tableLayoutPanel6.SetColumnSpan(this.panelSearch, 2);
			this.panelSearch.Controls.Add(this.checkBoxClosedFiles);
			this.panelSearch.Controls.Add(this.cmdSearch);
			this.panelSearch.Controls.Add(this.textSearch);
			this.panelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSearch.Location = new System.Drawing.Point(3, 68);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Size = new System.Drawing.Size(442, 33);
			this.panelSearch.TabIndex = 41;
			// 
			// checkBoxClosedFiles
			// 
			this.checkBoxClosedFiles.AutoSize = true;
			this.checkBoxClosedFiles.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.checkBoxClosedFiles.Location = new System.Drawing.Point(280, 6);
			this.checkBoxClosedFiles.Name = "checkBoxClosedFiles";
			this.checkBoxClosedFiles.Size = new System.Drawing.Size(137, 22);
			this.checkBoxClosedFiles.TabIndex = 23;
			this.checkBoxClosedFiles.Text = "Include closed files";
			this.checkBoxClosedFiles.UseVisualStyleBackColor = true;
			// 
			// panelSearchBy
			// 
			this.panelSearchBy.Controls.Add(this.label3);
			this.panelSearchBy.Controls.Add(this.comboSearchBy);
			this.panelSearchBy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSearchBy.Location = new System.Drawing.Point(304, 3);
			this.panelSearchBy.Name = "panelSearchBy";
			this.panelSearchBy.Size = new System.Drawing.Size(141, 59);
			this.panelSearchBy.TabIndex = 42;
			// 
			// listCases
			// 
			this.listCases.BackColor = System.Drawing.Color.AliceBlue;
			this.listCases.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileName,
            this.FileCode,
            this.Category});
			this.listCases.Cursor = System.Windows.Forms.Cursors.Hand;
			this.listCases.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listCases.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.listCases.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.listCases.FullRowSelect = true;
			this.listCases.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listCases.Location = new System.Drawing.Point(3, 177);
			this.listCases.MultiSelect = false;
			this.listCases.Name = "listCases";
			this.listCases.Size = new System.Drawing.Size(448, 88);
			this.listCases.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listCases.TabIndex = 14;
			this.listCases.UseCompatibleStateImageBehavior = false;
			this.listCases.View = System.Windows.Forms.View.Details;
			this.listCases.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listCases_MouseDoubleClick);
			this.listCases.SelectedIndexChanged += new System.EventHandler(this.listCases_SelectedIndexChanged);
			// 
			// FileName
			// 
			this.FileName.Text = "File name";
			this.FileName.Width = 250;
			// 
			// FileCode
			// 
			this.FileCode.Text = "File code";
			this.FileCode.Width = 90;
			// 
			// Category
			// 
			this.Category.Text = "Category";
			this.Category.Width = 100;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 5;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableLayoutPanel4.Controls.Add(this.AttachButton, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.buttonRefresh, 4, 0);
			this.tableLayoutPanel4.Controls.Add(this.buttonDelete, 2, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 122);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(448, 49);
			this.tableLayoutPanel4.TabIndex = 44;
			// 
			// AttachButton
			// 
			this.AttachButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.AttachButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AttachButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.AttachButton.Image = ((System.Drawing.Image)(resources.GetObject("AttachButton.Image")));
			this.AttachButton.Location = new System.Drawing.Point(3, 3);
			this.AttachButton.Name = "AttachButton";
			this.AttachButton.Size = new System.Drawing.Size(129, 43);
			this.AttachButton.TabIndex = 44;
			this.AttachButton.Text = "Attach";
			this.AttachButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.AttachButton.UseVisualStyleBackColor = false;
			this.AttachButton.Click += new System.EventHandler(this.AttachButton_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonRefresh.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
			this.buttonRefresh.Location = new System.Drawing.Point(314, 3);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(131, 43);
			this.buttonRefresh.TabIndex = 24;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonRefresh.UseVisualStyleBackColor = false;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonDelete.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.Location = new System.Drawing.Point(158, 3);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(130, 43);
			this.buttonDelete.TabIndex = 45;
			this.buttonDelete.Text = "Delete Doc";
			this.buttonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// lblPreview
			// 
			this.lblPreview.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.lblPreview, 2);
			this.lblPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblPreview.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblPreview.Location = new System.Drawing.Point(8, 0);
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new System.Drawing.Size(728, 20);
			this.lblPreview.TabIndex = 47;
			this.lblPreview.Text = "Document preview:";
			// 
			// contextMenuIcon
			// 
			this.contextMenuIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripShow,
            this.toolStripSeparator2,
            this.toolStripExit});
			this.contextMenuIcon.Name = "contextMenuIcon";
			this.contextMenuIcon.Size = new System.Drawing.Size(175, 54);
			// 
			// toolStripShow
			// 
			this.toolStripShow.Name = "toolStripShow";
			this.toolStripShow.Size = new System.Drawing.Size(174, 22);
			this.toolStripShow.Text = "View scanned post";
			this.toolStripShow.Click += new System.EventHandler(this.toolStripShow_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
			// 
			// toolStripExit
			// 
			this.toolStripExit.Name = "toolStripExit";
			this.toolStripExit.Size = new System.Drawing.Size(174, 22);
			this.toolStripExit.Text = "Exit";
			this.toolStripExit.Click += new System.EventHandler(this.toolStripExit_Click);
			// 
			// status
			// 
			this.status.BackColor = System.Drawing.SystemColors.MenuBar;
			this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCurrentUser,
            this.lblUserName,
            this.lblSplit1,
            this.lblCurrentFolder,
            this.lblCurrentFolderName,
            this.lblSplitter3,
            this.lblPage,
            this.lblFileNumber,
            this.lblOf,
            this.lblFiles,
            this.lblCopyRight});
			this.status.Location = new System.Drawing.Point(0, 482);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(744, 22);
			this.status.TabIndex = 43;
			// 
			// lblCurrentUser
			// 
			this.lblCurrentUser.Name = "lblCurrentUser";
			this.lblCurrentUser.Size = new System.Drawing.Size(72, 17);
			this.lblCurrentUser.Text = "Current user:";
			// 
			// lblUserName
			// 
			this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(79, 17);
			this.lblUserName.Text = "User Name";
			// 
			// lblSplit1
			// 
			this.lblSplit1.Name = "lblSplit1";
			this.lblSplit1.Size = new System.Drawing.Size(11, 17);
			this.lblSplit1.Text = "|";
			// 
			// lblCurrentFolder
			// 
			this.lblCurrentFolder.Name = "lblCurrentFolder";
			this.lblCurrentFolder.Size = new System.Drawing.Size(79, 17);
			this.lblCurrentFolder.Text = "Current folder:";
			// 
			// lblCurrentFolderName
			// 
			this.lblCurrentFolderName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCurrentFolderName.Name = "lblCurrentFolderName";
			this.lblCurrentFolderName.Size = new System.Drawing.Size(99, 17);
			this.lblCurrentFolderName.Text = "Current Folder";
			// 
			// lblSplitter3
			// 
			this.lblSplitter3.Name = "lblSplitter3";
			this.lblSplitter3.Size = new System.Drawing.Size(11, 17);
			this.lblSplitter3.Text = "|";
			// 
			// lblPage
			// 
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(55, 17);
			this.lblPage.Text = "Document";
			// 
			// lblFileNumber
			// 
			this.lblFileNumber.Name = "lblFileNumber";
			this.lblFileNumber.Size = new System.Drawing.Size(13, 17);
			this.lblFileNumber.Text = "1";
			// 
			// lblOf
			// 
			this.lblOf.Name = "lblOf";
			this.lblOf.Size = new System.Drawing.Size(23, 17);
			this.lblOf.Text = " of ";
			// 
			// lblFiles
			// 
			this.lblFiles.Name = "lblFiles";
			this.lblFiles.Size = new System.Drawing.Size(19, 17);
			this.lblFiles.Text = "10";
			// 
			// lblCopyRight
			// 
			this.lblCopyRight.IsLink = true;
			this.lblCopyRight.Name = "lblCopyRight";
			this.lblCopyRight.Size = new System.Drawing.Size(268, 17);
			this.lblCopyRight.Spring = true;
			this.lblCopyRight.Tag = "http://www.zenredex.example";
			this.lblCopyRight.Text = "© zenreDex Ltd. 2015";
			this.lblCopyRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCopyRight.Click += new System.EventHandler(this.lblCopyRight_Click);
			// 
			// FormWatcher
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(212)))), ((int)(((byte)(246)))));
			this.ClientSize = new System.Drawing.Size(744, 504);
			this.Controls.Add(this.status);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.menuStrip2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(100, 200);
			this.Name = "FormWatcher";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Scanned Documents Watcher";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormWatcher_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormWatcher_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWatcher_FormClosing);
			this.Resize += new System.EventHandler(this.FormWatcher_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.contextMenuImages.ResumeLayout(false);
			this.menuStrip2.ResumeLayout(false);
			this.menuStrip2.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pdfViewer)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.panelSearch.ResumeLayout(false);
			this.panelSearch.PerformLayout();
			this.panelSearchBy.ResumeLayout(false);
			this.panelSearchBy.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.contextMenuIcon.ResumeLayout(false);
			this.status.ResumeLayout(false);
			this.status.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion



	}
}
