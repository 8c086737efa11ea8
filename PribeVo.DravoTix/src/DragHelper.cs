using System;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// STAND-IN: on Windows these are the comctl32 ImageList_* drag-image calls. They do not
    /// exist under Mono, so this plain replacement draws no drag image: every call succeeds
    /// (BeginDrag returns true, so TreeViewEx still starts DoDragDrop) and does nothing.
    /// </summary>
    public class DragHelper
    {
        public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
        {
            return true;
        }

        public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y)
        {
            return true;
        }

        public static bool ImageList_DragLeave(IntPtr hwndLock)
        {
            return true;
        }

        public static bool ImageList_DragMove(int x, int y)
        {
            return true;
        }

        public static bool ImageList_DragShowNolock(bool fShow)
        {
            return true;
        }

        public static void ImageList_EndDrag()
        {
        }
    }
}
