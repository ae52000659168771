/*
 * Shows a grid of plate lengths by widths: each row's Tag holds a length, each column's Tag holds
 * a width, and each cell holds an integer selection code. Public methods read and write those
 * codes by index, find rows or columns by their length or width, and toggle cells. In Exclusion
 * mode, a camembert cell can be dragged onto another cell; the drag handlers check the pair with
 * AreCellsValid and raise CopyRequired with both cells' lengths and widths. Every change to a cell
 * value refreshes that cell's tooltip.
 */
using ElnoRa.Enums;
using SectorValue = NormeLin.Base.PlateBizLen.SectorValue;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.PlateBizLen;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data.PlateBizLen
{
    public class DgvPlateBizLen : SP_DataGridViewX
    {

        #region Attributes

        /// <summary>
        /// Backing field for EditorMode. It decides whether dragging is allowed and what
        /// ToggleSelection writes into a cell at 0.
        /// </summary>
        private PlateBizLenEditorMode editorMode;

        #endregion

        #region Delegates and Events

        /// <summary>
        /// Lets the host supply the code that a cell at 0 takes when it is toggled in Exclusion
        /// mode.
        /// </summary>
        public delegate int PreviousSelectionEventHanlder(object sender, int rowIndex, int columnIndex);
        /*Evénéments*/
        [Category("Fabrikam-Tools")]
        [Browsable(true)]
        [Description("Evénement signalant qu'une copie est demandée.")]
        public event BizLenCopyEventHandler CopyRequired;
        [Category("Fabrikam-Tools")]
        [Browsable(true)]
        [Description("Evénement signalant que la valeur précédente est demandée.")]
        public event PreviousSelectionEventHanlder PreviousSelectionRequired;

        #endregion

        #region Properties

        [Browsable(false)]
        public double CurrentLength
        {
            // Reads the length stored in the Tag of the current row.
            get { return CurrentRow.Tag.ToDouble(); }
        }
        [Browsable(false)]
        public double CurrentWidth
        {
            // Reads the width stored in the Tag of the column of the current cell.
            get { return Columns[CurrentCell.ColumnIndex].Tag.ToDouble(); }
        }
        [Category("Fabrikam-Tools")]
        [Browsable(true)]
        [DefaultValue(PlateBizLenEditorMode.Normal)]
        [Description("Mode d'utilisation de l'éditeur.")]
        public PlateBizLenEditorMode EditorMode 
        {
            get { return editorMode; }
            set { editorMode = value; }
        }

        #endregion

        #region Constructors

        public DgvPlateBizLen() : base()
        {
            AllowDrop = true;
            ColumnHeadersHeight = 30;
            RowHeadersWidth = 100;
            MultiSelect = true;
        }

        #endregion

        #region Events handling

        protected override void OnDragStart()
        {
            // A drag starts only in Exclusion mode and only from a camembert cell. MultiSelect is
            // switched off for the drag, and OnDragOver or OnDragDrop switches it back on.
            if (EditorMode == PlateBizLenEditorMode.Exclusion && CurrentCell is SpCamembertCell)
            {
                MultiSelect = false;
                DoDragDrop((CurrentCell as SpCamembertCell), DragDropEffects.Copy);
            }
        }
        protected override void OnDragOver(DragEventArgs drgEvent)
        {
            SpCamembertCell target = null;
            SpCamembertCell source = null;
            if (GetDragData(drgEvent, out target, out source))
            {
                // The drop is valid, so the effect the drag source offered is accepted.
                drgEvent.Effect = drgEvent.AllowedEffect;
            }
            else
            {
                drgEvent.Effect = DragDropEffects.None;
                // Restores MultiSelect, which OnDragStart turned off.
                if (!MultiSelect)
                    MultiSelect = true;
            }
        }
        protected override void OnDragDrop(DragEventArgs drgEvent)
        {
            SpCamembertCell target = null;
            SpCamembertCell source = null;
            // MultiSelect is restored before the validity check, so it comes back whether or not
            // the drop is accepted.
            var goodData = GetDragData(drgEvent, out target, out source);
            if (!MultiSelect)
                MultiSelect = true;
            if (goodData)
            {
                // Moves the current cell to the cell under the pointer before the copy is raised.
                CurrentCell = source;
                if (CopyRequired != null)
                {
                    var length = GetLength(target.RowIndex);
                    var width1 = GetWidth(target.ColumnIndex);
                    var width2 = GetWidth(source.ColumnIndex);
                    var length2 = GetLength(source.RowIndex);
                    // Argument order is the dragged cell's length and width, then the drop cell's
                    // width and length.
                    CopyRequired.Invoke(this, length, width1, length2, width2, null);
                }
            }
            drgEvent.Effect = DragDropEffects.None;
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Removing each handler before adding it keeps exactly one subscription, however many
            // clicks have run this.
            RowHeaderMouseClick -= DgvPlateBizLen_RowHeaderMouseClick;
            RowHeaderMouseClick += DgvPlateBizLen_RowHeaderMouseClick;
            ColumnHeaderMouseClick -= DgvPlateBizLen_ColumnHeaderMouseClick;
            ColumnHeaderMouseClick += DgvPlateBizLen_ColumnHeaderMouseClick;
        }
        /// <summary>
        /// Whether a drop is allowed depends on the dragged cell's sector value. None is refused,
        /// All is accepted only onto a None cell, and Exclu or Mixed are accepted onto any cell.
        /// Any other value keeps the default of true.
        /// </summary>
        private bool AreCellsValid(SpCamembertCell target, SpCamembertCell source)
        {
            var targetValue = (SectorValue)target.Value;
            var sourceValue = (SectorValue)source.Value;
            var goodData = true;
            switch (targetValue)
            {
                case SectorValue.None:
                    goodData = false;
                    break;
                case SectorValue.All:
                    goodData = sourceValue == SectorValue.None;
                    break;
                case SectorValue.Exclu:
                    goodData = true;
                    break;
                case SectorValue.Mixed:
                    goodData = true;
                    break;
            }
            return goodData;
        }
        private bool GetDragData(DragEventArgs e,out SpCamembertCell target,out SpCamembertCell source)
        {
            // Convert the Point to client coordinates.
            Point clientPoint;

            // Get the row index of the item the mouse is below.
            DataGridView.HitTestInfo hittest;

            // Here target is the cell carried in the drag data, and source is the camembert cell
            // under the pointer, if there is one.
            if (e.Data.GetDataPresent(typeof(SpCamembertCell)))
            {
                target = (SpCamembertCell)e.Data.GetData(typeof(SpCamembertCell));
                // Drag event coordinates are in screen space, so they are converted to client
                // space before the hit test.
                clientPoint = PointToClient(new Point(e.X, e.Y));

                hittest = HitTest(clientPoint.X, clientPoint.Y);
                // A negative index means the pointer is over a header or empty space, so there is
                // no drop cell.
                if (hittest.ColumnIndex >= 0 && hittest.RowIndex >= 0)
                    source = Rows[hittest.RowIndex].Cells[hittest.ColumnIndex] as SpCamembertCell;
                else source = null;
                // Dropping a cell onto itself is refused.
                if (source != null && target != source)
                {
                    return AreCellsValid(target, source);
                }else return false;
            }
            target = null;
            source = null;
            return false;
        }
        private void DgvPlateBizLen_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a column header switches the grid to column-header selection. A row-header
            // click switches it back to row-header selection.
            SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }
        private void DgvPlateBizLen_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }
        private void SetCellTooltip(int row, int column, int value)
        {
            // Codes 1, 2, 3 and 0 map to the translated words Inclu, Exclu, Mixte and Non Défini.
            // Any other code, such as -1, leaves the existing tooltip unchanged.
            switch (value)
            {
                case 1:
                    Rows[row].Cells[column].ToolTipText = Traduction.TradWord("Inclu");
                    break;

                case 2:
                    Rows[row].Cells[column].ToolTipText = Traduction.TradWord("Exclu");
                    break;
                case 3:
                    Rows[row].Cells[column].ToolTipText = Traduction.TradWord("Mixte");
                    break;
                case 0:
                    Rows[row].Cells[column].ToolTipText = Traduction.TradWord("Non Défini");
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Methodes

        private int GetPreviousSelection(int rowIndex, int columnIndex)
        {
            // Without a subscriber, the result falls back to 1, the same code Normal mode writes.
            var value = 1;
            if (PreviousSelectionRequired != null)
                value = PreviousSelectionRequired(this, rowIndex, columnIndex);

            return value;
        }
        public void Clear()
        {
            // Rows are removed before columns.
            Rows.Clear();
            Columns.Clear();
        }
        public double GetLength(int rowIndex)
        {
            return Rows[rowIndex].Tag.ToDouble();
        }
        public double GetWidth(int columnIndex)
        {
            return Columns[columnIndex].Tag.ToDouble();
        }
        public void ToggleSelection(int rowIndex, int columnIndex)
        {
            // A code of -1 marks a cell that cannot be toggled, so it is left as it is.
            var value = Rows[rowIndex].Cells[columnIndex].Value.ToInt32();
            if (value == -1)
                return;

            // Any nonzero code is reset to 0. A 0 becomes 1, or in Exclusion mode the value the
            // PreviousSelectionRequired handler returns. For example, 2 becomes 0, and 0 in Normal
            // mode becomes 1.
            var setValue = 0;
            if (value == 0)
            {
                if (EditorMode == PlateBizLenEditorMode.Exclusion) setValue = GetPreviousSelection(rowIndex, columnIndex);
                else setValue = 1;
            }
            
            Rows[rowIndex].Cells[columnIndex].Value = setValue;
        }
        public int GetCurrentSelection()
        {
            // Reads the code from the current row at the current cell's column, which is the
            // current cell itself.
            return CurrentRow.Cells[CurrentCell.ColumnIndex].Value.ToInt32();
        }
        public int GetSelection(int rowIndex, int columnIndex)
        {
            return Rows[rowIndex].Cells[columnIndex].Value.ToInt32();
        }
        public int GetLengthIndex(double length)
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                // Compares doubles exactly, so the length must equal the stored Tag exactly. The
                // method returns -1 when no row matches.
                if (Rows[i].Tag.ToDouble() == length)
                {
                    return Rows[i].Index;
                }
            }
            return -1;
        }
        public int GetWidthIndex(double width)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                // Also uses exact equality on the column Tag, and returns -1 when no column has
                // that width.
                if (Columns[i].Tag.ToDouble() == width)
                {
                    return Columns[i].Index;
                }
            }
            return -1;
        }
        public void SetSelection(int rowIndex, int columnIndex, int value)
        {
            int? current;
            // Negative indices, such as the -1 from GetLengthIndex or GetWidthIndex, make the call
            // do nothing.
            if (rowIndex >= 0 && columnIndex >= 0)
            {
                current = Rows[rowIndex].Cells[columnIndex].Value as int?;
                // A cell holding -1 is never overwritten. A cell whose value is not a boxed int
                // gives null here and is written.
                if (!current.HasValue || current != -1)
                    Rows[rowIndex].Cells[columnIndex].Value = value;

            }

        }
        #endregion

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);

            // Keeps the tooltip in step with every value change, including writes made by
            // ToggleSelection and SetSelection.
            SetCellTooltip(e.RowIndex, e.ColumnIndex, Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToInt32());
        }
    }
}
