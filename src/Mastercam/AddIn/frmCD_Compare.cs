/*
 * Loads two Mastercam control definitions, one per pane, and compares them as trees. Selecting a
 * file runs native MastercamInterop calls that describe the definition and write it to a per-pane
 * XML file, which Load_TreeView and AddNode turn into tree nodes; SetControlsAfterFileLoad then
 * resets navigation and enables compare once both panes hold the same definition type. CompareData
 * walks the left tree, records each differing pair of values in diffNodes and colours them through
 * NodeColor, after which GoNextDiff, GoPriorDiff and ExpandAllDiffs step through the pairs.
 * Expanding or collapsing a node in one pane is mirrored to the node with the same path in the
 * other by the AfterExpand and AfterCollapse handlers, which programmatic expansions detach around
 * their own calls.
 */
#region Using directives

using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Mastercam.IO;
using Mastercam.IO.Types;

#endregion Using directives

namespace Mastercam.AddIn
{
	public partial class frmCD_Compare : Form
	{
		#region 'Form' Maneuvering variables
		/// <summary>
		/// Step state of difference navigation: NONE means the next GoNextDiff shows the entry at
		/// listIndex without advancing first, while FORWARD and REVERSE record the last step taken.
		/// </summary>
		public enum direction
		{
			NONE = 0,
			FORWARD = 1,
			REVERSE = 2
		}
		#endregion
		#region variables
		//---------------
		CDiffNodes diffNodes = new CDiffNodes();
		/// <summary>
		/// Type of the most recently selected definition, -1 until one is chosen; SelectCDFromList
		/// hands it to DialogCDefList when a control file holds several definitions.
		/// </summary>
		int SelectedCDType = (-1);
		/// <summary>
		/// Shared by every level of the recursive AddNode calls and kept between loads: the last
		/// topic node created, which receives the children of _data_ elements.
		/// </summary>
		TreeNode lastTopicNode;
		/// <summary>
		/// Parent for the next _name_ or _data_ node created by AddNode, also shared across
		/// recursion levels rather than passed down.
		/// </summary>
		TreeNode lastItemNode;
		/// <summary>
		/// Set by CompareNodeText when any pair of compared values differs, and cleared again by
		/// SetControlsAfterFileLoad.
		/// </summary>
		bool   TextDiff = false;
		bool bFilesAreEqual = true;

		/// <summary>
		/// Right-tree node most recently matched by CompareNodes. The initial empty node has no
		/// FirstNode, so unmatched left nodes are not compared until a first match exists;
		/// SetControlsAfterFileLoad puts a fresh empty node back.
		/// </summary>
		TreeNode lastFoundNode = new TreeNode();
		//--------------
		#endregion
		#region assign ControlDefinition tTreeView objects to Controls
		public CTreeView_Right treeView_Right;
		/// <summary>
		/// The two displayed panes, created in the constructor before InitializeComponent and
		/// placed into splitContainerTrees by CD_Compare_Load.
		/// </summary>
		public CTreeView_Left  treeView_Left;
		//-----------------------
		public class CDiffNodes
		{
			/// <summary>
			/// _diffNodeList holds the handle of each recorded left node and is what ItemCount
			/// counts; the left and right lists hold the node pairs at matching positions. All
			/// three grow only through the NodeItemLeft and NodeItemRight setters and are emptied
			/// together by Reset.
			/// </summary>
			private ArrayList _diffNodeList = new ArrayList();
			private ArrayList _diffNodeListLeft = new ArrayList();
			private ArrayList _diffNodeListRight = new ArrayList();

			#region Properties

			/// <summary>
			/// Returns the stored left-node handle at index; an index outside 0..ItemCount()-1
			/// throws as ArrayList does.
			/// </summary>
			public IntPtr this[int index]
			{
				get { return (IntPtr)this._diffNodeList[index]; }
				set { _diffNodeList[index] = value; }
			}

			#region currentNodes Properties
			/// <summary>
			/// Position read by the NodeItemLeft and NodeItemRight getters; the navigation methods
			/// bring it into 0..ItemCount()-1 before reading.
			/// </summary>
			public int listIndex
			{
				get; set;
			}

			/// <summary>
			/// Pair currently highlighted by ShowDiffNodes, which restores it to the saved colours
			/// on the next step.
			/// </summary>
			public TreeNode currentNode_Left
			{
				get; set;
			}

			public TreeNode currentNode_Right
			{
				get; set;
			}

			public frmCD_Compare.direction diffDirection
			{
				get; set;
			}

			/// <summary>
			/// Get and set are asymmetric: get reads the entry at listIndex, set appends the node
			/// and also its handle. Setting it once per difference, together with one NodeItemRight
			/// set, keeps the left and right lists aligned.
			/// </summary>
			public TreeNode NodeItemLeft
			{
				get { return (TreeNode)this._diffNodeListLeft[this.listIndex]; }
				set 
				{
					this._diffNodeListLeft.Add(value);
					this._diffNodeList.Add(value.Handle);
				}
			}

			public TreeNode NodeItemRight
			{
				// Appends to the right list only, so ItemCount does not change; CompareNodeText
				// sets this straight after NodeItemLeft.
				get { return (TreeNode)this._diffNodeListRight[this.listIndex]; }
				set 
				{
					this._diffNodeListRight.Add(value);
				}
			}
			#endregion listIndex Properties
			#endregion Properties

			#region Methods

			public CDiffNodes()
			{
				this.diffDirection = direction.NONE;
			}

			/// <summary>
			/// Number of recorded differences, taken from the handle list that only the left setter
			/// fills.
			/// </summary>
			public int ItemCount()
			{
				return this._diffNodeList.Count;
			}

			/// <summary>
			/// Empties all lists and returns to index 0 with no direction, so the first GoNextDiff
			/// afterwards shows entry 0.
			/// </summary>
			public void Reset()
			{
				this._diffNodeList.Clear();
				this._diffNodeListLeft.Clear();
				this._diffNodeListRight.Clear();
				this.listIndex = 0;
				this.diffDirection = direction.NONE;
			}
			#endregion
		}


		/// <summary>
		/// Applies the configured colour scheme to tree nodes, and keeps one saved foreground and
		/// background pair in static fields for restoring a highlighted node.
		/// </summary>
		public class NodeColor
		{
			public enum TreeNodeType
			{
				PREV = 0,
				PAGE = 1,
				ITEM = 2,
				DATA = 3,
				NAV	 = 4,
				DISPLAY = 5
			}
			/// <summary>
			/// A single pair for the whole application; each SaveNodeColor call overwrites it.
			/// </summary>
			private static Color _nodeForeColor;
			private static Color _nodeBackColor;

			/// <summary>
			/// Must run before the node is recoloured, because the PREV case writes back exactly
			/// these values.
			/// </summary>
			public static void SaveNodeColor(System.Windows.Forms.TreeNode tNode)
			{
				_nodeForeColor = tNode.ForeColor;
				_nodeBackColor = tNode.BackColor;
			}

			/// <summary>
			/// Reads the colours from CConfigData on every call, so a changed configuration shows
			/// on the next recolouring. PREV writes the last saved pair onto whatever node is
			/// passed, including a node other than the one it was saved from.
			/// </summary>
			public static void SetNodeColor(TreeNode tNode, TreeNodeType tNodeType)
			{
				CConfigData cConfig = CConfigData.GetCConfigData();

				switch (tNodeType)
				{
					case TreeNodeType.PREV:
						tNode.ForeColor = _nodeForeColor;
						tNode.BackColor = _nodeBackColor;
						break;
					case TreeNodeType.PAGE:
						tNode.ForeColor = cConfig.PageForeColor;
						tNode.BackColor = cConfig.PageBackColor;
						break;
					case TreeNodeType.ITEM:
						tNode.ForeColor = cConfig.PageItemForeColor;
						tNode.BackColor = cConfig.PageItemBackColor;
						break;
					case TreeNodeType.DATA:
						tNode.ForeColor = cConfig.DataForeColor;
						tNode.BackColor = cConfig.DataBackColor;
						break;
					case TreeNodeType.NAV:
						tNode.ForeColor = cConfig.DataHighlightForeColor;
						tNode.BackColor = cConfig.DataHighlightBackColor;
						break;
					case TreeNodeType.DISPLAY:
						tNode.ForeColor = cConfig.DataDisplayForeColor;
						tNode.BackColor = cConfig.DataDisplayBackColor;
						break;
					default:
						break;
				}
			}
		}
		//------------------------

		public class CTreeView_CD : SyncScrollTree.MyScrollTree
		{
			/// <summary>
			/// Node under the pointer at the last right-click in this pane, or null; set by
			/// CaptureMouseDown and read by miExpandPage_Click.
			/// </summary>
			private TreeNode _SelectedNode;

			// for 'Open', the file created is stored in TEMP folder unless an alt folder specified
			private string _strXML_FileName;
			// for 'Create' we also need to create a file name for 'PostText' TreeSet
			private string _strXML_FileName_TEXT;

			/// <summary>
			/// Chooses which of the two file names theXML_FileName returns.
			/// </summary>
			private bool _comparePostText;

			// we implement our own accessor 'XML_FileName' to ensure we always return the proper full file path
			public CTreeView_CD() : base() 
			{
			}

			public TreeNode theSelectedNode
			{
				get { return this._SelectedNode; }
				set { this._SelectedNode = value; }
			}

			/// <summary>
			/// The file that LoadDataSet and LoadFile load into the tree: the _TEXT name while post
			/// text is compared, otherwise the plain name.
			/// </summary>
			public string theXML_FileName
			{
				get
				{
					if (this.comparePostText)
						return this.XML_FileName_TEXT;
					else
						return this.XML_FileName;
				}
			}

			/// <summary>
			/// A bare name without a folder resolves into the temp folder, so Control_Data1.xml
			/// becomes that file under Path.GetTempPath(), while a name that already carries a
			/// folder is returned as set. The name has to be set before this is read.
			/// </summary>
			public string XML_FileName
			{
				get
				{
					if (Path.GetDirectoryName(_strXML_FileName).Length == 0)
						return Path.Combine(Path.GetTempPath(), _strXML_FileName);
					else
						return _strXML_FileName;
				}
				set { _strXML_FileName = value; }
			}

			/// <summary>
			/// Same temp-folder rule as XML_FileName, for the post-text file.
			/// </summary>
			public string XML_FileName_TEXT
			{
				get
				{
					if (Path.GetDirectoryName(_strXML_FileName_TEXT).Length == 0)
						return Path.Combine(Path.GetTempPath(), _strXML_FileName_TEXT);
					else
						return _strXML_FileName_TEXT;
				}
				set { _strXML_FileName_TEXT = value; }
			}

