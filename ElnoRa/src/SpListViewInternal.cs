/*
 * List view that paints a wait animation and a message overlay over its normal drawing and
 * disables itself while either one is switched on. It also marks the sort column with a header
 * arrow and scales column widths for DPI. The two enable flags share one rule for Enabled, so each
 * setter recomputes it from both flags. Message 0xF is routed to HandlePaint, which lets the base
 * paint first and then draws both helpers on top.
 */
using Variables = ValvoNia.UI.Variables;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using System;

namespace ElnoRa;

public class SpListViewInternal : ListView
{
    private bool mEnableWaitAnim;
    private bool mEnableMessageOverlay;
    private WaitAnim mWaitAnim;
    private MessageOverlay mOverlay;

    //deal with DPI issues
    private readonly DpiManager mDPI = DpiManager.GetDefault();

    public SpListViewInternal()
    {
        // Both helpers receive this list view and live until Dispose releases them.
        mOverlay = new MessageOverlay(this);
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        mWaitAnim = new WaitAnim(this);
        
        this.DoubleBuffered = true;
    }

    
    public bool EnableWaitAnim
    {
        get { return mEnableWaitAnim; }
        set
        {
            if (mEnableWaitAnim != value)
            {
                // The list is disabled while the animation runs and enabled again when neither overlay is on.
                mEnableWaitAnim = value;
                this.Enabled = !(mEnableWaitAnim || mEnableMessageOverlay);
                mWaitAnim.Enabled = mEnableWaitAnim;
            }
        }
    }

    public bool EnableMessageOverlay
    {
        get { return mEnableMessageOverlay; }
        set
        {
            if (mEnableMessageOverlay != value)
            {
                // Shares Enabled with the wait animation, so the list is re-enabled only when both
                // are off.
                mEnableMessageOverlay = value;
                this.Enabled = !(mEnableWaitAnim || mEnableMessageOverlay);
                mOverlay.Enabled = value;
            }
        }
    }

    public string MessageOverlay
    {
        get { return mOverlay.MessageString; }
        set
        {
            if (value != mOverlay.MessageString)
                mOverlay.MessageString = value;
        }
    }

    #region SortGlyphs

    public const Int32 HDI_FORMAT = 0x0004;
    public const Int32 HDF_LEFT = 0x0000;
    public const Int32 HDF_STRING = 0x4000;
    public const Int32 HDF_SORTUP = 0x0400;
    public const Int32 HDF_SORTDOWN = 0x0200;
    private const int LVM_FIRST = 0x1000;
    private const int LVM_GETHEADER = LVM_FIRST + 31;
    private const int HDM_FIRST = 4608;
    public const int HDM_GETITEM = HDM_FIRST + 11;
    public const int HDM_SETITEM = HDM_FIRST + 12;
    
    [StructLayout(LayoutKind.Sequential)]
    private struct HDITEM
    {
        public uint mask;
        public int cxy;
        public IntPtr pszText;
        public IntPtr hbm;
        public int cchTextMax;
        public int fmt;
        public IntPtr lParam;
        public int iImage;
        public int iOrder;
        public uint type;
        public IntPtr pvFilter;
    }

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr p0, uint p1, IntPtr p2, IntPtr p3);

    [DllImport("user32.dll")]
    private static extern IntPtr SendMessage(IntPtr p0, int p1, IntPtr p2, ref HDITEM p3);

    private int mSortColumn = -1;

    /// <summary>
    /// Chages the sort column.
    /// </summary>
    /// <param name="columnToSort">column index</param>
    public void ShowSortGlyph(int columnToSort)
    {
        // 0x101F equals LVM_GETHEADER (0x1000 + 31), so the result is the handle of the column
        // header control that receives the HDM messages below.
        IntPtr handle = SendMessage(this.Handle, 0x101F, IntPtr.Zero, IntPtr.Zero);

        IntPtr pitem = new IntPtr(columnToSort);

        // mSortColumn is -1 until a glyph has been shown. The previous column's arrows are cleared
        // only when a different column is chosen, so repeated calls on one column just update its
        // direction.
        if (mSortColumn != -1 && mSortColumn != columnToSort)
        {
            IntPtr pOtheritem = new IntPtr(mSortColumn);
            var otherHditem = new HDITEM();
            // With mask HDI_FORMAT the get and set calls read and write only fmt, so the header's
            // text, width and other format bits stay as they were.
            otherHditem.mask = HDI_FORMAT;
            SendMessage(handle, HDM_GETITEM, pOtheritem, ref otherHditem);
            otherHditem.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
            SendMessage(handle, HDM_SETITEM, pOtheritem, ref otherHditem);
        }

        var hditem = new HDITEM();
        hditem.mask = HDI_FORMAT;
        SendMessage(handle, HDM_GETITEM, pitem, ref hditem);
        hditem.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
        // Ascending sets the up arrow, while Descending and None both set the down arrow. For
        // example, Sorting Ascending on column 2 clears both flags on column 2 and then sets
        // HDF_SORTUP.
        hditem.fmt |= (this.Sorting == System.Windows.Forms.SortOrder.Ascending ? HDF_SORTUP : HDF_SORTDOWN);
        SendMessage(handle, HDM_SETITEM, pitem, ref hditem);
        mSortColumn = columnToSort;
    }

    #endregion

    #region Scale

    /// <summary>
    /// Scales all columns according to the current DPI
    /// </summary>
    public void ScaleColumns()
    {
        foreach (ColumnHeader col in this.Columns)
        {
            // Widths are replaced in place, with the current width as the input to GetX.
            col.Width = mDPI.GetX(col.Width);
        }
    }
    #endregion

    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
        if(m.Msg == 0xF)
        {
            HandlePaint(ref m);
        }
        else
            base.WndProc(ref m);

    }

    protected virtual void HandlePaint(ref System.Windows.Forms.Message m)
    {
        // The base paints the list first, so the animation and overlay drawn through
        // CreateGraphics end up on top of it.
        base.WndProc(ref m);

        using (Graphics g = this.CreateGraphics())
        {
            if (mWaitAnim.Enabled)
            {
                // The colour is refreshed only while the animation is on. It is dark blue from the
                // Sp2025 scheme when that soft style is active and plain blue otherwise.
                mWaitAnim.Color = (Variables.SoftStyle == ColorSchemePlm.Sp2025) ? ValvoNia.Base.Constants.ColorStyle.Sp2025.DarkBlue : System.Drawing.Color.Blue;
            }

            mWaitAnim.Draw(g);
            mOverlay.Draw(g);
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Helpers are disposed whatever the disposing flag says, and set to null so a second
        // Dispose call skips them.
        if (mWaitAnim != null)
        {
            mWaitAnim.Dispose();
            mWaitAnim = null;
        }

        if (mOverlay != null)
        {
            mOverlay.Dispose();
            mOverlay = null;
        }
        base.Dispose(disposing);
    }
}
