using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Mastercam.AddIn;
using Mastercam.App.Types;
using SyncScrollTree;
using Xunit;

namespace CD_Compare.Tests
{
    public class StartupTests
    {
        [Fact]
        public void J1_RunOpensTheMainWindowWithItsStringsAndFreesThemAfter()
        {
            string title = null, folder = null;
            MCamReturn? result = null;
            Ui.Answering(() => result = new NETHOOK().Run(0), f =>
            {
                title = f.Text;
                // The folder is read from the dialog field before the window closes, because the
                // field is gone once the form is disposed.
                folder = Ui.Field<OpenFileDialog>(f, "ofdGetControlFile").InitialDirectory;
                f.Close();
            });
            Assert.Equal(MCamReturn.NoErrors, result);
            Assert.Equal("Control Definition Compare", title);
            // Backslashes are turned into slashes, the path is made full and the trailing slash is
            // removed, so the result can be compared with Ui.Machines.
            Assert.Equal(Ui.Machines, Path.GetFullPath(folder.Replace('\\', '/')).TrimEnd('/'));
            // Once Run has returned, the title string reads as empty, so the string table has been
            // released.
            Assert.Equal("", ResMgrCDC.GetResStr(ResMgrCDC.IdsMainformTitle));
        }

        [Fact]
        public void J1_StartupIsRefusedWhereTheStringTableIsMissing()
        {
            // A new, empty folder with a unique name gives startup a directory that has no string
            // table.
            string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            Environment.SetEnvironmentVariable("CDC_CHOOK_DIR", empty);
            try
            {
                // Run still reports NoErrors but opens no window; its error output is captured so
                // that it does not reach the test log.
                var windows = Ui.Answering(() => Ui.StdErr(() =>
                    Assert.Equal(MCamReturn.NoErrors, new NETHOOK().Run(0))));
                Assert.Empty(windows);
                Assert.Contains("could not be loaded", Ui.StdErr(() => Assert.False(new frmCD_Compare().InitializeStartup())));
            }
            finally
            {
                // The variable is cleared even if an assertion fails, so later tests find the
                // string table.
                Environment.SetEnvironmentVariable("CDC_CHOOK_DIR", null);
            }
        }

        [Fact]
        public void J12_AboutShowsTheNameAndCopyrightAndCloses()
        {
            var frm = Ui.OpenMainWindow();
            string[] texts = null;
            var windows = Ui.Answering(() => Ui.Click(frm, "aboutToolStripMenuItem"), f =>
            {
                texts = f.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                Ui.Click(f, "btnOK");
            });
            // The About window has no msgbox_text field, so its entry is the title followed by an
            // empty message.
            Assert.Equal("About|", Assert.Single(windows));
            Assert.Equal(new[] { "Control Definition Compare", "Copyright (c) the authors of CD Compare. All rights reserved.", "OK" }, texts);
            frm.Close();
        }

        [Fact]
        public void J13_HelpAsksTheViewerForTheAddInsTopic()
        {
            var frm = Ui.OpenMainWindow();
            // The help file is expected under HELP in the current directory, not in the add-in's
            // folder.
            string help = Path.Combine(Path.Combine(Environment.CurrentDirectory, "HELP"), "McCHooks.CHM");
            Assert.Equal("help viewer: " + help + " topic 4010\n", Ui.StdErr(() => Ui.Click(frm, "btnHelp")));
            frm.Close();
        }

        [Fact]
        public void J14_AnArrowKeyInATreeIsRaisedAsScrollAndHandedToTheOtherTree()
        {
            var frm = Ui.OpenMainWindow();
            // The value -2 marks "no Scroll raised", since the handler never stores it.
            int bar = -2;
            frm.treeView_Left.Scroll += (s, e) => bar = e.ScrollBarOrientation;
            // DoEvents lets any message posted by the key handler run before bar is checked.
            Ui.Call(frm.treeView_Left, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Application.DoEvents();
            Assert.Equal(1, bar);

            // The scroll bar: the left tree's horizontal position goes to the right tree's.
            var info = new ScrollInfoStruct { cbSize = Marshal.SizeOf(typeof(ScrollInfoStruct)), fMask = 0x17, nMax = 100, nPage = 10, nPos = 7 };
            // This sets position 7 on bar 0 of the left tree, in a range up to 100 with a page of
            // 10.
            SetScrollInfo(frm.treeView_Left.Handle.ToInt32(), 0, ref info, true);
            // The message goes straight to WndProc, so the tree handles it at once, without
            // passing through the message queue.
            Ui.Call(frm.treeView_Left, "WndProc", Message.Create(frm.treeView_Left.Handle, 0x114, IntPtr.Zero, IntPtr.Zero));
            Assert.Equal(0, bar);
            Assert.Equal(7, GetScrollPos(frm.treeView_Right.Handle.ToInt32(), 0));
            frm.Close();
        }

        /// <summary>
        /// Handles are passed as int, taken from Handle.ToInt32.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetScrollInfo(int hWnd, int n, ref ScrollInfoStruct info, bool redraw);
        [DllImport("user32.dll")]
        private static extern int GetScrollPos(int hWnd, int nBar);
    }
}