			public bool comparePostText
			{
				get { return this._comparePostText; }
				set { this._comparePostText = value; }
			}
		} 

		/// <summary>
		/// Right pane: holds the definition loaded into it and an inner CTreeView_CD that carries
		/// the XML file names and the post-text flag. The nodes are built in this object, while
		/// file paths are read from the inner one.
		/// </summary>
		public class CTreeView_Right : CTreeView_CD
		{	
			CTreeView_Right _theCTreeView_Right;
			CTreeView_CD _theCDefView;
			ControlDefinition _theCDef;

			public CTreeView_Right() : base()
			{
				this._theCTreeView_Right = this;
				this._theCDef            = new ControlDefinition();
				this._theCDefView        = new CTreeView_CD();
				// The right pane uses Control_Data2 files and the left Control_Data1, so both
				// definitions can sit in the temp folder at once.
				_theCDefView.XML_FileName = "Control_Data2.xml";
				_theCDefView.XML_FileName_TEXT = "Control_Data2_TEXT.xml";
			}
			public CTreeView_CD theCTreeView_CD
			{
				get { return _theCDefView; }
			}
			public ControlDefinition theCDef
			{
				get { return _theCDef; }
				set { _theCDef = value; }
			}
		}
		public class CTreeView_Left : CTreeView_CD
		{	
			CTreeView_CD _theCDefView;
			ControlDefinition _theCDef;

			/// <summary>
			/// Left pane, built the same way as CTreeView_Right with its own Control_Data1 file
			/// names.
			/// </summary>
			public CTreeView_Left() :base()
			{
				this._theCDef     = new ControlDefinition();
				this._theCDefView = new CTreeView_CD();
				_theCDefView.XML_FileName = "Control_Data1.xml";
				_theCDefView.XML_FileName_TEXT = "Control_Data1_TEXT.xml";
			}
			public CTreeView_CD theCTreeView_CD
			{
				get { return _theCDefView; }
			}
			public ControlDefinition theCDef
			{
				get { return _theCDef; }
				set { _theCDef = value; }
			}
		}

		#endregion
		/// <summary>
		/// The tree views are created first because CD_Compare_Load adds them to
		/// splitContainerTrees, and InitializeComponent does not create them.
		/// </summary>
		public frmCD_Compare()
		{
			//----------------------------------------------------------------------------
			//the tree view controls are created before the designer generated controls
			//****************************************
			this.InitializeComponent_treeView_Left();
			this.InitializeComponent_treeView_Right();
			//-------------------------------------------
			InitializeComponent();
			//----------------------------------------------------------------------------
		}

		#region Form Control Events & Methods
		//----------------------------------
		private enum FindInPane
		{
			/// <summary>
			/// Each value names the pane to search, which is the pane opposite the one holding the
			/// node to match.
			/// </summary>
			FIND_RIGHT	= 1,
			FIND_LEFT	= 0
		}

		private enum TreeViewPane
		{
			Left = 0,
			Right = 1,
		}
		//------------------------------
		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			// While enabled, the compare button is redrawn so the red frame from
			// btnDoCompare_Paint follows the new layout.
			SizePanels();
			if (this.btnDoCompare.Enabled)
				btnDoCompare.Refresh();
		}

		/// <summary>
		/// Since all three of the Drivers (Lathe, Router and Mill) need a 'default size', 
		///	it's difficult to anchor this particular 'orientation' of TopPanel, SplitPane
		/// TextBox Controls, So we sort of fake it 'manually' here [ ]
		/// </summary>
		private void SizePanels()
		{

			// Half the form width less 4 splits both rows at the same place; for a 570-pixel form
			// d is 281, which also becomes the width of the left status label.
			int d = this.Size.Width/2 - 4;

			splitContainerTop.SplitterDistance = d;
			splitContainerTrees.SplitterDistance = d;


			statusLabel_Left.Width = d;

			// Shortens the displayed paths again for the current box widths.
			SizeFilenames();
			
			// Copying the right boxes' widths keeps both columns equal; the right boxes are
			// anchored and stretch with their panel, while tbxControlFileName_Left has no right
			// anchor.
			tbxControlFileName_Left.Width   = tbxControlFileName_Right.Width;
			tbxPSTName_Left.Width           = tbxPSTName_Right.Width;
		}

