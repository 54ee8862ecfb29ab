/*
 * Declares a scroll event delegate and a struct whose seven int fields follow the Win32 SCROLLINFO
 * layout.
 */
using System.Windows.Forms;

namespace SyncScrollTree
{
    public delegate void ScrollEventHandler(object sender, ScrollEventArgs e);
    public struct ScrollInfoStruct
    {
        public int cbSize;
        public int fMask;
        public int nMin;
        public int nMax;
        public int nPage;
        public int nPos;
        public int nTrackPos;
    }
}
