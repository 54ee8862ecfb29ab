using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SyncScrollTree {

    /// <summary>
    /// TreeView that reports scroll, wheel and key movement through Scroll, so that a paired tree
    /// can mirror it with ScrollToPosition.
    /// </summary>
    public class MyScrollTree : TreeView {

        public event ScrollEventHandler Scroll;

        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m) {
            // The base runs first, so the scroll bar already holds the new position when it is
            // read below.
            base.WndProc(ref m);
            if (m.Msg == NativeMethods.WM_VSCROLL || m.Msg == NativeMethods.WM_HSCROLL) {
                // Each is raised with the bar it moves.
                RaiseScrollEvent(m.HWnd, m.Msg == NativeMethods.WM_HSCROLL ? NativeMethods.SB_HORZ : NativeMethods.SB_VERT);
            }
            // These pass -1 as the bar. Since -1 is not SB_HORZ, the vertical bar is read and the
            // receiving tree scrolls vertically.
            if (m.Msg == NativeMethods.SBM_SETSCROLLINFO || m.Msg == NativeMethods.WM_MOUSEWHEEL) {
                RaiseScrollEvent(m.HWnd, -1);
            }
        }

        protected virtual void OnScroll(ScrollEventArgs e) {
            if (Scroll != null)
                Scroll(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            // Raised once the key message has been handled, after the tree itself has moved the
            // selection and scrolled, so the move is mirrored with the updated position.
            BeginInvoke(new MethodInvoker(() => RaiseScrollEvent(this.Handle, NativeMethods.SB_VERT)));
        }

        private Point GetTreeViewScrollPos(IntPtr handle) {
            return new Point(NativeMethods.GetScrollPos((int)handle, NativeMethods.SB_HORZ),
                NativeMethods.GetScrollPos((int)handle, NativeMethods.SB_VERT));
        }

        private void RaiseScrollEvent(IntPtr handle, int sb) {
            //We need to get the scroll info. Its too bad that the event does not supply it!
            ScrollInfoStruct structSI = new ScrollInfoStruct();
            structSI.fMask = NativeMethods.SIF_ALL;
            // GetScrollInfo needs cbSize set to the struct size before the call.
            structSI.cbSize = Marshal.SizeOf(structSI);

            //Get the scroll info
            if (sb == NativeMethods.SB_HORZ) {
                NativeMethods.GetScrollInfo(handle, NativeMethods.SB_HORZ,
                    ref structSI);
            } else {
                NativeMethods.GetScrollInfo(handle, NativeMethods.SB_VERT,
                   ref structSI);
            }




            Point pt = GetTreeViewScrollPos(handle);


            //Call the event passing in the scroll info
            ScrollEventArgs se = new ScrollEventArgs();
            se.SINFO = structSI;
            se.ScrollBarOrientation = sb;
            OnScroll(se);
        }

        /// <summary>
        /// Applies a position taken from another tree's Scroll event to this tree's bar. It then
        /// sends a thumb-track scroll message so the view redraws at that position.
        /// </summary>
        public void ScrollToPosition(ScrollEventArgs e) {
            ScrollInfoStruct si = e.SINFO;

            //The value to return from Windows
            ScrollInfoStruct tmp = new ScrollInfoStruct();
            tmp.fMask = NativeMethods.SIF_ALL;
            tmp.cbSize = Marshal.SizeOf(tmp);

            // In both branches wParam packs SB_THUMBTRACK in the low word and the position in the
            // high word. For nPos 3 that is 5 + 3 * 65536 = 196613.
            if (e.ScrollBarOrientation == NativeMethods.SB_HORZ) {
                //Get the current setting                
                NativeMethods.GetScrollInfo(this.Handle, NativeMethods.SB_HORZ, ref tmp);

                //As below, an unchanged position is not set again, so that the two trees do not
                //hand the same position back and forth.
                if (tmp.nPos == si.nPos)
                    return;

                //Set it to the new value
                NativeMethods.SetScrollInfo(this.Handle.ToInt32(), NativeMethods.SB_HORZ, ref si, true);

                //Cause the control to re-render itself.
                NativeMethods.SendMessageLong(this.Handle.ToInt32(), NativeMethods.WM_HSCROLL,
                    NativeMethods.SB_THUMBTRACK + 65536 * si.nPos, 0);
                return;
            }

            //Get the current setting                
            NativeMethods.GetScrollInfo(this.Handle, NativeMethods.SB_VERT, ref tmp);

            //Set it to the new value. If the new value is the same as the current value,
            //then SetScrollInfo will not provoke the required WM_HSCROLL / WM_VSCROLL
            //event, so don't do it.
            if (tmp.nPos != si.nPos) {
                NativeMethods.SetScrollInfo(this.Handle.ToInt32(), NativeMethods.SB_VERT, ref si, true);


                //Cause the control to re-render itself.
                NativeMethods.SendMessageLong(this.Handle.ToInt32(), NativeMethods.WM_VSCROLL,
                    NativeMethods.SB_THUMBTRACK + 65536 * si.nPos, 0);
            }
        }


        internal sealed class NativeMethods {
            public const int SBM_SETSCROLLINFO = 0x00E9;
            public const int WM_HSCROLL = 0x0114;
            public const int WM_VSCROLL = 0x0115;
            public const int SB_HORZ = 0;
            public const int SB_VERT = 1;
            public const int WM_MOUSEWHEEL = 0x020A;
            public const int SB_THUMBTRACK = 5;
            public const int SIF_RANGE = 0x1;
            public const int SIF_PAGE = 0x2;
            public const int SIF_POS = 0x4;
            public const int SIF_TRACKPOS = 0x10;
            /// <summary>
            /// 0x1 | 0x2 | 0x4 | 0x10 = 0x17, which requests range, page, position and track
            /// position together.
            /// </summary>
            public const int SIF_ALL = (SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS);

            [DllImport("user32.dll", SetLastError = true)]
            internal static extern int GetScrollInfo(IntPtr hWnd, int n,
                ref ScrollInfoStruct lpScrollInfo);
            [DllImport("user32.dll")]
            internal static extern int SetScrollInfo(int hWnd, int n, [MarshalAs(UnmanagedType.Struct)] ref
                ScrollInfoStruct lpcScrollInfo, bool b);
            [DllImport("user32.dll", EntryPoint = "SendMessageA")]
            internal static extern int SendMessageLong(int hwnd, uint wMsg, System.Int32 wParam, System.Int32 lParam);
            [DllImport("user32.dll")]
            public static extern int GetScrollPos(int hWnd, int nBar);
        }

        /// <summary>
        /// Calls to this are removed from builds without DEBUG. Each call appends one line to the
        /// file in the temp folder.
        /// </summary>
        [Conditional("DEBUG")]
        private static void LogMessage(string msg) {
            string logFileName = Path.Combine(Path.GetTempPath(), "CD_Compare_debug.log");
            using (StreamWriter sw = new StreamWriter(logFileName, true)) {
                sw.WriteLine(msg);
            }
        }

    }

    public class ScrollEventArgs : System.EventArgs {
        public ScrollEventArgs() { }
        public ScrollInfoStruct SINFO { get; set; }
        public int ScrollBarOrientation { get; set; }

        /// <summary>
        /// Compares against SB_HORZ and SB_VERT, which WndProc passes as the orientation. The -1
        /// passed for the wheel and SBM_SETSCROLLINFO reads as "UnKnown!".
        /// </summary>
        public string ScrollBarName {
            get {
                string nameLabel = "UnKnown!";
                if (ScrollBarOrientation == MyScrollTree.NativeMethods.SB_HORZ) {
                    nameLabel = "SB_HORZ";
                }
                if (ScrollBarOrientation == MyScrollTree.NativeMethods.SB_VERT) {
                    nameLabel = "SB_VERT";
                }
                return nameLabel;
            }
        }
    }
}
