/*
 * List view that turns on sub-item images when its handle is created and sets a sub-item's image
 * by sending LVM_SETITEM with a marshalled LVITEM. It also raises MouseClick as soon as the left
 * button goes down. SetSubItemImage needs the handle, so it works only after OnHandleCreated has
 * enabled the style. The object overload turns its arguments into indexes and passes them to the
 * index overload.
 */
using System;
using System.Runtime.InteropServices;

namespace ElnoRa
{
	/// <summary>
	/// ListView that can show images in its sub items.
	/// </summary>
	public class SpListViewEx : System.Windows.Forms.ListView
	{
        private const int LVM_FIRST = 0x1000;                   // ListView messages
        private const int LVM_GETCOLUMN = (LVM_FIRST + 95);
        private const int LVM_GETCOUNTPERPAGE = (LVM_FIRST + 40);
        private const int LVM_GETGROUPINFO = (LVM_FIRST + 149);
        private const int LVM_GETGROUPSTATE = (LVM_FIRST + 92);
        private const int LVM_GETHEADER = (LVM_FIRST + 31);
        private const int LVM_GETTOOLTIPS = (LVM_FIRST + 78);
        private const int LVM_INSERTGROUP = (LVM_FIRST + 145);
        private const int LVM_REMOVEALLGROUPS = (LVM_FIRST + 160);
        private const int LVM_SCROLL = (LVM_FIRST + 20);
        private const int LVM_SETBKIMAGE = (LVM_FIRST + 138);
        private const int LVM_SETCOLUMN = (LVM_FIRST + 96);
        private const int LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54);
        private const int LVM_SETGROUPINFO = (LVM_FIRST + 147);
        private const int LVM_SETGROUPMETRICS = (LVM_FIRST + 155);
        private const int LVM_SETIMAGELIST = (LVM_FIRST + 3);
        private const int LVM_SETITEM = (LVM_FIRST + 76);
        private const int LVM_SETITEMSTATE = (LVM_FIRST + 43);
        private const int LVM_SETTOOLTIPS = (LVM_FIRST + 74);
        private const int LVM_SETSELECTEDCOLUMN = (LVM_FIRST + 140);

        /// <summary>
        /// Its value 0x0002 is the literal that OnHandleCreated passes as both mask and value.
        /// </summary>
        private const int LVS_EX_SUBITEMIMAGES = 0x0002;
        private const int LVS_EX_HEADERINALLVIEWS = 0x02000000;

        private const int LVIF_TEXT = 0x0001;
        private const int LVIF_IMAGE = 0x0002;
        private const int LVIF_PARAM = 0x0004;
        private const int LVIF_STATE = 0x0008;
        private const int LVIF_INDENT = 0x0010;
        private const int LVIF_NORECOMPUTE = 0x0800;

        private const int WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// Sequential layout follows the native LVITEM field order so SendMessageLVItem can pass it
        /// by reference. Here only mask, iItem, iSubItem and iImage are filled in; the rest stay
        /// zero or null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
        internal struct LVITEM 
        { 
            public int mask; 
            public int iItem; 
            public int iSubItem; 
            public int state; 
            public int stateMask; 
	        [MarshalAs(UnmanagedType.LPTStr)] public string pszText; 
            public int cchTextMax; 
            public int iImage; 
            public IntPtr lParam; 
            public int iIndent;
	        public int iGroupId;
	        public int cColumns;
	        public IntPtr puColumns;
        };

        [DllImport("user32.dll", CharSet=CharSet.Auto,SetLastError=true)]
        internal static extern IntPtr  SendMessage(IntPtr hWnd, int msg, Int32 wParam, Int32 lParam);
        /// <summary>
        /// Same user32 SendMessage entry point, declared with the struct by ref so the list view
        /// receives a pointer to the LVITEM.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet=CharSet.Auto)]
        internal static extern IntPtr  SendMessageLVItem(IntPtr hWnd, int msg, Int32 wParam, ref LVITEM lvi);

      protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN)
            {
                // The low 16 bits of lParam hold x as a signed value. For lParam 0x00320064, x is
                // 100 and the shift below gives y 50.
                short x = (short)(long)m.LParam;

                System.Windows.Forms.MouseEventArgs margs = 
                    new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, (int)x, (short)((long)m.LParam >> 16), 0);

                // MouseClick is raised on the press itself, with one click and zero wheel delta,
                // before the base list view handles the message.
                OnMouseClick(margs);
            }
 
            base.WndProc(ref m);
        }

      protected override void OnHandleCreated (EventArgs e)
      {
          base.OnHandleCreated (e);

        // Enable images in sub items
        System.Windows.Forms.Message m = new System.Windows.Forms.Message();
        m.HWnd = this.Handle;
        m.Msg = LVM_SETEXTENDEDLISTVIEWSTYLE;
        m.LParam = ((System.IntPtr)(2));
        m.WParam = ((System.IntPtr)(2));

        // wParam is the mask of extended styles to change and lParam their new values. Both are 2,
        // the value of LVS_EX_SUBITEMIMAGES, so only that style is turned on. The message goes
        // through this class's WndProc and, not being a button press, on to the base.
        WndProc (ref m);
      }

      public void SetSubItemImage(int itemIndex, int subItemIndex, int imageIndex)
      {
          LVITEM lvitem = new LVITEM();
          lvitem.iItem = itemIndex;
          // Only the image is set, so the sub-item's text is left alone.
          lvitem.mask = LVIF_IMAGE; 
          lvitem.iImage = imageIndex;
          lvitem.iSubItem = subItemIndex;
          SendMessageLVItem(this.Handle, LVM_SETITEM, 0, ref lvitem);
      }

      public void SetSubItemImage(System.Windows.Forms.ListViewItem item, System.Windows.Forms.ListViewItem.ListViewSubItem subItem, int imageIndex)
      {
          // IndexOf yields -1 when item is not in Items or subItem is not in item.SubItems, and
          // that index is sent on unchanged.
          this.SetSubItemImage(this.Items.IndexOf(item), item.SubItems.IndexOf(subItem), imageIndex);
      }
  }
}
