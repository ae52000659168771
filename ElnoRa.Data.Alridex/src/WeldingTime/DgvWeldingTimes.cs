/*
 * A grid of welding times whose rows are keyed by a length held in each row's Tag and whose
 * columns are keyed by a thickness held in each column's Tag. A time cell can be copied onto
 * another cell by drag and drop within the grid. OnDragStart starts the drag and turns MultiSelect
 * off. OnDragOver and OnDragDrop both call GetTimeInfo, which hit-tests the cursor and applies
 * IsValidCopy, and both turn MultiSelect back on. A successful drop writes the source value into
 * the target and raises CopyRequired with both cells' thickness and length.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace ElnoRa.Data.Alridex.WeldingTime
{

    public class DgvWeldingTimes : SP_DataGridViewX
    {

        /// <summary>
        /// The setter also sets AllowDrop, so the grid accepts drops only while copying is enabled.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Indique si la copie de cellule est autorisée.")]
        public bool CopyAllowed
        {
            get => copyAllowed;
            set
            {
                copyAllowed = value;
                AllowDrop = value;
            }
        }

        /// <summary>
        /// Reads the current row's Tag as an integer, passing 0 as the fallback value.
        /// </summary>
        [Browsable(false)]
        public int CurrentMatCod => CurrentRow.Tag.ToInt32(0);

        [Browsable(false)]
        public double CurrentThickness => Columns[CurrentCell.ColumnIndex].Tag.ToDouble(0);

        /// <summary>
        /// Hides the base property behind a read-only one; the constructor still sizes the header
        /// through base.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColumnHeadersHeight => base.ColumnHeadersHeight;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RowHeadersWidth => base.RowHeadersWidth;

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Evénement signalant qu'une copie est demandée.")]
        public event WeldingTimeCopyEventHandler CopyRequired;

        private DpiManager dpiManager = DpiManager.GetDefault();
        private bool copyAllowed;

        public DgvWeldingTimes() : base()
        {

            MultiSelect = true;
            // Header sizes are given as design values and scaled for the screen DPI by dpiManager.
            base.ColumnHeadersHeight = dpiManager.GetY(30);
            base.RowHeadersWidth = dpiManager.GetX(100);

            AllowDrop = false;

        }

        /// <summary>
        /// Only TimeSpanInputCell cells start a drag, and MultiSelect stays off until a rejected
        /// drag-over or the drop restores it.
        /// </summary>
        protected override void OnDragStart()
        {

            if (!CopyAllowed)
            {
                return;
            }

            if (CurrentCell == null)
            {
                return;
            }

            if (!(CurrentCell is TimeSpanInputCell))
            {
                return;
            }

            MultiSelect = false;
            DoDragDrop(CurrentCell as TimeSpanInputCell, DragDropEffects.Copy);
        }

        protected override void OnDragOver(DragEventArgs drgEvent)
        {

            if (GetTimeInfo(drgEvent, out TimeSpanInputCell src, out TimeSpanInputCell dst))
            {
                // Accepts the drop with whatever effect the drag allows, which is Copy when the
                // drag started in OnDragStart.
                drgEvent.Effect = drgEvent.AllowedEffect;
                return;
            }
            drgEvent.Effect = DragDropEffects.None;

            if (!MultiSelect)
            {
                MultiSelect = true;
            }
        }

        protected override void OnDragDrop(DragEventArgs drgEvent)
        {

            bool done = GetTimeInfo(drgEvent, out TimeSpanInputCell src, out TimeSpanInputCell dst);

            if (!MultiSelect)
            {
                MultiSelect = true;
            }

            if (done)
            {

                // The target becomes the current cell before the source value is written into it.
                CurrentCell = dst;
                CurrentCell.Value = src.Value;

                if (CopyRequired != null)
                {

                    // Example: a source at row Tag 200 and column Tag 1.5, dropped on row Tag 300
                    // and column Tag 2, raises CopyRequired(this, 1.5, 200, 2, 300), with
                    // thickness before length.
                    double length =
                        GetLength(src.RowIndex);
                    double thickness =
                        GetThickness(src.ColumnIndex);
                    double destinationLength =
                        GetLength(dst.RowIndex);
                    double destinationThickness =
                        GetThickness(dst.ColumnIndex);

                    CopyRequired.Invoke(this, thickness, length,
                        destinationThickness, destinationLength);
                }

            }

            drgEvent.Effect = DragDropEffects.None;

        }

        protected override void OnMouseClick(MouseEventArgs e)
        {

            base.OnMouseClick(e);

            // Removing each handler before adding it keeps exactly one subscription, however many
            // clicks occur.
            ColumnHeaderMouseClick -= DgvWeldingTimes_ColumnHeaderMouseClick;
            ColumnHeaderMouseClick += DgvWeldingTimes_ColumnHeaderMouseClick;
            RowHeaderMouseClick -= DgvWeldingTimes_RowHeaderMouseClick;
            RowHeaderMouseClick += DgvWeldingTimes_RowHeaderMouseClick;

        }

        /// <summary>
        /// A copy is valid only from a positive time onto an empty or non-positive one. An
        /// unconvertible value counts as -1. For example, 12.5 onto null is accepted, but 12.5 onto
        /// 3 is rejected.
        /// </summary>
        private bool IsValidCopy(TimeSpanInputCell srcCell, TimeSpanInputCell dstCell)
        {

            if (CopyAllowed)
            {

                double srcValue = srcCell.Value.ToDouble(-1);
                double dstValue = dstCell.Value.ToDouble(-1);

                if (srcValue <= 0)
                {
                    return false;
                }

                return dstValue <= 0;
            }
            return false;
        }

        private bool GetTimeInfo(DragEventArgs drgEvent, out TimeSpanInputCell src,
                out TimeSpanInputCell dest)
        {

            // Only drags whose data carries a TimeSpanInputCell are considered. The drag position
            // is in screen coordinates, so it is converted to client coordinates before
            // hit-testing.
            if (drgEvent.Data.GetDataPresent(typeof(TimeSpanInputCell)))
            {

                src = (TimeSpanInputCell)drgEvent.Data.GetData(typeof(TimeSpanInputCell));

                Point cursorPoint =
                    PointToClient(new Point(drgEvent.X, drgEvent.Y));

                var hitTest = HitTest(cursorPoint.X, cursorPoint.Y);

                // Negative indexes mean headers or empty space, which cannot receive a drop.
                if (hitTest.ColumnIndex >= 0)
                {
                    if (hitTest.RowIndex >= 0)
                    {

                        dest =
                            Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex] as TimeSpanInputCell;

                        // The reference comparison stops a cell from being dropped onto itself.
                        if (dest != null && (src != dest))
                        {
                            return IsValidCopy(src, dest);
                        }

                    }
                }

            }

            // Both out values must be assigned on every failing path, so they are cleared here.
            dest = null;
            src = null;
            return false;
        }

        private void DgvWeldingTimes_ColumnHeaderMouseClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        private void DgvWeldingTimes_RowHeaderMouseClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }

        public void Clear()
        {
            Rows.Clear();
            Columns.Clear();
        }

        public double GetLength(int rowIndex)
        {
            return Rows[rowIndex].Tag.ToDouble(0);
        }

        public double GetThickness(int columnIndex)
        {
            return Columns[columnIndex].Tag.ToDouble(0);
        }

        /// <summary>
        /// Returns the first row whose Tag equals the length exactly as a double, or -1 if none
        /// matches. A missing Tag compares as 0.
        /// </summary>
        public int GetLengthIndex(double length)
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Tag.ToDouble(0) == length)
                {
                    return Rows[i].Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same exact-match search over column Tags. For example, 2.0 finds a column tagged 2, but
        /// 2.0000001 does not.
        /// </summary>
        public int GetThicknessIndex(double thickness)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].Tag.ToDouble(0) == thickness)
                {
                    return Columns[i].Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes the value into the cell at the given row and column without changing the
        /// selection.
        /// </summary>
        public void SetSelection(int rowIndex, int columnIndex, double value)
        {
            Rows[rowIndex].Cells[columnIndex].Value = value;
        }

    }
}
