namespace Mastercam.AddIn
{
	partial class frmCD_Compare
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelTrees;
		private System.Windows.Forms.SplitContainer splitContainerTop;
		private System.Windows.Forms.SplitContainer splitContainerTrees;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel_Left;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel_Right;
		private System.Windows.Forms.ToolStripMenuItem setttingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.TextBox tbxCDType_Left;
		private System.Windows.Forms.TextBox tbxPSTName_Left;
		private System.Windows.Forms.Button btnFileOpen_Left;
		private System.Windows.Forms.TextBox tbxControlFileName_Left;
		private System.Windows.Forms.TextBox tbxCDType_Right;
		private System.Windows.Forms.TextBox tbxPSTName_Right;
		private System.Windows.Forms.Button btnFileOpen_Right;
		private System.Windows.Forms.TextBox tbxControlFileName_Right;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button btnGoPriorDiff;
		private System.Windows.Forms.Button btnShowAllDiff;
		private System.Windows.Forms.Button btnGoNextDiff;
		private System.Windows.Forms.Button btnExpand;
		private System.Windows.Forms.Button btnCollapse;
		private System.Windows.Forms.Button btnDoCompare;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox cbComparePostText;
		private System.Windows.Forms.ToolTip toolTips;
		private System.Windows.Forms.ContextMenu cmMenu;
		private System.Windows.Forms.MenuItem miExpandPage;
		private System.Windows.Forms.OpenFileDialog ofdGetControlFile;
		private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
		private System.Windows.Forms.ImageList imageListMenuItems;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCD_Compare));
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.setttingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelTop = new System.Windows.Forms.Panel();
			this.splitContainerTop = new System.Windows.Forms.SplitContainer();
			this.tbxCDType_Left = new System.Windows.Forms.TextBox();
			this.tbxPSTName_Left = new System.Windows.Forms.TextBox();
			this.btnFileOpen_Left = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.tbxControlFileName_Left = new System.Windows.Forms.TextBox();
			this.tbxCDType_Right = new System.Windows.Forms.TextBox();
			this.tbxPSTName_Right = new System.Windows.Forms.TextBox();
			this.btnFileOpen_Right = new System.Windows.Forms.Button();
			this.tbxControlFileName_Right = new System.Windows.Forms.TextBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnGoPriorDiff = new System.Windows.Forms.Button();
			this.btnShowAllDiff = new System.Windows.Forms.Button();
			this.btnGoNextDiff = new System.Windows.Forms.Button();
			this.btnExpand = new System.Windows.Forms.Button();
			this.btnCollapse = new System.Windows.Forms.Button();
			this.btnDoCompare = new System.Windows.Forms.Button();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.statusLabel_Left = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabel_Right = new System.Windows.Forms.ToolStripStatusLabel();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.cbComparePostText = new System.Windows.Forms.CheckBox();
			this.panelTrees = new System.Windows.Forms.Panel();
			this.splitContainerTrees = new System.Windows.Forms.SplitContainer();
			this.toolTips = new System.Windows.Forms.ToolTip(this.components);
			this.cmMenu = new System.Windows.Forms.ContextMenu();
			this.miExpandPage = new System.Windows.Forms.MenuItem();
			this.ofdGetControlFile = new System.Windows.Forms.OpenFileDialog();
			this.imageListMenuItems = new System.Windows.Forms.ImageList(this.components);
			this.menuStrip.SuspendLayout();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerTop)).BeginInit();
			this.splitContainerTop.Panel1.SuspendLayout();
			this.splitContainerTop.Panel2.SuspendLayout();
			this.splitContainerTop.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelTrees.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerTrees)).BeginInit();
			this.splitContainerTrees.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip
			//
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.setttingsToolStripMenuItem,
				this.toolStripMenuItem1,
				this.aboutToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStrip.Size = new System.Drawing.Size(554, 24);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip1";
			//
			// setttingsToolStripMenuItem
			//
			this.setttingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.configurationToolStripMenuItem});
			this.setttingsToolStripMenuItem.Name = "setttingsToolStripMenuItem";
			this.setttingsToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
			this.setttingsToolStripMenuItem.Text = "Setttings";
			//
			// configurationToolStripMenuItem
			//
			this.configurationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("configurationToolStripMenuItem.Image")));
			this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
			this.configurationToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.configurationToolStripMenuItem.Text = "Configuration";
			this.configurationToolStripMenuItem.Click += new System.EventHandler(this.miConfiguration_Click);
			//
			// toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(22, 20);
			this.toolStripMenuItem1.Text = " ";
			//
			// aboutToolStripMenuItem
			//
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.mmAbout_Click);
			//
			// panelTop
			//
			this.panelTop.Controls.Add(this.splitContainerTop);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 24);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(554, 109);
			this.panelTop.TabIndex = 2;
			//
			// splitContainerTop
			//
			this.splitContainerTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerTop.Location = new System.Drawing.Point(0, 0);
			this.splitContainerTop.Name = "splitContainerTop";
			this.splitContainerTop.Panel1.Controls.Add(this.tbxCDType_Left);
			this.splitContainerTop.Panel1.Controls.Add(this.tbxPSTName_Left);
			this.splitContainerTop.Panel1.Controls.Add(this.btnFileOpen_Left);
			this.splitContainerTop.Panel1.Controls.Add(this.tbxControlFileName_Left);
			this.splitContainerTop.Panel1MinSize = 100;
			this.splitContainerTop.Panel2.Controls.Add(this.tbxCDType_Right);
			this.splitContainerTop.Panel2.Controls.Add(this.tbxPSTName_Right);
			this.splitContainerTop.Panel2.Controls.Add(this.btnFileOpen_Right);
			this.splitContainerTop.Panel2.Controls.Add(this.tbxControlFileName_Right);
			this.splitContainerTop.Size = new System.Drawing.Size(554, 109);
			this.splitContainerTop.SplitterDistance = 276;
			this.splitContainerTop.SplitterWidth = 1;
			this.splitContainerTop.TabIndex = 0;
			//
			// tbxCDType_Left
			//
			this.tbxCDType_Left.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.tbxCDType_Left.Location = new System.Drawing.Point(60, 69);
			this.tbxCDType_Left.MaxLength = 100;
			this.tbxCDType_Left.Name = "tbxCDType_Left";
			this.tbxCDType_Left.ReadOnly = true;
			this.tbxCDType_Left.Size = new System.Drawing.Size(121, 20);
			this.tbxCDType_Left.TabIndex = 9;
			this.tbxCDType_Left.TabStop = false;
			//
			// tbxPSTName_Left
			//
			this.tbxPSTName_Left.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxPSTName_Left.Location = new System.Drawing.Point(60, 41);
			this.tbxPSTName_Left.MaxLength = 260;
			this.tbxPSTName_Left.Name = "tbxPSTName_Left";
			this.tbxPSTName_Left.ReadOnly = true;
			this.tbxPSTName_Left.Size = new System.Drawing.Size(203, 20);
			this.tbxPSTName_Left.TabIndex = 8;
			this.tbxPSTName_Left.TabStop = false;
			//
			// btnFileOpen_Left
			//
			this.btnFileOpen_Left.ImageKey = "OpenFile_24.bmp";
			this.btnFileOpen_Left.ImageList = this.imageList;
			this.btnFileOpen_Left.Location = new System.Drawing.Point(15, 8);
			this.btnFileOpen_Left.Name = "btnFileOpen_Left";
			this.btnFileOpen_Left.Size = new System.Drawing.Size(32, 32);
			this.btnFileOpen_Left.TabIndex = 7;
			this.btnFileOpen_Left.UseVisualStyleBackColor = true;
			this.btnFileOpen_Left.Click += new System.EventHandler(this.SelectFile_Click);
			//
			// imageList
			//
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Silver;
			this.imageList.Images.SetKeyName(0, "ok_24.bmp");
			this.imageList.Images.SetKeyName(1, "cancel_24.bmp");
			this.imageList.Images.SetKeyName(2, "help_24.bmp");
			this.imageList.Images.SetKeyName(3, "OpenFile_24.bmp");
			this.imageList.Images.SetKeyName(4, "Collapse_Blue_Inverted_24.bmp");
			this.imageList.Images.SetKeyName(5, "Expand_Blue_Inverted_24.bmp");
			this.imageList.Images.SetKeyName(6, "ShowAllDiff-24.bmp");
			this.imageList.Images.SetKeyName(7, "Compare-20.bmp");
			this.imageList.Images.SetKeyName(8, "Previous_Difference_Blue_20.bmp");
			this.imageList.Images.SetKeyName(9, "Next_Difference_Blue_20.bmp");
			//
			// tbxControlFileName_Left
			//
			this.tbxControlFileName_Left.Location = new System.Drawing.Point(60, 12);
			this.tbxControlFileName_Left.MaxLength = 260;
			this.tbxControlFileName_Left.Name = "tbxControlFileName_Left";
			this.tbxControlFileName_Left.Size = new System.Drawing.Size(204, 20);
			this.tbxControlFileName_Left.TabIndex = 6;
			//
			// tbxCDType_Right
			//
			this.tbxCDType_Right.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.tbxCDType_Right.Location = new System.Drawing.Point(60, 69);
			this.tbxCDType_Right.MaxLength = 100;
			this.tbxCDType_Right.Name = "tbxCDType_Right";
			this.tbxCDType_Right.ReadOnly = true;
			this.tbxCDType_Right.Size = new System.Drawing.Size(121, 20);
			this.tbxCDType_Right.TabIndex = 10;
			this.tbxCDType_Right.TabStop = false;
			//
			// tbxPSTName_Right
			//
			this.tbxPSTName_Right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxPSTName_Right.Location = new System.Drawing.Point(60, 41);
			this.tbxPSTName_Right.MaxLength = 260;
			this.tbxPSTName_Right.Name = "tbxPSTName_Right";
			this.tbxPSTName_Right.ReadOnly = true;
			this.tbxPSTName_Right.Size = new System.Drawing.Size(211, 20);
			this.tbxPSTName_Right.TabIndex = 9;
			this.tbxPSTName_Right.TabStop = false;
			//
			// btnFileOpen_Right
			//
			this.btnFileOpen_Right.ImageKey = "OpenFile_24.bmp";
			this.btnFileOpen_Right.ImageList = this.imageList;
			this.btnFileOpen_Right.Location = new System.Drawing.Point(15, 8);
			this.btnFileOpen_Right.Name = "btnFileOpen_Right";
			this.btnFileOpen_Right.Size = new System.Drawing.Size(32, 32);
			this.btnFileOpen_Right.TabIndex = 8;
			this.btnFileOpen_Right.UseVisualStyleBackColor = true;
			this.btnFileOpen_Right.Click += new System.EventHandler(this.SelectFile_Click);
			//
			// tbxControlFileName_Right
			//
			this.tbxControlFileName_Right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxControlFileName_Right.Location = new System.Drawing.Point(60, 12);
			this.tbxControlFileName_Right.MaxLength = 260;
			this.tbxControlFileName_Right.Name = "tbxControlFileName_Right";
			this.tbxControlFileName_Right.Size = new System.Drawing.Size(211, 20);
			this.tbxControlFileName_Right.TabIndex = 7;
			//
			// panelButtons
			//
			this.panelButtons.BackColor = System.Drawing.SystemColors.Control;
			this.panelButtons.Controls.Add(this.btnGoPriorDiff);
			this.panelButtons.Controls.Add(this.btnShowAllDiff);
			this.panelButtons.Controls.Add(this.btnGoNextDiff);
			this.panelButtons.Controls.Add(this.btnExpand);
			this.panelButtons.Controls.Add(this.btnCollapse);
			this.panelButtons.Controls.Add(this.btnDoCompare);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons.Location = new System.Drawing.Point(0, 133);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(554, 46);
			this.panelButtons.TabIndex = 3;
			//
			// btnGoPriorDiff
			//
			this.btnGoPriorDiff.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnGoPriorDiff.Enabled = false;
			this.btnGoPriorDiff.ImageKey = "Previous_Difference_Blue_20.bmp";
			this.btnGoPriorDiff.ImageList = this.imageList;
			this.btnGoPriorDiff.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnGoPriorDiff.Location = new System.Drawing.Point(350, 7);
			this.btnGoPriorDiff.Name = "btnGoPriorDiff";
			this.btnGoPriorDiff.Size = new System.Drawing.Size(30, 30);
			this.btnGoPriorDiff.TabIndex = 16;
			this.btnGoPriorDiff.TabStop = false;
			this.btnGoPriorDiff.Click += new System.EventHandler(this.GoPriorDiff_Click);
			//
			// btnShowAllDiff
			//
			this.btnShowAllDiff.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnShowAllDiff.Enabled = false;
			this.btnShowAllDiff.ImageKey = "ShowAllDiff-24.bmp";
			this.btnShowAllDiff.ImageList = this.imageList;
			this.btnShowAllDiff.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnShowAllDiff.Location = new System.Drawing.Point(238, 7);
			this.btnShowAllDiff.Name = "btnShowAllDiff";
			this.btnShowAllDiff.Size = new System.Drawing.Size(30, 30);
			this.btnShowAllDiff.TabIndex = 17;
			this.btnShowAllDiff.TabStop = false;
			this.btnShowAllDiff.Click += new System.EventHandler(this.ExpandDifferences_Click);
			//
			// btnGoNextDiff
			//
			this.btnGoNextDiff.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnGoNextDiff.Enabled = false;
			this.btnGoNextDiff.ImageKey = "Next_Difference_Blue_20.bmp";
			this.btnGoNextDiff.ImageList = this.imageList;
			this.btnGoNextDiff.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnGoNextDiff.Location = new System.Drawing.Point(390, 7);
			this.btnGoNextDiff.Name = "btnGoNextDiff";
			this.btnGoNextDiff.Size = new System.Drawing.Size(30, 30);
			this.btnGoNextDiff.TabIndex = 18;
			this.btnGoNextDiff.TabStop = false;
			this.btnGoNextDiff.Click += new System.EventHandler(this.GoNextDiff_Click);
			//
			// btnExpand
			//
			this.btnExpand.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnExpand.Enabled = false;
			this.btnExpand.ImageKey = "Expand_Blue_Inverted_24.bmp";
			this.btnExpand.ImageList = this.imageList;
			this.btnExpand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnExpand.Location = new System.Drawing.Point(174, 7);
			this.btnExpand.Name = "btnExpand";
			this.btnExpand.Size = new System.Drawing.Size(30, 30);
			this.btnExpand.TabIndex = 13;
			this.btnExpand.TabStop = false;
			this.btnExpand.Click += new System.EventHandler(this.ExpandAllNodes_Click);
			//
			// btnCollapse
			//
			this.btnCollapse.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCollapse.Enabled = false;
			this.btnCollapse.ImageKey = "Collapse_Blue_Inverted_24.bmp";
			this.btnCollapse.ImageList = this.imageList;
			this.btnCollapse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCollapse.Location = new System.Drawing.Point(134, 7);
			this.btnCollapse.Name = "btnCollapse";
			this.btnCollapse.Size = new System.Drawing.Size(30, 30);
			this.btnCollapse.TabIndex = 14;
			this.btnCollapse.TabStop = false;
			this.btnCollapse.Click += new System.EventHandler(this.CollapseAllNodes_Click);
			//
			// btnDoCompare
			//
			this.btnDoCompare.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnDoCompare.Enabled = false;
			this.btnDoCompare.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnDoCompare.ImageKey = "Compare-20.bmp";
			this.btnDoCompare.ImageList = this.imageList;
			this.btnDoCompare.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnDoCompare.Location = new System.Drawing.Point(286, 7);
			this.btnDoCompare.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
			this.btnDoCompare.Name = "btnDoCompare";
			this.btnDoCompare.Size = new System.Drawing.Size(30, 30);
			this.btnDoCompare.TabIndex = 15;
			this.btnDoCompare.TabStop = false;
			this.btnDoCompare.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnDoCompare.Click += new System.EventHandler(this.DoCompare_Click);
			this.btnDoCompare.Paint += new System.Windows.Forms.PaintEventHandler(this.btnDoCompare_Paint);
			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.statusLabel_Left,
				this.statusLabel_Right});
			this.statusStrip.Location = new System.Drawing.Point(0, 327);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(554, 25);
			this.statusStrip.TabIndex = 4;
			this.statusStrip.Text = "statusStrip1";
			//
			// statusLabel_Left
			//
			this.statusLabel_Left.AutoSize = false;
			this.statusLabel_Left.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.statusLabel_Left.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusLabel_Left.Name = "statusLabel_Left";
			this.statusLabel_Left.Size = new System.Drawing.Size(72, 20);
			this.statusLabel_Left.Text = "statusLabel1";
			//
			// statusLabel_Right
			//
			this.statusLabel_Right.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusLabel_Right.Name = "statusLabel_Right";
			this.statusLabel_Right.Size = new System.Drawing.Size(467, 20);
			this.statusLabel_Right.Spring = true;
			this.statusLabel_Right.Text = "statusLabel2";
			//
			// panelBottom
			//
			this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
			this.panelBottom.Controls.Add(this.btnHelp);
			this.panelBottom.Controls.Add(this.btnOK);
			this.panelBottom.Controls.Add(this.cbComparePostText);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 284);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(554, 43);
			this.panelBottom.TabIndex = 5;
			//
			// btnHelp
			//
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnHelp.ImageKey = "help_24.bmp";
			this.btnHelp.ImageList = this.imageList;
			this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnHelp.Location = new System.Drawing.Point(488, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(54, 32);
			this.btnHelp.TabIndex = 7;
			this.btnHelp.TabStop = false;
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			//
			// btnOK
			//
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.ImageKey = "ok_24.bmp";
			this.btnOK.ImageList = this.imageList;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(424, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(54, 32);
			this.btnOK.TabIndex = 6;
			this.btnOK.TabStop = false;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// cbComparePostText
			//
			this.cbComparePostText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cbComparePostText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbComparePostText.Location = new System.Drawing.Point(173, 10);
			this.cbComparePostText.Name = "cbComparePostText";
			this.cbComparePostText.Size = new System.Drawing.Size(144, 24);
			this.cbComparePostText.TabIndex = 5;
			this.cbComparePostText.Text = "Compare Post Text";
			this.cbComparePostText.Click += new System.EventHandler(this.cbComparePostText_CheckedChanged);
			//
			// panelTrees
			//
			this.panelTrees.BackColor = System.Drawing.Color.Orange;
			this.panelTrees.Controls.Add(this.splitContainerTrees);
			this.panelTrees.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTrees.Location = new System.Drawing.Point(0, 179);
			this.panelTrees.Name = "panelTrees";
			this.panelTrees.Size = new System.Drawing.Size(554, 105);
			this.panelTrees.TabIndex = 6;
			//
			// splitContainerTrees
			//
			this.splitContainerTrees.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainerTrees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainerTrees.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerTrees.Location = new System.Drawing.Point(0, 0);
			this.splitContainerTrees.Name = "splitContainerTrees";
			this.splitContainerTrees.Size = new System.Drawing.Size(554, 105);
			this.splitContainerTrees.SplitterDistance = 276;
			this.splitContainerTrees.TabIndex = 0;
			//
			// cmMenu
			//
			this.cmMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miExpandPage});
			//
			// miExpandPage
			//
			this.miExpandPage.DefaultItem = true;
			this.miExpandPage.Index = 0;
			this.miExpandPage.ShowShortcut = false;
			this.miExpandPage.Text = "Expand page items";
			this.miExpandPage.Click += new System.EventHandler(this.miExpandPage_Click);
			//
			// ofdGetControlFile
			//
			this.ofdGetControlFile.Filter = "Control Def (*.MCAM-CONTROL)|*.mcam-control|Mill Machine (*.MCAM-MMD)|*.mcam-mmd|Lathe Machine (*.MCAM-LMD)|*.mcam-lmd|Router Machine (*.MCAM-RMD)|*.mcam-rmd|Wire Machine (*.MCAM-WMD)|*.mcam-wmd";
			this.ofdGetControlFile.Title = "Select File";
			//
			// imageListMenuItems
			//
			this.imageListMenuItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMenuItems.ImageStream")));
			this.imageListMenuItems.TransparentColor = System.Drawing.Color.Silver;
			this.imageListMenuItems.Images.SetKeyName(0, "config.bmp");
			//
			// frmCD_Compare
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(554, 352);
			this.Controls.Add(this.panelTrees);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(570, 389);
			this.Name = "frmCD_Compare";
			this.Text = " CD Compare X8";
			this.Load += new System.EventHandler(this.CD_Compare_Load);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.panelTop.ResumeLayout(false);
			this.splitContainerTop.Panel1.ResumeLayout(false);
			this.splitContainerTop.Panel1.PerformLayout();
			this.splitContainerTop.Panel2.ResumeLayout(false);
			this.splitContainerTop.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerTop)).EndInit();
			this.splitContainerTop.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.panelBottom.ResumeLayout(false);
			this.panelTrees.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerTrees)).EndInit();
			this.splitContainerTrees.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
