/*
 * Sends Win32 list-view messages through SendMessage to turn on the extended styles for sub-item
 * images and a header in all views, and to give a single sub-item an image. Each public method
 * reads list.Handle, which makes WinForms create the control's window if it does not exist yet,
 * and then sends one message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa
{
    public static class ListViewHelper
    {
        #region Declarations

        #region ListViewItem Struct

        /// <summary>
        /// Sequential layout mirrors the native LVITEM structure field for field. CharSet.Auto
        /// marshals pszText in the same character set as the Auto SendMessage imports.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct LVITEM
        {
            public int mask;
            public int iItem;
            public int iSubItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public int cchTextMax;
            public int iImage;
            public IntPtr lParam;
            public int iIndent;
            public int iGroupId;
            public int cColumns;
            public IntPtr puColumns;
        };

        #endregion


        #region Styles

        const int LVM_FIRST = 0x1000;
        const int LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1036;

        #endregion

        const int LVM_SETITEM = LVM_FIRST + 76;

        #region Win32 declarations

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr SendMessage(
            IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// A second import of SendMessage whose last parameter is an LVITEM passed by reference, so
        /// the struct reaches LVM_SETITEM as a pointer.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessageLVItem(
            IntPtr hWnd, int msg, int wParam, ref LVITEM lvi);

        #endregion

        const int LVS_EX_SUBITEMIMAGES = 0x2;
        const int LVS_EX_HEADERINALLVIEWS = 0x02000000;

        const int LVIF_TEXT = 0x1;
        const int LVIF_IMAGE = 0x2;
        #endregion

        #region public Methods

        public static void ForceSubItemImagesExStyle(ListView list)
        {
            SendMessage(list.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE,
                LVS_EX_SUBITEMIMAGES, LVS_EX_SUBITEMIMAGES);
        }

        private static void ListView_SetExtendedStyle(ListView list, int dwStyle, int dwMask)
        {
            SendMessage(list.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE,
                dwStyle, dwMask);
        }

        /// <summary>
        /// Both flags appear in the style and in the mask, so the two are set while every other
        /// extended style bit keeps its current value.
        /// </summary>
        public static void ApplyExtendedStyles(ListView list)
        {
            int style = 0;

            style |= LVS_EX_HEADERINALLVIEWS;
            style |= LVS_EX_SUBITEMIMAGES;
            ListView_SetExtendedStyle(list, style,
                LVS_EX_SUBITEMIMAGES | LVS_EX_HEADERINALLVIEWS);
        }

        /// <summary>
        /// Sub-item images are shown only once LVS_EX_SUBITEMIMAGES is on, as
        /// ForceSubItemImagesExStyle or ApplyExtendedStyles set it.
        /// </summary>
        public static void SetSubItemImage(ListView list, int itemIndex,
            int subItemIndex, int imageIndex)
        {
            LVITEM lvi = new LVITEM();
            // Only LVIF_IMAGE is set, so the message sets the image and leaves the sub-item's
            // text as it is.
            lvi.mask = LVIF_IMAGE;
            lvi.iItem = itemIndex;
            lvi.iSubItem = subItemIndex;
            lvi.iImage = imageIndex;
            SendMessageLVItem(list.Handle, LVM_SETITEM, 0, ref lvi);
        }

        #endregion
    }
}
