/*
 * A grid whose rows carry a material code id in their Tag, whose columns carry a thickness in
 * their Tag, and whose cells hold integer selection values. A user can drag one SpCamembertCell
 * onto another to ask for a copy. OnDragStart begins the drag, and both OnDragOver and OnDragDrop
 * resolve the source and target through GetSourceTarget, which applies the rules in
 * CanXferSelection. A valid drop raises CopyRequired with the material id and thickness of both
 * cells. Drag start turns MultiSelect off, and a rejected drag-over or any drop turns it back on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;

namespace ElnoRa.Data.MatCodThk
{
    public class DgvMatCodThk : SP_DataGridViewX
    {
        /// <summary>
        /// Backing flag for CopyAllowed, checked both at drag start and in CanXferSelection, so
        /// clearing it also refuses drops already under way.
        /// </summary>
        bool copyAllowed;
        /// <summary>
        /// Delegate behind the CopyRequired event; while it is null, a valid drop only moves the
        /// current cell to the target.
        /// </summary>
        MatCodThkCopyEventHandler copyRequired;
        DpiManager dpiHelper;
        /// <summary>
        /// Get-only property that hides the base one and is kept out of the designer, so no
        /// persisted value replaces the DPI-scaled height set in the constructor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int ColumnHeadersHeight { get { return base.ColumnHeadersHeight; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int RowHeadersWidth { get { return base.RowHeadersWidth; } }
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Indique si la copie de cellule est autorisée.")]
        public bool CopyAllowed { get { return copyAllowed; } set { copyAllowed = value; base.AllowDrop = value; } }

        /// <summary>
        /// Reads the material id from the current row's Tag, the same source GetMatCodId uses.
        /// </summary>
        [Browsable(false)]
        public int CurrentMatCod { get { return base.CurrentRow.Tag.ToInt32(); } }
        /// <summary>
        /// Reads the thickness from the Tag of the current cell's column.
        /// </summary>
        [Browsable(false)]
        public double CurrentThickness { get { return base.Columns[base.CurrentCell.ColumnIndex].Tag.ToDouble(); } }

        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Evénement signalant qu'une copie est demandée.")]
        public event MatCodThkCopyEventHandler CopyRequired { add { copyRequired += value; } remove { copyRequired -= value; } }

        public DgvMatCodThk()
        {
            // The 30-pixel header height and 100-pixel row header width go through the default
            // DpiManager, GetY for the vertical size and GetX for the horizontal one.
            dpiHelper = DpiManager.GetDefault();
            base.ColumnHeadersHeight = dpiHelper.GetY(30);
            base.RowHeadersWidth = dpiHelper.GetX(100);
            base.MultiSelect = true;
            // Matches the false default of copyAllowed; setting CopyAllowed later changes
            // AllowDrop with it.
            AllowDrop = false;
        }

        /// <summary>
        /// Starts a drag only when copying is allowed and the current cell is a SpCamembertCell.
        /// MultiSelect is turned off first so only that one cell is involved.
        /// </summary>
        protected override void OnDragStart()
        {
            if (copyAllowed)
            {
                if (base.CurrentCell != null)
                {
                    if (base.CurrentCell is SpCamembertCell)
                    {
                        base.MultiSelect = false;
                        DoDragDrop(base.CurrentCell as SpCamembertCell, DragDropEffects.Copy);
                    }
                }
            }
        }

        protected override void OnDragOver(DragEventArgs drgEvent)
        {
            SpCamembertCell c = null;
            SpCamembertCell e = null;

            if (GetSourceTarget(drgEvent, out c, out e))
            {
                // Accepts with the allowed effect, which is Copy as passed to DoDragDrop by
                // OnDragStart.
                drgEvent.Effect = drgEvent.AllowedEffect;
            }
            else
            {
                drgEvent.Effect = DragDropEffects.None;
                if (MultiSelect == false)
                {
                    MultiSelect = true;
                }
            }
        }

        /// <summary>
        /// Source None is never copied, a Default source may only land on a None target, and any
        /// other source value may land on any target.
        /// </summary>
        bool CanXferSelection(SpCamembertCell source, SpCamembertCell target)
        {
            if (copyAllowed)
            {
                SectorValue s = (SectorValue)source.Value;
                SectorValue t = (SectorValue)target.Value;
                switch (s)
                {
                    case SectorValue.None: return false;
                    case SectorValue.Default: return (t == SectorValue.None);
                    default: return true;
                }
            }
            else { return false; }
        }

        /// <summary>
        /// Only dragged data of type SpCamembertCell counts. Screen coordinates are converted to
        /// client coordinates before the hit test. A header gives a negative index, so dropping on
        /// a row header (column -1) leaves target null and returns false. Dropping a cell on itself
        /// is refused by reference. On any failure, both out values are null.
        /// </summary>
        bool GetSourceTarget(DragEventArgs drgEvt, out SpCamembertCell source, out SpCamembertCell target)
        {

            if (drgEvt.Data.GetDataPresent(typeof(SpCamembertCell)))
            {
                source = (SpCamembertCell)drgEvt.Data.GetData(typeof(SpCamembertCell));

                Point point = this.PointToClient(new Point(drgEvt.X, drgEvt.Y));
                DataGridView.HitTestInfo hitTest = this.HitTest(point.X, point.Y);

                target = null;
                if (hitTest.RowIndex >= 0)
                {
                    if (hitTest.ColumnIndex >= 0)
                    {
                        target = base.Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex] as SpCamembertCell;
                    }
                }

                if (target != null && !ReferenceEquals(source, target))
                {
                    return CanXferSelection(source, target);
                }
            }

            target = null;
            source = null;

            return false;
        }

        protected override void OnDragDrop(DragEventArgs drgEvent)
        {
            // Restores multi-selection that OnDragStart disabled, whether or not the drop is
            // accepted.
            if (MultiSelect == false)
            {
                MultiSelect = true;
            }
            if (GetSourceTarget(drgEvent, out SpCamembertCell source, out SpCamembertCell target))
            {
                // The target becomes the current cell before the ids are read, so CurrentMatCod
                // and CurrentThickness point at the target when handlers run.
                base.CurrentCell = target;
                if (copyRequired != null)
                {
                    int matCod = GetMatCodId(source.RowIndex);
                    double thk = GetThickness(source.ColumnIndex);
                    int targetMatCod = GetMatCodId(target.RowIndex);
                    double targetThk = GetThickness(target.ColumnIndex);
                    copyRequired(this, matCod, thk, targetMatCod, targetThk);
                }
            }
            // Reset after the drop so no effect is reported back to the drag source.
            drgEvent.Effect = DragDropEffects.None;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Removing before adding keeps a single subscription of each handler, so repeated
            // clicks do not stack duplicate calls.
            this.RowHeaderMouseClick -= new DataGridViewCellMouseEventHandler(SelectRows);
            this.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(SelectColumns);
            this.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(SelectRows);
            this.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(SelectColumns);
        }

        /// <summary>
        /// A column header click switches the grid to column selection; SelectRows does the same
        /// for rows.
        /// </summary>
        void SelectColumns(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        void SelectRows(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }

        /// <summary>
        /// Values 0 to 3 map to translated tooltips; any other value, such as -1, leaves the
        /// existing tooltip unchanged.
        /// </summary>
        void UpdateToolTipText(int rowIndex, int columnIndex, int value)
        {
            switch (value)
            {
                case 1: base.Rows[rowIndex].Cells[columnIndex].ToolTipText = Traduction.TradWord("Fair par défaut"); break;
                case 2: base.Rows[rowIndex].Cells[columnIndex].ToolTipText = Traduction.TradWord("Ferm par défaut."); break;
                case 3: base.Rows[rowIndex].Cells[columnIndex].ToolTipText = Traduction.TradWord("Sel");break;
                case 0: base.Rows[rowIndex].Cells[columnIndex].ToolTipText = Traduction.TradWord("Aucune"); break;
            }
        }

        public void Clear()
        {
            // Rows are removed before columns.
            base.Rows.Clear();
            base.Columns.Clear();
        }

        /// <summary>
        /// Retourne l'identifiant de la matière à partir de la ligne indiquée.
        /// </summary>
        public int GetMatCodId(int rowIndex)
        {
            return base.Rows[rowIndex].Tag.ToInt32();
        }

        /// <summary>
        /// Retourne l'épaisseur de la colonne indiquée.
        /// </summary>
        public double GetThickness(int columnIndex)
        {
            return base.Columns[columnIndex].Tag.ToDouble();
        }

        public void ToggleSelection(int rowIndex, int columnIndex)
        {
            // A value of -1 marks a cell that cannot be toggled.
            int value = base.Rows[rowIndex].Cells[columnIndex].Value.ToInt32();
            if (value == -1)
            {
                return;
            }
            // 0 becomes 1, and any other value becomes 0; for example, 3 toggles to 0.
            value = (value == 0) ? 1 : 0;
            base.Rows[rowIndex].Cells[columnIndex].Value = value;
        }
        
        public int GetCurrentSelection()
        {
            return base.Rows[CurrentRow.Index].Cells[CurrentCell.ColumnIndex].Value.ToInt32();
        }

        /// <summary>
        /// Retourne la valeur associée à la matière et à l'épaisseur spécifiée.
        /// </summary>
        public int GetSelection(int rowIndex, int columnIndex)
        {
            return base.Rows[rowIndex].Cells[columnIndex].Value.ToInt32();
        }

        /// <summary>
        /// Linear search for the first row whose Tag equals the id, returning -1 when none matches.
        /// </summary>
        public int GetMatCodIndex(int matCodId)
        {
            for (int i = 0; i < base.Rows.Count; i++)
            {
                if (base.Rows[i].Tag.ToInt32() == matCodId) { return base.Rows[i].Index; }
            }

            return -1;
        }

        public int GetThicknessIndex(double thickness)
        {
            for (int i = 0; i < base.Columns.Count; i++)
            {
                // Exact double comparison, so the thickness must equal the column's Tag value
                // exactly; returns -1 when none matches.
                if (base.Columns[i].Tag.ToDouble() == thickness) { return base.Columns[i].Index; }
            }

            return -1;
        }

        public void SetSelection(int rowIndex, int columnIndex, int value)
        {
            // Writing the value raises OnCellValueChanged, which refreshes the cell's tooltip.
            base.Rows[rowIndex].Cells[columnIndex].Value = value;
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // The base call runs first so CellValueChanged subscribers are notified before the
            // tooltip is updated from the new value.
            base.OnCellValueChanged(e);
            UpdateToolTipText(e.RowIndex, e.ColumnIndex, base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToInt32());
        }
    }
}
