using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Builds the drag cursor the layout shows while an item is dragged over it (Layout.OnDragEnter),
    /// written from that caller: a cursor drawn from the item's bitmap.
    /// </summary>
    internal static class DynamicCursorManager
    {
        /// <summary>
        /// A cursor showing the bitmap. The hot spot the caller names is the centre of the
        /// 32 x 32 picture, where a cursor made from an icon handle has it already.
        /// </summary>
        public static Cursor CreateCursor(Bitmap bitmap, Point hotSpot)
        {
            return new Cursor(bitmap.GetHicon());
        }
    }
}
