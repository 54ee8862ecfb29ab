/*
 * Drives the compare window through its named controls and fields. The tests cover loading control
 * and machine definitions into the left and right panes, the definition chooser, the compare and
 * stepping through differences, tree expansion kept in step between the panes, post text
 * comparison and resizing. Each test opens its own main window and closes it at the end. Sample
 * files come from Ui.Machines, and Definition writes throwaway files to the temp folder. Pop-up
 * windows go through Ui.Answering: its callback answers each form, and the tests expect its result
 * to list each message shown as a caption|text string.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mastercam.AddIn;
using Xunit;

namespace CD_Compare.Tests
{
    public class CompareTests
    {
        private static string Text(Form frm, string control)
        {
            // A named member may be a ToolStripItem, such as a status strip label, or a Control. A
            // ToolStripItem is not a Control, so each kind has its text read its own way.
            return Ui.Field<object>(frm, control) is ToolStripItem item ? item.Text : Ui.Field<Control>(frm, control).Text;
        }

        private static bool Enabled(Form frm, string button)
        {
            return Ui.Field<Button>(frm, button).Enabled;
        }

        /// <summary>
        /// Loads Generic_Mill_A into the left pane, picking its definition number pick in the
        /// chooser, and the file right into the right pane.
        /// </summary>
        private static frmCD_Compare LoadPair(int pick, string right)
        {
            var frm = Ui.OpenMainWindow();
            // Generic_Mill_A holds two definitions, so loading it opens the chooser, and Choose
            // answers it. The right file is expected to load without a chooser.
            Ui.Answering(() => Ui.Load(frm, "Generic_Mill_A.mcam-control", "Left"), f => Choose(f, pick));
            Assert.True(Ui.Load(frm, right, "Right"));
            return frm;
        }

        private static void Choose(Form chooser, int row)
        {
            // Selecting the row raises SelectedIndexChanged, which enables OK. Until then the
            // click on the disabled button would do nothing.
            Ui.Field<ListView>(chooser, "lvwCDefList").Items[row].Selected = true;
            Ui.Click(chooser, "btnOK");
        }

        private static TreeNode Node(TreeView tree, params string[] path)
        {
            // The search starts at the single root and descends by exact text, so Node(tree) with
            // no path returns the root. First throws when a name is missing, which fails the test.
            TreeNode node = tree.Nodes[0];
            foreach (string name in path)
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == name);
            return node;
        }

        [Fact]
        public void J2_LoadingAControlDefinitionFillsThePaneAndTheTree()
        {
            var frm = Ui.OpenMainWindow();
            string file = Path.Combine(Ui.Machines, "Generic_Mill_B.mcam-control");
            Assert.True(Ui.Load(frm, "Generic_Mill_B.mcam-control", "Left"));

            var tips = Ui.Field<ToolTip>(frm, "toolTips");
            // The tooltips carry the full paths, so full paths are checked there. The post text
            // box is checked only on its ending.
            Assert.Equal(file, tips.GetToolTip(Ui.Field<Control>(frm, "tbxControlFileName_Left")));
            Assert.Equal(Path.Combine(Ui.Machines, "Generic_Mill.pst"), tips.GetToolTip(Ui.Field<Control>(frm, "tbxPSTName_Left")));
            Assert.EndsWith("Generic_Mill.pst", Text(frm, "tbxPSTName_Left"));
            Assert.Equal("Mill", Text(frm, "tbxCDType_Left"));
            // The root holds the type name in capitals, and its children are the pages in file
            // order. Each item's value is its first child node.
            Assert.Equal("MILL", frm.treeView_Left.Nodes[0].Text);
            Assert.Equal(new[] { "Files", "Tolerances", "Arcs" }, frm.treeView_Left.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(".TAP", Node(frm.treeView_Left, "Files", "NC file extension").Nodes[0].Text);
            // Compare needs both panes, so it stays disabled with only the left one loaded, while
            // expand and collapse already work.
            Assert.True(Enabled(frm, "btnExpand") && Enabled(frm, "btnCollapse") && !Enabled(frm, "btnDoCompare"));
            frm.Close();
        }

        [Fact]
        public void J2_AMissingFileOrOneWithNoDefinitionLeavesThePaneUnloaded()
        {
            var frm = Ui.OpenMainWindow();
            var dialog = Ui.Field<OpenFileDialog>(frm, "ofdGetControlFile");
            // The click shows the file dialog. The callback types a missing path and presses Open,
            // then closes any other window, including the error box.
            var windows = Ui.Answering(() => Ui.Click(frm, "btnFileOpen_Right"), f =>
            {
                if (f.Text == dialog.Title)
                {
                    // The dialog's own check is off, as for a file removed once it was picked.
                    dialog.CheckFileExists = false;
                    Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = Path.Combine(Ui.Machines, "Missing.mcam-control");
                    Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
                }
                else
                    f.Close();
            });
            // The error box is the last window shown. Its caption is the message, and its text is
            // the picked path.
            Assert.Equal("The file could not be opened|" + dialog.FileName, windows.Last());

            // A file with no definition fails to load without showing any window, and it leaves
            // the pane unloaded and its tree empty.
            Assert.Empty(Ui.Answering(() => Assert.False(Ui.Load(frm, "Empty.mcam-control", "Right"))));
            Assert.False(frm.treeView_Right.theCDef.isLoaded);
            Assert.Empty(frm.treeView_Right.Nodes);
            frm.Close();
        }

        [Fact]
        public void J3_TheChooserListsTheDefinitionsAndLoadsThePickedOne()
        {
            var frm = Ui.OpenMainWindow();
            string[] rows = null;
            Ui.Answering(() => Assert.True(Ui.Load(frm, "Generic_Mill_A.mcam-control", "Left")), f =>
            {
                // Each row is recorded as type, post file name and Tag type code before any choice
                // is made.
                rows = Ui.Field<ListView>(f, "lvwCDefList").Items.Cast<ListViewItem>()
                    .Select(i => i.Text + " " + Path.GetFileName(i.SubItems[1].Text) + " " + i.Tag).ToArray();
                // Nothing is preselected on this first load, since no type has been loaded yet.
                Assert.Empty(Ui.Field<ListView>(f, "lvwCDefList").SelectedItems);
                // Row 1 is the definition whose post is NONE, and its Output comments value is No.
                Choose(f, 1);
            });
            Assert.Equal(new[] { "MILL Generic_Mill.pst 0", "MILL NONE 0" }, rows);
            Assert.Equal("NONE", Text(frm, "tbxPSTName_Left"));
            Assert.Equal("No", Node(frm.treeView_Left, "Files", "Output comments").Nodes[0].Text);

            // Only the first row of the type last loaded is preselected; Cancel loads nothing.
            int[] selected = null;
            // Both rows have type 0, yet only index 0 is preselected. Cancel makes Load return
            // false and leaves the right pane unloaded.
            Ui.Answering(() => Assert.False(Ui.Load(frm, "Generic_Mill_A.mcam-control", "Right")), f =>
            {
                selected = Ui.Field<ListView>(f, "lvwCDefList").SelectedIndices.Cast<int>().ToArray();
                Ui.Click(f, "btnCancel");
            });
            Assert.Equal(new[] { 0 }, selected);
            Assert.False(frm.treeView_Right.theCDef.isLoaded);
            frm.Close();
        }

        [Fact]
        public void J4_AMachineDefinitionLoadsTheControlDefinitionItNames()
        {
            var frm = Ui.OpenMainWindow();
            // The machine definition resolves to the control file it names, Generic_Mill_B, which
            // becomes the pane's ControlFilename.
            Assert.True(Ui.Load(frm, "Generic_Mill.mcam-mmd", "Right"));
            Assert.Equal(Path.Combine(Ui.Machines, "Generic_Mill_B.mcam-control"), frm.treeView_Right.theCDef.ControlFilename);
            Assert.Equal(".TAP", Node(frm.treeView_Right, "Files", "NC file extension").Nodes[0].Text);
            frm.Close();
        }

        [Fact]
        public void J5_CompareCountsAndColoursTheDifferences()
        {
            // Row 0 of Generic_Mill_A against Generic_Mill_B gives three differences: NC file
            // extension, Arc tolerance and Arc output, the same three that J6 and J7 step through.
            var frm = LoadPair(0, "Generic_Mill_B.mcam-control");
            Assert.True(Enabled(frm, "btnDoCompare"));
            Ui.Click(frm, "btnDoCompare");

            Assert.Equal("3 differences found", Text(frm, "statusLabel_Left"));
            // The expected colours come from the shared CConfigData, so the test follows whatever
            // colours are configured.
            var config = CConfigData.GetCConfigData();
            foreach (TreeView tree in new TreeView[] { frm.treeView_Left, frm.treeView_Right })
            {
                // A page holding a difference takes the page back colour, its differing item takes
                // the item colour, and the value under that item takes the data fore colour. The
                // matching Chordal deviation item does not take the item colour.
                Assert.Equal(config.PageBackColor, Node(tree, "Tolerances").BackColor);
                Assert.Equal(config.PageItemBackColor, Node(tree, "Tolerances", "Arc tolerance").BackColor);
                Assert.Equal(config.DataForeColor, Node(tree, "Tolerances", "Arc tolerance").Nodes[0].ForeColor);
                Assert.NotEqual(config.PageItemBackColor, Node(tree, "Tolerances", "Chordal deviation").BackColor);
            }
            // After a compare, the compare button is disabled and difference navigation is
            // enabled.
            Assert.False(Enabled(frm, "btnDoCompare"));
            Assert.True(Enabled(frm, "btnGoNextDiff") && Enabled(frm, "btnShowAllDiff"));
            frm.Close();
        }

        [Fact]
        public void J5_IdenticalDefinitionsSaySo()
        {
            var frm = Ui.OpenMainWindow();
            Assert.True(Ui.Load(frm, "Generic_Mill_B.mcam-control", "Left"));
            // The machine definition names Generic_Mill_B, so both panes hold the same definition
            // and no difference is found.
            Assert.True(Ui.Load(frm, "Generic_Mill.mcam-mmd", "Right"));
            Ui.Click(frm, "btnDoCompare");
            Assert.Equal("The control definitions are identical", Text(frm, "statusLabel_Left"));
            Assert.False(Enabled(frm, "btnGoNextDiff") || Enabled(frm, "btnShowAllDiff"));
            frm.Close();
        }

        [Fact]
        public void J5_PagesAndItemsOnlyTheLeftHasDoNotStopTheCompare()
        {
            var frm = Ui.OpenMainWindow();
            Assert.True(Ui.Load(frm, "Generic_Mill_B.mcam-control", "Left"));
            // Files is missing before any match, Chordal deviation after a matched value; only
            // Full circles differs. The second compare follows a reload.
            string right = Definition("PAGE Tolerances\nITEM Arc tolerance = 0.002\nPAGE Arcs\nITEM Arc output = R\nITEM Full circles = Yes\n");
            // Each pass reloads the right pane, which enables compare again. The second count must
            // equal the first, so nothing from the first compare may carry over.
            for (int compare = 0; compare < 2; compare++)
            {
                Assert.True(Ui.Load(frm, right, "Right"));
                Ui.Click(frm, "btnDoCompare");
                Assert.Equal("1 differences found", Text(frm, "statusLabel_Left"));
            }
            // Tolerances and Arcs are missing after a differing value.
            string files = Definition("PAGE Files\nITEM NC file extension = .TAP\nITEM Output comments = No\n");
            Assert.True(Ui.Load(frm, files, "Right"));
            Ui.Click(frm, "btnDoCompare");
            // Only the ending of the status text is checked, because this test does not fix the
            // count.
            Assert.EndsWith("differences found", Text(frm, "statusLabel_Left"));
            frm.Close();
            // The temp files are deleted only at the end, so a failed assert earlier leaves them
            // in the temp folder.
            File.Delete(right);
            File.Delete(files);
        }

        private static string Definition(string pages)
        {
            // A fresh GUID name on each call keeps the files of separate runs apart. Every file
            // gets the same DEFINITION header line before the PAGE and ITEM lines it is given.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mcam-control");
            File.WriteAllText(file, "DEFINITION 0 NONE\n" + pages);
            return file;
        }

        [Fact]
        public void J5_DefinitionsOfDifferentTypesAreNotCompared()
        {
            var frm = Ui.OpenMainWindow();
            Assert.True(Ui.Load(frm, "Generic_Mill_B.mcam-control", "Left"));
            // The lathe file still loads. A single error box is shown, and compare, expand and
            // collapse are then disabled.
            var windows = Ui.Answering(() => Assert.True(Ui.Load(frm, "Generic_Lathe.mcam-control", "Right")));
            Assert.Equal("Error|The control definitions are of different machine types and cannot be compared.", Assert.Single(windows));
            Assert.False(Enabled(frm, "btnDoCompare") || Enabled(frm, "btnExpand") || Enabled(frm, "btnCollapse"));

            // Nor is expanding mirrored between them.
            Node(frm.treeView_Left, "Files").Expand();
            // Expanding a left page leaves the right one closed, unlike J8, where both panes hold
            // the same type.
            Assert.False(Node(frm.treeView_Right, "Files").IsExpanded);
            frm.Close();
        }

        [Fact]
        public void J6_NextAndPriorStepThroughTheDifferences()
        {
            var frm = LoadPair(0, "Generic_Mill_B.mcam-control");
            Ui.Click(frm, "btnDoCompare");
            var config = CConfigData.GetCConfigData();

            // The first Next goes to difference 1 of 3, highlights its value in both trees and
            // expands its item. Prior is disabled at the first difference.
            Ui.Click(frm, "btnGoNextDiff");
            Assert.Equal("Difference 1 of 3", Text(frm, "statusLabel_Left"));
            TreeNode first = Node(frm.treeView_Left, "Files", "NC file extension").Nodes[0];
            Assert.Equal(config.DataHighlightBackColor, first.BackColor);
            Assert.Equal(config.DataHighlightBackColor, Node(frm.treeView_Right, "Files", "NC file extension").Nodes[0].BackColor);
            Assert.True(first.Parent.IsExpanded);
            Assert.False(Enabled(frm, "btnGoPriorDiff"));

            // Two more steps reach the last difference. The first highlight is cleared, and Next
            // is disabled there.
            Ui.Click(frm, "btnGoNextDiff");
            Ui.Click(frm, "btnGoNextDiff");
            Assert.Equal("Difference 3 of 3", Text(frm, "statusLabel_Left"));
            Assert.Equal("R", Node(frm.treeView_Right, "Arcs", "Arc output").Nodes[0].Text);
            Assert.Equal(config.DataHighlightBackColor, Node(frm.treeView_Right, "Arcs", "Arc output").Nodes[0].BackColor);
            Assert.NotEqual(config.DataHighlightBackColor, first.BackColor);
            Assert.False(Enabled(frm, "btnGoNextDiff"));

            // Prior from difference 3 goes to 2, where both directions are enabled.
            Ui.Click(frm, "btnGoPriorDiff");
            Assert.Equal("Difference 2 of 3", Text(frm, "statusLabel_Left"));
            Assert.True(Enabled(frm, "btnGoNextDiff") && Enabled(frm, "btnGoPriorDiff"));
            frm.Close();
        }

        [Fact]
        public void J7_ShowAllDifferencesExpandsEachAndEndsOnTheFirst()
        {
            var frm = LoadPair(0, "Generic_Mill_B.mcam-control");
            Ui.Click(frm, "btnDoCompare");
            Ui.Click(frm, "btnGoNextDiff");
            // Show all is pressed after one Next, yet it still ends on difference 1, so the
            // following Next goes to 2.
            Ui.Click(frm, "btnShowAllDiff");

            foreach (string[] item in new[] { new[] { "Files", "NC file extension" }, new[] { "Tolerances", "Arc tolerance" }, new[] { "Arcs", "Arc output" } })
                Assert.True(Node(frm.treeView_Left, item).IsExpanded && Node(frm.treeView_Right, item).IsExpanded);
            Assert.Equal("Difference 1 of 3", Text(frm, "statusLabel_Left"));
            Assert.Equal(CConfigData.GetCConfigData().DataHighlightBackColor, Node(frm.treeView_Left, "Files", "NC file extension").Nodes[0].BackColor);

            Ui.Click(frm, "btnGoNextDiff");
            Assert.Equal("Difference 2 of 3", Text(frm, "statusLabel_Left"));
            frm.Close();
        }

        [Fact]
        public void J8_ExpandingAndCollapsingActOnBothTrees()
        {
            var frm = LoadPair(0, "Generic_Mill_B.mcam-control");
            Ui.Click(frm, "btnExpand");
            Assert.True(Node(frm.treeView_Left, "Arcs", "Arc output").IsExpanded && Node(frm.treeView_Right, "Arcs", "Arc output").IsExpanded);
            // Collapse keeps each root expanded and closes the pages below it.
            Ui.Click(frm, "btnCollapse");
            Assert.True(frm.treeView_Left.Nodes[0].IsExpanded && frm.treeView_Right.Nodes[0].IsExpanded);
            Assert.False(Node(frm.treeView_Left, "Arcs").IsExpanded || Node(frm.treeView_Right, "Arcs").IsExpanded);

            // Expanding or collapsing a node in either tree does the same to the node at the same
            // place in the other tree.
            Node(frm.treeView_Right, "Tolerances").Expand();
            Assert.True(Node(frm.treeView_Left, "Tolerances").IsExpanded);
            Node(frm.treeView_Left, "Tolerances").Collapse();
            Assert.False(Node(frm.treeView_Right, "Tolerances").IsExpanded);
            frm.Close();
        }

        [Fact]
        public void J9_ExpandPageItemsOpensTheRightClickedPage()
        {
            var frm = LoadPair(0, "Generic_Mill_B.mcam-control");
            TreeNode page = Node(frm.treeView_Left, "Tolerances");
            var at = page.Bounds;
            // The right press inside the page's bounds goes straight to the form's private
            // CaptureMouseDown, so that page becomes the one miExpandPage acts on: the page and
            // each of its items are expanded.
            Ui.Call(frm, "CaptureMouseDown", frm.treeView_Left, new MouseEventArgs(MouseButtons.Right, 1, at.X + 2, at.Y + 2, 0));
            Ui.Click(frm, "miExpandPage");
            Assert.True(page.IsExpanded && page.Nodes.Cast<TreeNode>().All(n => n.IsExpanded));
            frm.Close();
        }

        [Fact]
        public void J10_ComparePostTextComparesThePostTextSets()
        {
            var frm = LoadPair(0, "Generic_Mill_B.mcam-control");
            // Ticking the box reloads both trees with the post text sets, whose first page is
            // Questions. The compare then finds one difference.
            Ui.Click(frm, "cbComparePostText");
            Assert.Equal("Questions", frm.treeView_Left.Nodes[0].Nodes[0].Text);
            Assert.Equal("2000", Node(frm.treeView_Right, "Questions", "Enter the program number").Nodes[0].Text);

            Ui.Click(frm, "btnDoCompare");
            Assert.Equal("1 differences found", Text(frm, "statusLabel_Left"));
            frm.Close();
        }

        [Fact]
        public void J10_APostNamedNoneIsRefused()
        {
            // Row 1 of the left file has post NONE, so the post text compare shows a single
            // message box and leaves compare enabled.
            var frm = LoadPair(1, "Generic_Mill_B.mcam-control");
            Ui.Click(frm, "cbComparePostText");
            var windows = Ui.Answering(() => Ui.Click(frm, "btnDoCompare"));
            Assert.Equal("Compare Post Text|Post text can only be compared when both control definitions have a post.", Assert.Single(windows));
            Assert.True(Enabled(frm, "btnDoCompare"));
            frm.Close();
        }

        [Fact]
        public void J15_ResizingKeepsTheHalvesEqualAndOkCloses()
        {
            var frm = LoadPair(0, "Generic_Mill_B.mcam-control");
            frm.Width = 900;
            // The splitter sits at half the width less 4, which is 900 / 2 - 4 = 446, and both
            // file name boxes get the same width.
            Assert.Equal(900 / 2 - 4, Ui.Field<SplitContainer>(frm, "splitContainerTrees").SplitterDistance);
            Assert.Equal(Ui.Field<Control>(frm, "tbxControlFileName_Right").Width, Ui.Field<Control>(frm, "tbxControlFileName_Left").Width);
            // OK closes the window, which shows as the form no longer being visible.
            Ui.Click(frm, "btnOK");
            Assert.False(frm.Visible);
        }
    }
}