		/// <summary>
		/// Only panes whose definition is loaded get new text; the other pane keeps what it shows.
		/// </summary>
		private void SizeFilenames()
		{
			if (this.treeView_Left.theCDef != null && this.treeView_Left.theCDef.isLoaded)
			{
				Control c = FindControl("tbxControlFileName_Left");
				c.Text = ShortenPathString(treeView_Left.theCDef.ControlFilename, c.Width, c.Font);
				c = FindControl("tbxPSTName_Left");
				c.Text = ShortenPathString(treeView_Left.theCDef.PSTname, c.Width, c.Font);
			}
			if (this.treeView_Right.theCDef != null && this.treeView_Right.theCDef.isLoaded)
			{
				Control c = FindControl("tbxControlFileName_Right");
				c.Text = ShortenPathString(treeView_Right.theCDef.ControlFilename, c.Width, c.Font);
				c = FindControl("tbxPSTName_Right");
				c.Text = ShortenPathString(treeView_Right.theCDef.PSTname, c.Width, c.Font);
			}

		}


		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// GetCurrentMCDir fills this 260-character buffer with the Mastercam folder; a missing
			// DLL or entry point is reported and no help opens.
			StringBuilder currMCDir = new StringBuilder(260);
			try
			{
				MastercamInterop.GetCurrentMCDir(currMCDir);
			}
			catch (DllNotFoundException)
			{
				MastercamInterop.ReportFatalChookDllProblem(ResMgrCDC.IdsErrorDllNotFound);
				return;
			}
			catch (EntryPointNotFoundException)
			{
				MastercamInterop.ReportFatalChookDllProblem(ResMgrCDC.IdsErrorDLLEntryNotFound);
				return;
			}
			// Builds <Mastercam folder>\HELP\McCHooks.CHM and opens it at a fixed help context.
			string HelpFileString = Path.Combine(currMCDir.ToString(), "HELP");
			HelpFileString = Path.Combine(HelpFileString, "McCHooks.CHM");
            MastercamInterop.GetDialogHelp(HelpFileString, 4010);
		}

        /// <summary>
        /// Wired to the checkbox's Click event; with the default AutoCheck, CheckBox toggles
        /// Checked before raising Click, so Checked already holds the new state. The flag goes to
        /// each pane's inner CTreeView_CD, which decides the file theXML_FileName names, and loaded
        /// panes are then rebuilt from that file.
        /// </summary>
        private void cbComparePostText_CheckedChanged(object sender, System.EventArgs e)
        {
            treeView_Left.theCTreeView_CD.comparePostText = this.cbComparePostText.Checked;
            treeView_Right.theCTreeView_CD.comparePostText = this.cbComparePostText.Checked;

            if (treeView_Left.theCDef.isLoaded || treeView_Right.theCDef.isLoaded)
                LoadDataSet();
        }
        #endregion
		#region Building the 'TreeView'
		/// <summary>
		/// This is called following any of the following operations
		///  - Select 'Control Def'
		///  - Select 'Post Text'
		///  - Apply Changes to Configuration
		///  - Load from fileName
		/// </summary>
		/// <returns></returns>
		public bool LoadDataSet()
		{

			// Rebuilds each loaded pane from its current XML file, then resets comparison state
			// through SetControlsAfterFileLoad. The result is that of the last load attempted, so
			// a right-pane result replaces a left one; false when neither pane is loaded.
			Cursor.Current = Cursors.WaitCursor;
			this.SuspendLayout();
			bool createStatus = false;

			if (treeView_Left.theCDef.isLoaded)
				createStatus = Load_TreeView(treeView_Left.theCTreeView_CD.theXML_FileName, TreeViewPane.Left);
			if (treeView_Right.theCDef.isLoaded)
				createStatus = Load_TreeView(treeView_Right.theCTreeView_CD.theXML_FileName, TreeViewPane.Right);

			Cursor.Current = Cursors.Default;
			SetControlsAfterFileLoad();
			this.ResumeLayout();
			return createStatus;
		}

		private void CollapseAllNodes_Click(object sender, System.EventArgs e)
		{
			CollapseAllNodes();
		}

		private void ExpandAllNodes_Click(object sender, System.EventArgs e)
		{
			ExpandAllNodes();
		}

		private void ExpandDifferences_Click(object sender, System.EventArgs e)
		{
			this.ExpandAllDiffs();
		}

		private void DoCompare_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// A post-text compare needs a post on both sides; ShortenPathString displays NONE for
			// any post path whose file name is NONE, which is the text tested here.
			if (this.cbComparePostText.Checked)
			{
				if (this.tbxPSTName_Left.Text == "NONE" || this.tbxPSTName_Right.Text == "NONE")
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ResMgrCDC.GetResStr(ResMgrCDC.IdsMsgNotMatchingType), ResMgrCDC.GetResStr(ResMgrCDC.IdsComparePostText), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			CompareData();
			Cursor.Current = Cursors.Default;
			// Compare runs once per load: only SetControlsAfterFileLoad enables the button again,
			// and it also clears the recorded differences and lastFoundNode, so records from two
			// runs never mix.
			this.btnDoCompare.Enabled = false;
		}

		private void GoPriorDiff_Click(object sender, System.EventArgs e)
		{
			this.GoPriorDiff();
		}

		private void GoNextDiff_Click(object sender, System.EventArgs e)
		{
			this.GoNextDiff();
		}

		#region dlgSelect*** contextMenus
		private void SelectFile_Click(object sender, System.EventArgs e)
		{
			// The pane is the text after the last underscore of the sender's name, so
			// btnFileOpen_Left gives Left; any other name fails the assertion.
			string paneName = ((System.Windows.Forms.Control)sender).Name.Substring(((System.Windows.Forms.Control)sender).Name.LastIndexOf("_") + 1);
			
			Trace.Assert((paneName == "Left" || paneName == "Right"), "Improperly 'named' control called -> SelectFile()!");

			this.ofdGetControlFile.Title = ResMgrCDC.GetResStr(ResMgrCDC.IdsOpenFileDialogTitle);

			if (this.ofdGetControlFile.ShowDialog() != DialogResult.OK)
				return;

			string c=this.ofdGetControlFile.FileName;

			// A name typed into the dialog that does not exist is reported and nothing is loaded.
			if (!System.IO.File.Exists(c))
			{
				MessageBox.Show(c, ResMgrCDC.GetResStr(ResMgrCDC.IdsErrorFileOpen), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.LoadFile(c, paneName);
			this.InitializeTreeViewContextMenus(paneName);
		}

		/// <summary>
		/// 'SelectCDFromMachDefFile'
		/// Create structure to hold return values
		/// </summary>
		/// <param name="strXMLFileName"></param>
		/// <param name="strMachDefFile"></param>
		/// <returns>ControlDefinition</returns>

		private ControlDefinition SelectCDFromMachDefFile(string strXMLFileName, string strMachDefFile)
		{
			// The native call writes the definition data to thisCDef.CDDataFilename and reports
			// success; the values are then read from strXMLFileName, which LoadFile passes as the
			// CDDataFilename of its own ControlDefinition. When the DLL or entry point is missing
			// or the call returns false, the new empty definition comes back instead of null.
			ControlDefinition thisCDef = new ControlDefinition();
			bool  bRetVal = false;
			try
			{
				bRetVal = MastercamInterop.GetCDefFromMD(thisCDef.CDDataFilename, strMachDefFile);
			}
			catch (DllNotFoundException)
			{
				MastercamInterop.ReportFatalChookDllProblem(ResMgrCDC.IdsErrorDllNotFound);
			}
			catch (EntryPointNotFoundException)
			{
				MastercamInterop.ReportFatalChookDllProblem(ResMgrCDC.IdsErrorDLLEntryNotFound);
			}
			if (bRetVal)
			{
				//-------------------------------------------------
				try
				{
					DataSet ds = new DataSet();
					// Only the first row of table CD is read; a missing table, row or column
					// throws, is reported through ErrorLoadingTreeViewMessage and makes the result
					// null.
					ds.ReadXml(strXMLFileName);
					// the following works, considering that there seems to be only one line in the datatable called 'CD'
					thisCDef.ControlFilename = ds.Tables["CD"].Rows[0]["CD_Name"].ToString();

					//convert returned string to integer value -> 'CD_Type'
					int cdType = ConvertToInt(ds.Tables["CD"].Rows[0]["CD_Type"].ToString());

					// CD_Type text becomes an int through ConvertToInt, giving -1 after a message
					// when it is not numeric.
					thisCDef.CDType      = ConvertToInt(ds.Tables["CD"].Rows[0]["CD_Type"].ToString()); 
					thisCDef.CDTypeName  = ds.Tables["CD"].Rows[0]["CD_TypeName"].ToString();
					thisCDef.PSTname     = ds.Tables["CD"].Rows[0]["PST"].ToString();
					SelectedCDType       = thisCDef.CDType;	
				}
				catch (System.Exception exc)
				{ ErrorLoadingTreeViewMessage(strXMLFileName, exc.Message); thisCDef = null;}
				//-------------------------------------------------
			}
			return thisCDef;
		}

		/// <summary>
		/// 'SelectFromList'
		/// </summary>
		/// <param name="strXMLFileName"></param>
		/// <param name="strControlFile"></param>
		/// <returns>ControlDefinition</returns>
		private ControlDefinition SelectCDFromList(string strXMLFileName, string strControlFile)
		{
			// GetDefintionsInFile returns how many definitions the control file holds and writes
			// them to the data file. Zero, a negative count or an exception, which leaves the
			// count at 0, gives null; more than one opens DialogCDefList for a choice; exactly one
			// is read from the XML directly.
			ControlDefinition thisCDef = new ControlDefinition();
			Int32 iNbr = 0;
			try
			{
				iNbr = MastercamInterop.GetDefintionsInFile(
					thisCDef.CDDataFilename,
					strControlFile);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			if (iNbr < 1)
				return null;
			if (iNbr > 1)
			{
				ListViewItem lviSelected = null;

				// The previous SelectedCDType goes to the dialog along with the XML path.
				DialogCDefList theDialog = new DialogCDefList(strXMLFileName, SelectedCDType);

				// setup to behave like a popup
				theDialog.StartPosition = FormStartPosition.CenterParent;
				if (theDialog.ShowDialog()== DialogResult.OK) 
				{
					// The chosen row carries the type name in column 0, the post name in column 1
					// and the integer type in its Tag; closing the dialog any way other than OK
					// gives null.
					lviSelected                  = theDialog._lviSelected;
					thisCDef.CDTypeName  = lviSelected.SubItems[0].Text;
					thisCDef.PSTname     = lviSelected.SubItems[1].Text;
					// store the Tag as the 'CDType'
					thisCDef.CDType      = (Int32)lviSelected.Tag;
					thisCDef.ControlFilename     = strControlFile;
					SelectedCDType       = thisCDef.CDType;	

				}
				else
				{
					thisCDef = null;
				}
				theDialog.Dispose();
				return thisCDef;
			}
			else
			{
				try
				{
					DataSet ds = new DataSet();
					ds.ReadXml(strXMLFileName);
					// the following works, considering that there seems to be only one line in the datatable called 'CD'
					thisCDef.CDTypeName  = ds.Tables["CD"].Rows[0]["CD_TypeName"].ToString();
					thisCDef.PSTname     = ds.Tables["CD"].Rows[0]["PST"].ToString();
					thisCDef.CDType      = ConvertToInt(ds.Tables["CD"].Rows[0]["CD_Type"].ToString());
					thisCDef.ControlFilename     = strControlFile;
					SelectedCDType       = thisCDef.CDType;	
				}
				catch (System.Exception exc)
				{ ErrorLoadingTreeViewMessage(strXMLFileName, exc.Message); thisCDef = null;}
			}
			return thisCDef;
		}

		/// <summary>
		/// Used to centralize all (well, most) of the 'string to integer'
		/// conversion operations -- mainly to make it easier to change
		/// 'how it's done' if needed in the feature
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private int ConvertToInt(string s)
		{
			// -1 is returned after the exception message when conversion fails; for example "3"
			// gives 3, while an empty string, which is what DBNull.ToString() yields, gives -1.
			int returnInt = (-1);
			try
			{
				returnInt = Convert.ToInt32(s);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return returnInt;

		}
		#endregion dlgSelect*** contextMenus

 
		/// <summary>
		/// Invoked from when 'File' button is selected in TopPanel
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="paneName"></param> 
		private bool LoadFile(string fileName, string paneName)
		{ 
			// Returns false for an empty name or when no usable definition is chosen. Otherwise it
			// fills the pane's text boxes, has the native code write the XML, loads that into the
			// tree, and marks the pane loaded only when both steps succeed.
			if (String.IsNullOrEmpty(fileName))
				return false;

			//set the 'InitialDirectory' on the 'OpenFileDialog' -- so it will re-open in the same location
			ofdGetControlFile.InitialDirectory = Path.GetDirectoryName(fileName);
		 
			ControlDefinition _CDefStruct = new ControlDefinition();

			TreeViewPane currentPane = TreeViewPane.Left;
			CTreeView_CD currentTreeViewCD =null;
			// the file selected is either a '.mcam-control' file or one of
			// the machine definition files, and the selection mechanism works for both
			// the following section assigns the local reference to the 'treeView_Left' or 'treeView_Right'
			// based upon the value of 'paneName'
			//---------------------------
			switch(paneName)
			{
				case "Left":
					currentTreeViewCD = treeView_Left.theCTreeView_CD;
					currentPane = TreeViewPane.Left;
					break;
				case "Right":
					currentTreeViewCD = treeView_Right.theCTreeView_CD;
					currentPane = TreeViewPane.Right;
					break;
				default:
					Trace.Assert(false, "Improper " +  "'paneName'" + " -> LoadFile()!");
					break;
			}

			// The extension test ignores case: .mcam-control files go through the definition list,
			// and every other extension is treated as a machine definition.
			if (Path.GetExtension(fileName).ToUpper() == ".MCAM-CONTROL")
				_CDefStruct = SelectCDFromList(_CDefStruct.CDDataFilename, fileName);
			else
				_CDefStruct = SelectCDFromMachDefFile(_CDefStruct.CDDataFilename, fileName);

			// A definition is kept only if its control file exists; on failure the pane's current
			// definition stays but is marked not loaded, and the method returns before
			// SetControlsAfterFileLoad runs.
			if (_CDefStruct != null && File.Exists(_CDefStruct.ControlFilename))
			{
				if (currentPane == TreeViewPane.Left)
					treeView_Left.theCDef = _CDefStruct;
				else
					treeView_Right.theCDef = _CDefStruct;
			}
			else
			{
				if (currentPane == TreeViewPane.Left)
					this.treeView_Left.theCDef.isLoaded = false;
				else
					this.treeView_Right.theCDef.isLoaded = false;
				// File Not Created -- do nothing -- FAILED!
				return false;
			}

			this.SuspendLayout();
				// Boxes are found by name plus pane suffix; the full path goes into the tooltip
				// and a width-fitted version into the box.
				Control c = FindControl("tbxControlFileName_" + paneName);
				toolTips.SetToolTip(c, _CDefStruct.ControlFilename);
				c.Text = ShortenPathString(_CDefStruct.ControlFilename, c.Width, c.Font);

				c = FindControl("tbxPSTName_" + paneName);
				toolTips.SetToolTip(c, _CDefStruct.PSTname);
				c.Text = ShortenPathString(_CDefStruct.PSTname, c.Width, c.Font);

				c = FindControl("tbxCDType_" + paneName);
				c.Text = _CDefStruct.CDTypeNameTranslated;
		
			// CreateXMLFile writes to XML_FileName, while the tree is loaded from theXML_FileName,
			// which names the _TEXT file while post text is compared.
			bool createStatus = this.CreateXMLFile(currentPane);
			//-----------------------
			if (createStatus)
			{
				createStatus = this.Load_TreeView(currentTreeViewCD.theXML_FileName, currentPane);
				//-----------------------------
				if (createStatus)
				{	
					//#################################################
					if (currentPane == TreeViewPane.Left)
						treeView_Left.theCDef.isLoaded = createStatus;
					else
						treeView_Right.theCDef.isLoaded = createStatus;
					//#################################################
				}
			}
			SetControlsAfterFileLoad();
			this.ResumeLayout();

			return createStatus;
		}

		/// <summary>
		/// Returns the form to its state right after a load: navigation disabled, difference list
		/// emptied, trees collapsed to their first level. Compare is enabled only when both panes
		/// are loaded and their types match; a mismatch warns at once and also disables expand and
		/// collapse.
		/// </summary>
		public void SetControlsAfterFileLoad()
		{
			this.btnShowAllDiff.Enabled 		= false;
			this.btnGoPriorDiff.Enabled 		= false;
			this.btnGoNextDiff.Enabled			= false;
			//--------------------------
			diffNodes.Reset();
			
			// We will normalize back to the 'loaded' state whenever
			// reload of one or both trees occur.
			CollapseAllNodes();       
			// Cleared so the next compare starts with no difference and no previous match.
			this.TextDiff               = false;
			this.lastFoundNode          = new TreeNode();

			if (treeView_Left.theCDef.isLoaded || treeView_Right.theCDef.isLoaded)
				{
					this.btnExpand.Enabled = true;
					this.btnCollapse.Enabled = true;

					if (treeView_Left.theCDef.isLoaded)
						statusLabel_Left.Text = "";
					if (treeView_Right.theCDef.isLoaded)
						statusLabel_Right.Text = "";

					if (treeView_Left.theCDef.isLoaded && treeView_Right.theCDef.isLoaded)
					{
						if (CompareCDTypes(true))
						{
							this.btnDoCompare.Enabled = true;
							this.statusLabel_Left.TextAlign = ContentAlignment.MiddleLeft;
							this.statusLabel_Left.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsStatusBarPanelDoCompare);
							this.statusLabel_Right.Text = "";
						}
						else
						{
							this.btnDoCompare.Enabled = false;
							this.btnExpand.Enabled = false;
							this.btnCollapse.Enabled = false;
						}
					}
				}
		}

		/// <summary>
		/// TextFormatFlags.ModifyString makes MeasureText write the ellipsized path into the very
		/// string it measures, so the path is copied first to leave the caller's string as it was.
		/// A path whose file name is NONE in any case shows as just NONE; for example
		/// C:\posts\none.pst becomes NONE.
		/// </summary>
		private string  ShortenPathString(string pathString, int targetWidth, Font theFont)
		{    
			string tStr = string.Copy(pathString);
			string fName = System.IO.Path.GetFileNameWithoutExtension(tStr);
    
			if (fName.ToUpper() == "NONE")
				tStr = "NONE";
			TextRenderer.MeasureText(
				tStr, 
				theFont, 
				new Size(targetWidth, 0), 
				TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);

			return tStr;
		}

		/// <summary>
		/// Searches all nested controls and asserts exactly one match, then returns the first
		/// match.
		/// </summary>
		private Control FindControl(string ctrlName)
		{
			System.Windows.Forms.Control[] controlList =  this.Controls.Find(ctrlName, true);
			Trace.Assert(controlList.Length == 1, string.Format(ResMgrCDC.GetResStr(ResMgrCDC.IdsErrorFileNotExists), ctrlName));
			
			return controlList[0];
		}

		/// <summary>
		/// The shared cmMenu with its single Expand item is attached to whichever pane just loaded
		/// a file.
		/// </summary>
		private void InitializeTreeViewContextMenus(string pane)
		{	
			this.cmMenu.MenuItems.Add(0, this.miExpandPage);
			if (pane == "Left")
				this.treeView_Left.ContextMenu  = this.cmMenu;
			if (pane == "Right")
				this.treeView_Right.ContextMenu = this.cmMenu;
		}
		#endregion constructing the CTreeView*** controls
		#region Menu items
		private void miConfiguration_Click(object sender, System.EventArgs e)
		{
			// Modal; colour changes made here reach the trees through NodeColor on the next
			// recolouring.
			CConfig cConfig = new CConfig();
			cConfig.ShowDialog();
			cConfig.Dispose();
		}

		private void miHelp_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(ResMgrCDC.GetResStr(ResMgrCDC.IdsMsgHelp), ResMgrCDC.GetResStr(ResMgrCDC.IdsHelpContent));
		}

		private void mmAbout_Click(object sender, System.EventArgs e)
		{
			 frmAbout fAbout = new frmAbout();
			 fAbout.ShowDialog();
			 fAbout.Dispose();
		}
		#endregion

		#region TreeView Maneuvering
		//--------------------------
		//used to expand the current tree-view.
		//--------------------------
		private void ExpandPage(TreeNode tNode)
		{
			// Opens a node and two levels below it, then scrolls it into view; a null node, as
			// after a right-click on empty space, does nothing. These expansions raise
			// AfterExpand, so TreeView_AfterExpand mirrors them into the other pane when the types
			// match.
			if (tNode == null)
				return;

			tNode.Expand();

			foreach (TreeNode tNodeChild in tNode.Nodes)
			{
				tNodeChild.Expand();
				foreach (TreeNode tNode2Child in tNodeChild.Nodes)
					tNode2Child.Expand();
			}
			tNode.EnsureVisible();
		}

		private void miExpandPage_Click(object sender, System.EventArgs e)
		{			
			// Acts on the node captured by the last right-click. With both panes loaded and
			// matching types, the selected page opens and the page with the same path in the other
			// pane is scrolled into view; with one pane loaded only that pane's node opens.
			if ((treeView_Left.theCDef.isLoaded || treeView_Right.theCDef.isLoaded))
			{
				if (treeView_Left.theCDef.isLoaded && treeView_Right.theCDef.isLoaded)
				{
					if (!CompareCDTypes(false))
						return;

					if(treeView_Left.theSelectedNode != null || treeView_Right.theSelectedNode != null)
					{
						TreeNode tNodePane;
						FindInPane pane;
						if(treeView_Left.theSelectedNode != null)
						{ 
							tNodePane = treeView_Left.theSelectedNode;
							pane = FindInPane.FIND_RIGHT;
						}
						else
						{
							tNodePane = treeView_Right.theSelectedNode;
							pane = FindInPane.FIND_LEFT;
						}

						ExpandPage(tNodePane);
						TreeNode tNodeMatch = this.FindPageNodeByPath(tNodePane.FullPath, pane);
						if (tNodeMatch != null)
							tNodeMatch.EnsureVisible();
					}
				}
				else
				{
					if (this.treeView_Left.theCDef.isLoaded)
						ExpandPage(treeView_Left.theSelectedNode);
					else
						ExpandPage(treeView_Right.theSelectedNode);
				}
			}
		}

		private TreeNode FindPageNodeByPath(string nodePath, FindInPane pane)
		{
			// Looks only at the direct children of the named pane's root, returning the one whose
			// FullPath equals nodePath; null when either tree is empty or no page matches, so a
			// selected node below page level finds nothing.
			Trace.Assert(pane == FindInPane.FIND_LEFT || pane == FindInPane.FIND_RIGHT,"Invalid 'pane' passed to FindPageNodeByPath()! : Must be -> 'FIND_LEFT' or 'FIND_RIGHT'");
	
			if (treeView_Left.Nodes.Count == 0 || treeView_Right.Nodes.Count == 0)
				return null;

			TreeNode tNode = new TreeNode();
			switch(pane)
			{
				case FindInPane.FIND_LEFT:
					tNode = treeView_Left.Nodes[0];
					break;
				case FindInPane.FIND_RIGHT:
					tNode = treeView_Right.Nodes[0];
					break;
			}
			//--------------------------
			foreach (TreeNode tPageNode in tNode.Nodes)
			{
				if (tPageNode.FullPath == nodePath)
					return tPageNode;
			}
			//---------------------
			return null;
		}
		//--------------------------
		private void GoNextDiff()
		{
			// After Reset or ExpandAllDiffs the direction is NONE, so the first click shows the
			// entry at listIndex without advancing. With 3 differences the clicks show indexes 0,
			// 1 and 2, and the third reaches ItemCount()-1 and disables the button. At least one
			// record must exist, which holds because CompareData enables this button only when
			// TextDiff is set.
			if (this.diffNodes.diffDirection != direction.NONE)
				this.diffNodes.listIndex++;

			this.diffNodes.diffDirection = direction.FORWARD;

			if (this.diffNodes.listIndex >= this.diffNodes.ItemCount()-1)
			{
				// An index past the end, as when ExpandAllDiffs leaves 1 with only one difference
				// recorded, is pulled back to the last entry.
				if (this.diffNodes.listIndex >= this.diffNodes.ItemCount())
					this.diffNodes.listIndex = this.diffNodes.ItemCount()-1;

				this.btnGoNextDiff.Enabled = false;
			}
				
			// The stored nodes are resolved again through their handles in each tree view before
			// display.
			TreeNode tNodeLeft = TreeNode.FromHandle(this.treeView_Left, this.diffNodes.NodeItemLeft.Handle);
			TreeNode tNodeRight = TreeNode.FromHandle(this.treeView_Right, this.diffNodes.NodeItemRight.Handle);

			ShowDiffNodes(tNodeLeft, tNodeRight);
			// Prior becomes available once the index has moved past the first entry.
			if (this.diffNodes.listIndex > 0 && this.diffNodes.ItemCount() > 1)
				this.btnGoPriorDiff.Enabled = true;
		}
		
		private void GoPriorDiff()
		{
			// Always steps back one: from index 2 with 3 differences it shows index 1, and
			// reaching 0 disables the button. Next is enabled again whenever more than one
			// difference exists.
			this.diffNodes.diffDirection = direction.REVERSE;
			this.diffNodes.listIndex--;
		
			if (this.diffNodes.listIndex <= 0)
			{
				this.diffNodes.listIndex = 0;
				this.btnGoPriorDiff.Enabled = false;
			}

			TreeNode tNodeLeft = TreeNode.FromHandle(this.treeView_Left, this.diffNodes.NodeItemLeft.Handle);
			TreeNode tNodeRight = TreeNode.FromHandle(this.treeView_Right, this.diffNodes.NodeItemRight.Handle);

			ShowDiffNodes(tNodeLeft, tNodeRight);
			if (this.diffNodes.ItemCount() > 1)
				this.btnGoNextDiff.Enabled = true;
		}

		private void ShowDiffNodes(TreeNode _tNodeLeft, TreeNode _tNodeRight)
		{
			// A null node on either side skips everything, the counter included.
			if (_tNodeLeft == null || _tNodeRight == null)
				return;

			// The counter shows listIndex+1 of ItemCount, for example 2 of 5 at index 1.
			statusLabel_Left.Text = 
				string.Format(
				ResMgrCDC.GetResStr(ResMgrCDC.IdsStatusBarPanelDiffCounter), 
				(this.diffNodes.listIndex+1).ToString("G"), 
				this.diffNodes.ItemCount().ToString("G")); 

			// The pair from the previous step is restored with the colours saved from its left
			// node, which are applied to the right node too; then the new left node's colours are
			// saved and both new nodes are highlighted.
			if (this.diffNodes.currentNode_Left != null)
			{
				NodeColor.SetNodeColor(this.diffNodes.currentNode_Left, NodeColor.TreeNodeType.PREV);
				NodeColor.SetNodeColor(this.diffNodes.currentNode_Right, NodeColor.TreeNodeType.PREV);
			}

			NodeColor.SaveNodeColor(_tNodeLeft);
			
			NodeColor.SetNodeColor(_tNodeLeft, NodeColor.TreeNodeType.NAV);
			NodeColor.SetNodeColor(_tNodeRight, NodeColor.TreeNodeType.NAV);

			if (!_tNodeLeft.IsExpanded)
				_tNodeLeft.Expand();

			// this 'fixes'  the problem where we select a non-topic 'Page-Item' and
			//	   then select a diff? and it won't 'EnsureVisible'?
			_tNodeLeft.Parent.EnsureVisible();
			_tNodeRight.Parent.EnsureVisible();
			_tNodeLeft.EnsureVisible();
			_tNodeRight.EnsureVisible();

			// Stored so the next call can restore this pair.
			this.diffNodes.currentNode_Left = _tNodeLeft;
			this.diffNodes.currentNode_Right = _tNodeRight;
		}	
		#endregion

		#region Tree Control Instance Methods

		/// <summary>
		/// Both panes get the same look and the same handlers, so each handler tells them apart by
		/// sender or by Name.
		/// </summary>
		private void InitializeComponent_treeView_Right()
		{
			//
			// treeView_Right
			//
			this.treeView_Right = new CTreeView_Right();
			this.treeView_Right.BackColor = SystemColors.Window;
			this.treeView_Right.BorderStyle = BorderStyle.None;
			this.treeView_Right.Dock = DockStyle.Fill;
			this.treeView_Right.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.treeView_Right.HotTracking = true;
			this.treeView_Right.ImageIndex = -1;
			this.treeView_Right.ItemHeight = 18;//space between items has been opened
			this.treeView_Right.Location = new Point(0, 2);
			this.treeView_Right.Name = "treeView_Right";
			this.treeView_Right.SelectedImageIndex = -1;
			this.treeView_Right.Size = new Size(398, 349);
			this.treeView_Right.TabIndex = 4;
			this.treeView_Right.HideSelection = true;

			this.treeView_Right.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
			this.treeView_Right.AfterCollapse += new TreeViewEventHandler(this.TreeView_AfterCollapse);
			this.treeView_Right.Scrollable = true;			
			this.treeView_Right.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CaptureMouseDown);
			this.treeView_Right.Scroll += new SyncScrollTree.ScrollEventHandler(this.TreeView_Replicate_Scroll);
		}

		private void InitializeComponent_treeView_Left()
		{
			//
			// treeView_Left
			//
			this.treeView_Left = new CTreeView_Left();
			this.treeView_Left.BackColor = SystemColors.Window;
			this.treeView_Left.BorderStyle = BorderStyle.None;
			this.treeView_Left.Dock = DockStyle.Fill;
			this.treeView_Left.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.treeView_Left.HotTracking = true;
			this.treeView_Left.ImageIndex = -1;
			this.treeView_Left.ItemHeight = 18;//space between items has been opened
			this.treeView_Left.Location = new Point(0, 2);
			this.treeView_Left.Name = "treeView_Left";
			this.treeView_Left.SelectedImageIndex = -1;
			this.treeView_Left.Size = new Size(346, 349);
			this.treeView_Left.TabIndex = 3;
			this.treeView_Left.HideSelection = true;
			
			this.treeView_Left.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
			this.treeView_Left.AfterCollapse += new TreeViewEventHandler(this.TreeView_AfterCollapse);
			this.treeView_Left.Scrollable = true;
			this.treeView_Left.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CaptureMouseDown);
			// the following is needed to 'Replicate' the scrolling 'downward scroll' from one to the other TreeView
			this.treeView_Left.Scroll += new SyncScrollTree.ScrollEventHandler(this.TreeView_Replicate_Scroll);

		}

		//-------------------------
		private void TreeView_Replicate_Scroll(object sender, SyncScrollTree.ScrollEventArgs e)
		{
			// Finds the source pane by control name and replays the same scroll position on the
			// other pane.
			SyncScrollTree.MyScrollTree tree = sender as SyncScrollTree.MyScrollTree;

			if(tree.Name == treeView_Left.Name)
				treeView_Right.ScrollToPosition(e);
			else if(tree.Name == treeView_Right.Name)
				treeView_Left.ScrollToPosition(e);
		}

		/// <summary>
		/// Expands tNode with AfterExpand detached from the sender's tree, and only when that tree
		/// has nodes. Called from an AfterExpand handler, tNode belongs to the other tree, so that
		/// tree still raises its own AfterExpand.
		/// </summary>
		private void TreeView_Expand(object sender, TreeNode tNode)
		{
			if (sender == this.treeView_Left)
			{
				if (this.treeView_Left.Nodes.Count > 0)
				{
					this.treeView_Left.AfterExpand -= new TreeViewEventHandler(this.TreeView_AfterExpand);
					tNode.Expand();
					this.treeView_Left.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
				}
			}
			else
			{
				if (this.treeView_Right.Nodes.Count > 0)
				{
					this.treeView_Right.AfterExpand -= new TreeViewEventHandler(this.TreeView_AfterExpand);
					tNode.Expand();
					this.treeView_Right.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
				}
			}
		}

		private void TreeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// Mirrors an expansion into the other pane only when both definitions share a type. A
			// root expands the other root; any other node is looked up by FullPath up to three
			// levels below the other root and expanded only if still closed, so the echo raised by
			// the other pane finds the original node already open and stops there.
			if(!CompareCDTypes(false))
				return;
		
			if (sender == this.treeView_Left)
			{
				//if other treeView_CD not expanded yet
				if(this.treeView_Right.Nodes.Count > 0)
				{ 
					if (e.Node == this.treeView_Left.Nodes[0])
						TreeView_Expand(sender, this.treeView_Right.Nodes[0]);
					else
					{
						TreeNode tNodeMatch = FindMatchingTreeNode(e.Node, this.treeView_Right.Nodes[0], FindInPane.FIND_RIGHT);
						if(tNodeMatch != null && !tNodeMatch.IsExpanded)
							TreeView_Expand(sender, tNodeMatch);
					}
				}
			}
			
			// reversible in second dimension for the right Pane TreeView
			if (sender == this.treeView_Right)
			{
				//if other treeView_CD not expanded yet
				if(this.treeView_Left.Nodes.Count > 0)
				{ 
					if (e.Node == this.treeView_Right.Nodes[0])
						TreeView_Expand(sender, this.treeView_Left.Nodes[0]);
					else
					{
						TreeNode tNodeMatch = FindMatchingTreeNode(this.treeView_Left.Nodes[0], e.Node, FindInPane.FIND_LEFT);
						if(tNodeMatch != null && !tNodeMatch.IsExpanded)
							TreeView_Expand(sender, tNodeMatch);
					}
				}		
			}
		}

		/// <summary>
		/// Same detach-and-act pattern for collapsing, guarded by the other tree having nodes.
		/// </summary>
		private void TreeView_Collapse(object sender, TreeNode tNode)
		{
			if (sender == this.treeView_Left &&  this.treeView_Right.Nodes.Count > 0)
			{
				this.treeView_Left.AfterCollapse -= new TreeViewEventHandler(this.TreeView_AfterCollapse);
				tNode.Collapse();
				this.treeView_Left.AfterCollapse += new TreeViewEventHandler(this.TreeView_AfterCollapse);
			}
			if (sender == this.treeView_Right && this.treeView_Left.Nodes.Count > 0)
			{
				this.treeView_Right.AfterCollapse -= new TreeViewEventHandler(this.TreeView_AfterCollapse);
				tNode.Collapse();
				this.treeView_Right.AfterCollapse += new TreeViewEventHandler(this.TreeView_AfterCollapse);
			}
		}

		private void TreeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// Mirrors a collapse the same way as TreeView_AfterExpand, acting only on a match
			// still expanded, so the echo from the other pane meets an already collapsed node and
			// stops.
			if(!CompareCDTypes(false))
				return;
		
			//if sender is the LEFT treeView_CD, then "collapse" the RIGHT treeView_CD
			if (sender == this.treeView_Left)
			{
				if(this.treeView_Right.Nodes.Count > 0)
				{ 
					if (e.Node == this.treeView_Left.Nodes[0])
						TreeView_Collapse(sender, this.treeView_Right.Nodes[0]);
					else
					{
						TreeNode tNodeMatch = FindMatchingTreeNode(e.Node, this.treeView_Right.Nodes[0], FindInPane.FIND_RIGHT);
						if(tNodeMatch != null && tNodeMatch.IsExpanded)
							TreeView_Collapse(sender, tNodeMatch);
					}
				}
			}
			//if sender is the RIGHT treeView_CD, then "collapse" the LEFT treeView_CD
			if (sender == this.treeView_Right)
			{
				if(this.treeView_Left.Nodes.Count > 0)
				{ 
					if (e.Node == this.treeView_Right.Nodes[0])
						TreeView_Collapse(sender, this.treeView_Left.Nodes[0]);
					else
					{
						TreeNode tNodeMatch = FindMatchingTreeNode(this.treeView_Left.Nodes[0], e.Node, FindInPane.FIND_LEFT);
						if(tNodeMatch != null && tNodeMatch.IsExpanded)
							TreeView_Collapse(sender, tNodeMatch);
					}
				}
			}
		}

		/// <summary>
		/// Resets each non-empty tree to its root opened one level, with redraw suspended between
		/// BeginUpdate and EndUpdate.
		/// </summary>
		private void CollapseAllNodes()
		{
			if (this.treeView_Left.Nodes.Count > 0)
			{
				// The root is collapsed and re-expanded with the handlers detached, so neither
				// step is mirrored into the other pane. Collapse(false) closes the nodes below the
				// root as well, as Collapse() does on .NET but not under Mono.
				this.treeView_Left.BeginUpdate();
				//suspend 'TreeView_Expand' while collapsing
				this.treeView_Left.AfterCollapse -= new TreeViewEventHandler(this.TreeView_AfterCollapse);
				treeView_Left.Nodes[0].Collapse(false);
				this.treeView_Left.AfterCollapse += new TreeViewEventHandler(this.TreeView_AfterCollapse);
				//restore 'TreeView_Expand' after tree collapsed
				//now re-expand the 'MachinePage' node to mimic Mastercam behavior
				this.treeView_Left.AfterExpand -= new TreeViewEventHandler(this.TreeView_AfterExpand);
				treeView_Left.Nodes[0].Expand();
				this.treeView_Left.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
				this.treeView_Left.EndUpdate();
			}

			if (this.treeView_Right.Nodes.Count > 0)
			{
				this.treeView_Right.BeginUpdate();
				//suspend 'TreeView_Expand' while collapsing
				this.treeView_Right.AfterCollapse -= new TreeViewEventHandler(this.TreeView_AfterCollapse);
				treeView_Right.Nodes[0].Collapse(false);
				this.treeView_Right.AfterCollapse += new TreeViewEventHandler(this.TreeView_AfterCollapse);
				//restore 'TreeView_Expand' after tree collapsed
				//now re-expand the 'MachinePage' node to mimic Mastercam behavior
				this.treeView_Right.AfterExpand -= new TreeViewEventHandler(this.TreeView_AfterExpand);
				treeView_Right.Nodes[0].Expand();
				this.treeView_Right.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
				this.treeView_Right.EndUpdate();
			}
		}

		/// <summary>
		/// Opens every node of each non-empty tree with AfterExpand detached, so the per-node
		/// expansions are not mirrored one by one into the other pane.
		/// </summary>
		private void ExpandAllNodes()
		{
			if (this.treeView_Left.Nodes.Count > 0)
			{
				this.treeView_Left.AfterExpand -= new TreeViewEventHandler(this.TreeView_AfterExpand);
				this.treeView_Left.BeginUpdate();
				this.treeView_Left.Nodes[0].ExpandAll();
				this.treeView_Left.Nodes[0].EnsureVisible();
				this.treeView_Left.EndUpdate();
				this.treeView_Left.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
			}

			if (treeView_Right.Nodes.Count > 0)
			{
				this.treeView_Right.AfterExpand -= new TreeViewEventHandler(this.TreeView_AfterExpand);
				this.treeView_Right.BeginUpdate();
				this.treeView_Right.Nodes[0].ExpandAll();
				this.treeView_Right.Nodes[0].EnsureVisible();
				this.treeView_Right.EndUpdate();
				this.treeView_Right.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
			}
		}

		private void ExpandAllDiffs()
		{
			// Walks the records from the last down to the first; ShowDiffNodes restores the
			// previous pair at each step, so only the first difference stays highlighted, while
			// each difference is left expanded and in view. With no records the index starts at -1
			// and the loop is skipped.
			diffNodes.listIndex= diffNodes.ItemCount() - 1;
			while (diffNodes.listIndex >= 0)
			{
				TreeNode tNodeLeft = TreeNode.FromHandle(this.treeView_Left, this.diffNodes.NodeItemLeft.Handle);
				TreeNode tNodeRight = TreeNode.FromHandle(this.treeView_Right, this.diffNodes.NodeItemRight.Handle);

				ShowDiffNodes(tNodeLeft, tNodeRight);	
				diffNodes.listIndex--;
			}
			// by setting 'listIndex' to '1' with no direction -- the next step goes on from the first difference.
			diffNodes.listIndex= 1;
			diffNodes.diffDirection = direction.NONE;
		}

		/// <summary>
		/// Searches the children, grandchildren and great-grandchildren of the node given for the
		/// searched pane (callers pass a root) for one whose FullPath equals that of the other
		/// node, page by page, and returns the first hit or null. FullPath starts with the root's
		/// text, so nothing matches unless both roots carry the same text.
		/// </summary>
		private TreeNode FindMatchingTreeNode( TreeNode theNodeLeft, TreeNode theNodeRight,  FindInPane pane)
		{
			TreeNode tNode = new TreeNode();
			TreeNode tNodeMatch = new TreeNode();
			switch (pane)
			{
				case FindInPane.FIND_LEFT:
					tNode = theNodeRight;
					tNodeMatch = theNodeLeft;
					break;
				case FindInPane.FIND_RIGHT:
					tNode = theNodeLeft;
					tNodeMatch = theNodeRight;
					break;
				default:
					break;
			}

			foreach (TreeNode n in tNodeMatch.Nodes)
			{
				if (tNode.FullPath == n.FullPath)
				{
					Trace.Assert(n != null, "Failed to find matching 'Main Page' TreeNode!");
					return n;
				}

				foreach (TreeNode n2 in n.Nodes)
				{
					if (tNode.FullPath == n2.FullPath)
					{
						Trace.Assert(n2 != null, "Failed to find matching 'Page Item' TreeNode!");
						return n2;
					}

					foreach (TreeNode n3 in n2.Nodes)
					{
						if (tNode.FullPath == n3.FullPath)
						{
							Trace.Assert(n3 != null, "Failed to find matching 'Page Sub Item' TreeNode!");
							return n3;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// True when both panes hold the same definition type. On a mismatch the type boxes turn
		/// red and are set back before returning, so the red shows only while the modal warning is
		/// open when showMessage is true.
		/// </summary>
		private bool CompareCDTypes(bool showMessage)
		{
			if (treeView_Left.theCDef.CDType == treeView_Right.theCDef.CDType)
				return true;
			else
			{
				Color old = this.tbxCDType_Left.BackColor;
				this.tbxCDType_Left.BackColor = Color.Red;
				this.tbxCDType_Right.BackColor = Color.Red;
				if (showMessage)
					MessageBox.Show(ResMgrCDC.GetResStr(ResMgrCDC.IdsErrorControlDefTypeMismatch), ResMgrCDC.GetResStr(ResMgrCDC.IdsError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.tbxCDType_Left.BackColor = old;
				this.tbxCDType_Right.BackColor = old;
				return false;
			}
		}

		/// <summary>
		/// Find if two TreeNodes are a match. This is intended to find the intersection between 
		/// two common TreeNode objects. Must be equal in the 'path heirarchy'
		/// </summary>
		/// <param name="theNodeLeft"></param>
		/// <param name="theNodeRight"></param>
		/// <param name="pane"></param>
		/// <returns>TreeNode</returns>
		private TreeNode findMatchingNode_PostText(TreeNode theNodeLeft, TreeNode theNodeRight, FindInPane pane)
		{
			// Same three-level FullPath search as FindMatchingTreeNode; CompareNodes calls this
			// variant.
			TreeNode tNode = new TreeNode();
			TreeNode tNodeMatch = new TreeNode();				
			switch (pane)
			{
				case FindInPane.FIND_LEFT:
					tNode = theNodeRight;
					tNodeMatch = theNodeLeft;
					break;
				case FindInPane.FIND_RIGHT:
					tNode = theNodeLeft;
					tNodeMatch = theNodeRight;
					break;
				default:
					break;
			}

			foreach (TreeNode n in tNodeMatch.Nodes)
			{
				if (tNode.FullPath == n.FullPath)
				{
					Trace.Assert(n != null, "Failed to find matching 'Main Page' TreeNode!");
					return n;
				}

				foreach (TreeNode n2 in n.Nodes)
				{
					if (tNode.FullPath == n2.FullPath)
					{
						Trace.Assert(n2 != null, "Failed to find matching 'Page Item' TreeNode!");
						return n2;
					}

					foreach (TreeNode n3 in n2.Nodes)
					{
						if (tNode.FullPath == n3.FullPath)
						{
							Trace.Assert(n3 != null, "Failed to find matching 'Page Sub Item' TreeNode!");
							return n3;
						}
					}
				}
			}
			return null;
		}

		private void CaptureMouseDown(object sender, MouseEventArgs e)
		{ 
			// On a right-click both selections are cleared, then the node under the pointer is
			// stored for the clicked pane if it is loaded; GetNodeAt gives null over empty space.
			if (e.Button == MouseButtons.Right)
			{
				this.treeView_Left.theSelectedNode = null;
				this.treeView_Right.theSelectedNode = null;

				if (sender == this.treeView_Left && this.treeView_Left.theCDef.isLoaded)
				{
						this.treeView_Left.theSelectedNode = this.treeView_Left.GetNodeAt(e.X, e.Y); 
				}
				if (sender == treeView_Right && this.treeView_Right.theCDef.isLoaded)
				{
						this.treeView_Right.theSelectedNode = this.treeView_Right.GetNodeAt(e.X, e.Y);
				}	
			}
		}
		#endregion
		#region Misc
		/// <summary>
		///  file management code copied from :frmCD_Structure.btn_File_Click()
		/// </summary>
		/// <param name="pane"></param>
		/// <returns>bool</returns>
		private bool CreateXMLFile(TreeViewPane pane)
		{
			// Has the native code turn the pane's control file, post and type into XML at the
			// pane's XML_FileName. A missing control or post name, any exception or a false result
			// shows the same error box and returns false.
			CTreeView_CD currentTreeViewCD = null;
			ControlDefinition currentCDef = null;
			if (pane == TreeViewPane.Left)
			{
				currentCDef = treeView_Left.theCDef;
				currentTreeViewCD = this.treeView_Left.theCTreeView_CD;
			}
			else
			{
				currentCDef = treeView_Right.theCDef;
				currentTreeViewCD = this.treeView_Right.theCTreeView_CD;
			}

			if (currentCDef.ControlFilename == null || currentCDef.PSTname == null )
			{
				MessageBox.Show(string.Format(ResMgrCDC.GetResStr(ResMgrCDC.IdsErrorCreateXML), currentTreeViewCD.theXML_FileName, currentCDef.ControlFilename, currentCDef.PSTname), ResMgrCDC.GetResStr(ResMgrCDC.IdsError), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			Cursor.Current = Cursors.WaitCursor;
			bool bRetVal   = false;
			try
			{
				// Native resource logging is switched on first when the configuration asks for it.
				CConfigData cConfig = CConfigData.GetCConfigData();
				if (cConfig != null)
					if (cConfig.ResourceLogging == true)
						MastercamInterop.EnableLog(true);

				bRetVal = MastercamInterop.CreateXMLFile(
					currentCDef.ControlFilename,
					currentCDef.PSTname,
					currentCDef.CDType,
					currentTreeViewCD.XML_FileName);
			}
			catch
			{ bRetVal = false; }
			Cursor.Current = Cursors.Default;
			if (bRetVal)
			{
				return true;
			}
			MessageBox.Show(
				string.Format(
				ResMgrCDC.GetResStr(ResMgrCDC.IdsErrorCreateXML),
				currentTreeViewCD.theXML_FileName,
				currentCDef.ControlFilename,
				currentCDef.PSTname),
				ResMgrCDC.GetResStr(ResMgrCDC.IdsError), 
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		//-------------------------
		bool bFilesEqual
		{
			// Set by CompareData to whether the last compare found no difference.
			set { this.bFilesAreEqual = value; }
			get { return this.bFilesAreEqual; }
		}
 
		/// <summary>
		/// guts of comparisson  &  thus thoroughfare of eventuality (0_o)
		/// </summary>
		/// <returns>bool</returns>
		private bool CompareData()
		{
			// Needs both trees built and matching types. The walk fills diffNodes and TextDiff; on
			// a difference show-all and next are enabled, and the status then shows the total
			// count, so 4 records replace the generic different text with the count 4.
			if (treeView_Left.Nodes.Count <= 0 || treeView_Right.Nodes.Count <= 0)
				return false;
			if (!CompareCDTypes(true))
					return false;

			CompareTreeViewText(treeView_Left, treeView_Right);
			
			if (TextDiff)
			{
				this.bFilesEqual = false;
				statusLabel_Left.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsStatusBarPanelDifferent);
				this.btnShowAllDiff.Enabled = true;  
				this.btnGoNextDiff.Enabled = true;
			}
			else
			{
				this.bFilesEqual = true;
				statusLabel_Left.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsStatusBarPanelIdentical);
				this.btnShowAllDiff.Enabled = false;
			}

			// Re-opens both roots with each tree's own AfterExpand handler detached, so neither is
			// mirrored.
			TreeView_Expand(this.treeView_Left, this.treeView_Left.Nodes[0]);
			TreeView_Expand(this.treeView_Right, this.treeView_Right.Nodes[0]);

			if (diffNodes.ItemCount() > 0)
				statusLabel_Left.Text = string.Format(ResMgrCDC.GetResStr(ResMgrCDC.IdsStatusBarPanelDiffCountTotal), diffNodes.ItemCount().ToString("G"));

			return true;
		}

		/// <summary>
		/// these are native functions -- just copied from 'CD_Compare'
		/// </summary>
		/// <param name="treeView_L"></param>
		/// <param name="treeView_R"></param>
		private void CompareTreeViewText(TreeView treeView_L, TreeView treeView_R)
		{
			// Pairs each left root with the first page of each right root and walks the left side;
			// Load_TreeView leaves exactly one root per tree.
			TreeNodeCollection nodes_L = treeView_L.Nodes;
			TreeNodeCollection nodes_R = treeView_R.Nodes;

			foreach (TreeNode n_L in nodes_L)
			{
				foreach (TreeNode n_R in nodes_R)
				{
					//set const for 'treeView_Left' as we will always be navigating the left tree looking for matches
					CompareNodes(n_L, n_R.FirstNode);					
				}
			}
		}

		/// <summary>
		/// Depth-first walk of the left tree. Each node is looked up by FullPath from the right
		/// tree's root rather than from treeNode_R, which is only carried into the recursion.
		/// Example: left value root\Page\Item\5 against right root\Page\Item\6: Item matched first
		/// and became lastFoundNode, the value node finds no match, so CompareNodeText compares 5
		/// with 6 and records the pair. Each unmatched child repeats this for its parent, so two
		/// unmatched children record the pair twice.
		/// </summary>
		private void CompareNodes(TreeNode treeNode_L, TreeNode treeNode_R)
		{
		  	foreach (TreeNode tNodePageItem_L in treeNode_L.Nodes)
			{
				//if didn't find a matching node -- check if Text is different -> else continue
				TreeNode tNodeMatch = findMatchingNode_PostText(tNodePageItem_L, treeView_Right.Nodes[0], FindInPane.FIND_RIGHT);
				if (tNodeMatch == null)
				{
					// An unmatched item is not compared with anything at its own path. Its
					// parent's first child is compared with the first child of the most recently
					// matched right node, which lastFoundNode keeps across calls until the next
					// load. Nothing is compared where that node has no first child (no match yet,
					// or a matched value) or where the parent is the root (an unmatched page).
					if (lastFoundNode.FirstNode != null && tNodePageItem_L.Parent.Parent != null)
						CompareNodeText(tNodePageItem_L.Parent, lastFoundNode);
				}
				else
					lastFoundNode = tNodeMatch;
				
				//check next levels of tree
				CompareNodes(tNodePageItem_L, treeNode_R);
			}
	 	} 

		/// <summary>
		/// Compares only the first child of each node, so both must have one. A difference sets
		/// TextDiff, appends the two first children to diffNodes, left first since that list is
		/// what ItemCount counts, and colours their path.
		/// </summary>
		private bool CompareNodeText(TreeNode treeNode_L, TreeNode treeNode_R)
		{
			if (treeNode_L.FirstNode.Text != treeNode_R.FirstNode.Text)
			{
				TextDiff = true;
				diffNodes.NodeItemLeft = treeNode_L.FirstNode;
				diffNodes.NodeItemRight = treeNode_R.FirstNode;
				MarkDiffs(treeNode_L, treeNode_R); 
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Colours the nodes passed ITEM, their first children DATA, their parents PAGE, and their
		/// grandparents PAGE too unless the left grandparent is the root, as with a sub-item below
		/// a page. The right side takes the same steps on its own ancestors.
		/// </summary>
		private void MarkDiffs(TreeNode treeNode_L, TreeNode treeNode_R)
		{
			if (treeNode_L.Parent.Parent != null)
			{
				if(treeNode_L.Parent.Parent != treeView_Left.Nodes[0])
				{
					NodeColor.SetNodeColor(treeNode_L.Parent.Parent, NodeColor.TreeNodeType.PAGE);
					NodeColor.SetNodeColor(treeNode_R.Parent.Parent, NodeColor.TreeNodeType.PAGE);
				}
			}

			NodeColor.SetNodeColor(treeNode_L.Parent, NodeColor.TreeNodeType.PAGE);
			NodeColor.SetNodeColor(treeNode_R.Parent, NodeColor.TreeNodeType.PAGE);
			NodeColor.SetNodeColor(treeNode_L, NodeColor.TreeNodeType.ITEM);
			NodeColor.SetNodeColor(treeNode_R, NodeColor.TreeNodeType.ITEM);
			NodeColor.SetNodeColor(treeNode_L.FirstNode, NodeColor.TreeNodeType.DATA);
			NodeColor.SetNodeColor(treeNode_R.FirstNode, NodeColor.TreeNodeType.DATA);
		}

		/// <summary>
		/// Find if two TreeNodes are a match. This is intended to find the intersection between 
		/// two common TreeNode objects. Must be equal in the 'path heirarchy'
		/// </summary>
		/// <param name="theNodeLeft"></param>
		/// <param name="theNodeRight"></param>
		/// <param name="pane"></param>
		/// <returns>TreeNode</returns>
		private TreeNode FindMatchingNode_PostText(TreeNode theNodeLeft, TreeNode theNodeRight, FindInPane pane)
		{
			// Same three-level FullPath search as FindMatchingTreeNode and
			// findMatchingNode_PostText.
			TreeNode tNode = new TreeNode();
			TreeNode tNodeMatch = new TreeNode();
			switch (pane)
			{
				case FindInPane.FIND_LEFT:
					tNode = theNodeRight;
					tNodeMatch = theNodeLeft;
					break;
				case FindInPane.FIND_RIGHT:
					tNode = theNodeLeft;
					tNodeMatch = theNodeRight;
					break;
				default:
					break;
			}

			foreach (TreeNode n in tNodeMatch.Nodes)
			{
				if (tNode.FullPath == n.FullPath)
				{
					Trace.Assert(n != null, "Failed to find matching 'Main Page' TreeNode!");
					return n;
				}

				foreach (TreeNode n2 in n.Nodes)
				{
					if (tNode.FullPath == n2.FullPath)
					{
						Trace.Assert(n2 != null, "Failed to find matching 'Page Item' TreeNode!");
						return n2;
					}

					foreach (TreeNode n3 in n2.Nodes)
					{
						if (tNode.FullPath == n3.FullPath)
						{
							Trace.Assert(n3 != null, "Failed to find matching 'Page Sub Item' TreeNode!");
							return n3;
						}
					}
				}
			}
			return null;
		}
		#endregion
		#region XML Methodology
		/// <summary>
		/// Displays the appropriate error 'MessageBox', when an 'XmlException' is generated
		/// </summary>
		/// <param name="fileNameXML"></param>
		/// <param name="error"></param>
		private void ErrorLoadingTreeViewMessage(string fileNameXML, string error)
		{
			MessageBox.Show(
				string.Format(
				ResMgrCDC.GetResStr(ResMgrCDC.IdsMsgLoadingXML),
				fileNameXML,
				error),
				ResMgrCDC.GetResStr(ResMgrCDC.IdsErrorFatal),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Load the TreeView control with the 'Control_DataN.xml' file
		/// </summary>
		/// <param name="strXMLFile"></param>
		/// <param name="pane"></param>
		/// <returns>bool</returns>
		private bool Load_TreeView(string strXMLFile, TreeViewPane pane)
		{
			// Rebuilds one pane from an XML file. Old nodes are cleared first, so a file that
			// fails to parse leaves the pane empty and returns false after a message. The root
			// takes the document element's name, AddNode builds the rest, and the root is opened
			// one level without mirroring into the other pane.
			TreeView treeView;
			if (pane == TreeViewPane.Left)
				treeView = this.treeView_Left;
			else
				treeView = this.treeView_Right;

			Cursor.Current = Cursors.WaitCursor;

			treeView.Nodes.Clear();

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external resources referenced by the file are not fetched.
			xmlDoc.XmlResolver = null;

			//Check if we can Parse the 'Control_Data.xml'
			//  -- if not -- display message
			try
			{
				xmlDoc.Load(strXMLFile);
			}
			catch (XmlException exc)
			{
				ErrorLoadingTreeViewMessage(strXMLFile, exc.Message);
				return false;
			}
			catch (System.Exception exc)
			{
				ErrorLoadingTreeViewMessage(strXMLFile, exc.Message);
				return false;
			}

			//Add a top node (PageSet)...
			treeView.Nodes.Add(new TreeNode(xmlDoc.DocumentElement.Name));
			//Walk all the child nodes adding them to the tree
			AddNode(xmlDoc.DocumentElement, treeView.Nodes[0]);
			//Expand the tree to the second level
			this.TreeView_Expand(treeView, treeView.Nodes[0]);
 
			Cursor.Current = Cursors.Default;
			return true;
		}

		/// <summary>
		/// steps through each 'node' in 'xmlNode'
		///   -- assigns 'text' based on Item Type
		///   -- assigns the structure of the tree based on the original data structure
		/// </summary>
		/// <param name="inXmlNode"></param>
		/// <param name="inTreeNode"></param>
		private void AddNode(XmlNode inXmlNode, TreeNode inTreeNode)
		{
			// Maps element names onto tree nodes. Elements that create nothing (_topic_,
			// _page_set_, text and unknown elements) pass their children on to inTreeNode;
			// _topic_name_ and _name_ create nodes; _data_ adds a value below lastItemNode. For a
			// _topic_ holding _topic_name_ then _item_ with _name_ and _data_: the topic node goes
			// under inTreeNode, _item_ makes it lastItemNode, _name_ adds the item below it, and
			// _data_ adds the value below the item.
			XmlNode	xNode			 = null;
			TreeNode tNode		 = null;
			TreeNode childTreeNode = null;

			if (inXmlNode.HasChildNodes)
			{
				for (int i = 0; i<= inXmlNode.ChildNodes.Count-1; i++) 
				{
					xNode = inXmlNode.ChildNodes[i];

					switch (xNode.Name)
					{
						case "_data_set_":
							childTreeNode                = inTreeNode;
							// Renames the current node, normally the root, to the element's
							// trimmed text.
							inTreeNode.Text		 = xNode.InnerText.Trim();
							break;
						case "_topic_":
							childTreeNode                = inTreeNode;
							break;
						case "_topic_name_":
							tNode                 = new TreeNode(xNode.InnerText.Trim());
							inTreeNode.Nodes.Add(tNode);
							childTreeNode                = tNode;
							lastTopicNode         = tNode;
							break;
						case "_item_":
							// Creates nothing: lastItemNode becomes the node last created in this
							// same call, and childTreeNode keeps its value from the previous
							// sibling, so the item's contents go under that node. As the first
							// child of a call, tNode is still null here.
							lastItemNode          = tNode;
							break;
						case "_name_":
							tNode                 = new TreeNode(xNode.InnerText.Trim());
							lastItemNode.Nodes.Add(tNode);
							childTreeNode                = tNode;
							lastItemNode          = tNode;
							break;
						case "_data_":
							tNode                 = new TreeNode(xNode.InnerText.Trim());
							lastItemNode.Nodes.Add(tNode);
							// Children of a value element, such as its text node, are sent to
							// lastTopicNode.
							childTreeNode                = lastTopicNode;
							break;
						case "_subtopic_":
							// Changes nothing, so the children go to the childTreeNode left by the
							// previous sibling in this call.
							break;
						default: // "_page_set_"							
							childTreeNode                = inTreeNode;
							break;
					}
					// childTreeNode is null when nothing earlier in this call set it, for example
					// _subtopic_ or _item_ as the first child, or _data_ before any topic name;
					// the message shows the element text and target path, or the placeholder from
					// resources, and the recursion still runs afterwards.
					if (xNode == null || childTreeNode == null)
					{
						string controlName				 = ResMgrCDC.GetResStr(ResMgrCDC.IdsAddNodeNull);
						string treeName					 = ResMgrCDC.GetResStr(ResMgrCDC.IdsAddNodeNull);
						if (xNode != null)
							controlName					 = xNode.InnerText.Trim(); 
						if (childTreeNode != null)
							treeName						 = childTreeNode.FullPath;

						MessageBox.Show(string.Format(ResMgrCDC.GetResStr(ResMgrCDC.IdsXmlTextNodeCondition), controlName, treeName), ResMgrCDC.GetResStr(ResMgrCDC.IdsAddNodeFatalError), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					AddNode(xNode, childTreeNode);
				}
			}
		}
		#endregion

		/// <summary>
		/// checks the required DLLs and sets the open dialog's initial directory
		/// </summary>
		/// <returns>bool</returns>
		public bool InitializeStartup()
		{
 			// Fails when the resource DLLs cannot be initialized; otherwise the open dialog starts
 			// in the shared CNC_MACHINES folder, or in the MyComputer special folder when that
 			// folder is absent.
 			if (!CheckDLLs())
				return false;

			string mcMainDir = System.IO.Path.Combine(SettingsManager.SharedDirectory, "CNC_MACHINES\\");
			if ( ! System.IO.Directory.Exists(mcMainDir) )
				mcMainDir = System.Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);

			ofdGetControlFile.InitialDirectory = mcMainDir; 
 
			return true;
		}

		/// <summary>
		///  native 'regDLL' 'Init routines'
		/// </summary>
		/// <returns>bool</returns>
		private bool CheckDLLs()
		{
			// A GetCHookDir failure, such as a missing DLL, shows its message and returns false;
			// after that the result comes from InitResDLLs, with any exception logged through
			// EventManager, shown and taken as false.
			StringBuilder strCHookDir = new StringBuilder(260);
			try
			{
				MastercamInterop.GetCHookDir(strCHookDir);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			// Determine Location of 'CHookCDC_Res.dll' -- within 'Resources' directory under 'Main'
			bool bRetVal = false;
			//-------------------------------------------
			string strFilePath = "CD_CompareRes.DLL";
			Check_ResDLL(strFilePath);
			try
			{
				bRetVal = MastercamInterop.InitResDLLs();
			}			
			catch (Exception e)
			{
				EventManager.LogEvent(MessageSeverityType.Error, strFilePath, e.Message);
				MessageBox.Show(e.Message);
				bRetVal = false;
			}
			return bRetVal;
		}
		/// <summary>
		/// Check if 'CD_CompareRes.DLL' exists in willy-nilly directories.  may or may not come in handy...
		/// </summary>
		/// <param name="ResDLL"></param>
		/// <returns>string</returns>
		public string Check_ResDLL(string ResDLL)
		{ 
			// Looks in Resources under the main folder, then in Resources at the root of the
			// current directory's drive, and gives an empty string when neither holds the file;
			// with current directory D:\work\x the second candidate is
			// D:\Resources\CD_CompareRes.DLL.
			String fPath = Path.Combine(SettingsManager.MainDirectory, "Resources\\") + ResDLL;
			if ( ! File.Exists(fPath))
				fPath = Path.Combine(Path.GetPathRoot(Environment.CurrentDirectory), "Resources\\" + ResDLL );
			if ( ! File.Exists(fPath))
				return String.Empty;
			return fPath;
		}

		/// <summary>
		/// one-time initialization:
		/// setup static controls with resource strings from [this] Culture, . . .
		/// etc.  u know the drill
		/// </summary>
		private void CD_Compare_Load(object sender, System.EventArgs e)
		{
			// The tree views enter the layout only here, after InitializeComponent built the split
			// container. Resource strings then replace the designer texts, and a blank filter
			// resource falls back to the built-in list.
			splitContainerTrees.Panel1.Controls.Add(treeView_Left);
			splitContainerTrees.Panel2.Controls.Add(treeView_Right);
 
			//now its time to populate 
			//--------------------
			statusLabel_Left.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsStatusBarPanelSelectfile);
			statusLabel_Right.Text = statusLabel_Left.Text;

			this.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsMainformTitle);
			
			//Set the 'Dialog' Properties
			this.ofdGetControlFile.Title = ResMgrCDC.GetResStr(ResMgrCDC.IdsOpenFileDialogTitle);			
			this.ofdGetControlFile.Filter = ResMgrCDC.GetResStr(ResMgrCDC.IdsFileFilter);

			if (string.IsNullOrWhiteSpace(this.ofdGetControlFile.Filter))
				this.ofdGetControlFile.Filter = "Control Definition (*.MCAM-CONTROL)|*.mcam-control|" +
												"Mill Machine (*.MCAM-MMD)|*.mcam-mmd|" +
												"Lathe Machine (*.MCAM-LMD)|*.mcam-lmd|" +
												"Router Machine (*.MCAM-RMD)|*.mcam-rmd|" +
												"Wire Machine (*.MCAM-WMD)|*.mcam-wmd";

			cbComparePostText.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsComparePostText);
			LoadToolTipText();
			LoadMenuText();
			this.splitContainerTop.SplitterDistance += 1; //the 1st time, the 'SplitterDistance' doesn't get 'Sized'?
			SizePanels(); //used to sync all the grid, resizable controls
		}

		/// <summary>
		/// reconstructing the method in 'frm_CD_Editor.cs'
		/// load all of the 'static' UI controls that display tool tip text
		/// </summary>
		public void LoadToolTipText()
		{
			// The tooltips set here for the path boxes are replaced by the full paths when
			// LoadFile loads a file into that pane.
			toolTips.SetToolTip(this.btnGoPriorDiff, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnPriorDiffTooltip));
			toolTips.SetToolTip(this.btnGoNextDiff, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnNextDiffTooltip));
			toolTips.SetToolTip(this.btnDoCompare, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnDoCompareTooltip));
			toolTips.SetToolTip(this.btnFileOpen_Left, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnFileLeftTooltip));
			toolTips.SetToolTip(this.btnFileOpen_Right, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnFileRightTooltip));
			toolTips.SetToolTip(this.btnCollapse, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnCollapseTooltip));
			toolTips.SetToolTip(this.btnExpand, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnExpandTooltip));
			toolTips.SetToolTip(this.btnShowAllDiff, ResMgrCDC.GetResStr(ResMgrCDC.IdsBtnShowAllDiffTooltip));
			toolTips.SetToolTip(this.tbxControlFileName_Left, ResMgrCDC.GetResStr(ResMgrCDC.IdsTextBoxControlFileNameTooltip));
			toolTips.SetToolTip(this.tbxControlFileName_Right, ResMgrCDC.GetResStr(ResMgrCDC.IdsTextBoxControlFileNameTooltip));
			toolTips.SetToolTip(this.tbxCDType_Left, ResMgrCDC.GetResStr(ResMgrCDC.IdsTextBoxControlDefTypeTooltip));
			toolTips.SetToolTip(this.tbxCDType_Right, ResMgrCDC.GetResStr(ResMgrCDC.IdsTextBoxControlDefTypeTooltip));
			toolTips.SetToolTip(this.tbxPSTName_Left, ResMgrCDC.GetResStr(ResMgrCDC.IdsTextBoxPostNameTooltip));
			toolTips.SetToolTip(this.tbxPSTName_Right, ResMgrCDC.GetResStr(ResMgrCDC.IdsTextBoxPostNameTooltip));
		}
		/// <summary>
		/// load the text of the menu items
		/// </summary>
		public void LoadMenuText()
		{
			// Resource text replaces the designer captions of the menu strip items and of the
			// context menu's Expand item.
			this.setttingsToolStripMenuItem.Text		= ResMgrCDC.GetResStr(ResMgrCDC.IdsMainMenuSettings);
			this.configurationToolStripMenuItem.Text	= ResMgrCDC.GetResStr(ResMgrCDC.IdsMenuItemConfiguration);
			this.aboutToolStripMenuItem.Text			= ResMgrCDC.GetResStr(ResMgrCDC.IdsMenuItemAbout);
			this.miExpandPage.Text      				= ResMgrCDC.GetResStr(ResMgrCDC.IdsMenuItemExpandPage);
		}

		/// <summary>
		/// Draws a 2-pixel red frame inside the button's client area while it is enabled, marking
		/// compare as the next step; MainForm_Resize refreshes the button so the frame is redrawn
		/// after a resize.
		/// </summary>
		private void btnDoCompare_Paint(object sender, PaintEventArgs e)
		{

			Button b = sender as Button;
			if (b.Enabled)
			{
				e.ClipRectangle.Inflate(3,3);
				int borderW = 2;
				Color c = Color.Red;
				System.Windows.Forms.ControlPaint.DrawBorder
					(e.Graphics,
					 b.ClientRectangle,
					 c, borderW, ButtonBorderStyle.Solid,
					 c, borderW, ButtonBorderStyle.Solid,
					 c, borderW, ButtonBorderStyle.Solid,
					 c, borderW, ButtonBorderStyle.Solid
					 );
			}
		}
	}
}
