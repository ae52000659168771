// Stand-in for DevComponents.DotNetBar.SuperGrid.GridCell of the DevComponents DotNetBar control library
// (not served by any registry): a cell of a grid row that holds a value and names the editor that shows it;
// the grid hands it the mouse presses and clicks made on it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCell : GridElement
    {
        public GridCell()
        {
        }

        public GridCell(object value)
        {
            this.value = value;
        }

        private object value;

        public object Value
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value))
                    return;
                this.value = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Value"));
            }
        }

        /// <summary>Raised when the cell's Value changes.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>The column of the cell's panel at the cell's index; null until the cell is in a row of a panel.</summary>
        public GridColumn GridColumn => GridPanel != null && ColumnIndex >= 0 && ColumnIndex < GridPanel.Columns.Count ? GridPanel.Columns[ColumnIndex] : null;

        public override void InvalidateRender()
        {
            GridRow?.InvalidateRender();
        }

        public bool ReadOnly { get; set; }

        /// <summary>The data item of the cell's row.</summary>
        public object DataItem => GridRow?.DataItem;

        /// <summary>The index of the cell's row among its panel's rows; -1 until the cell is in a row.</summary>
        public int RowIndex => GridRow?.RowIndex ?? -1;

        /// <summary>Asks the grid to show the cell's value again.</summary>
        public void Update()
        {
            InvalidateRender();
        }

        public bool AllowEdit { get; set; } = true;

        /// <summary>The text the cell's info image shows as a tip.</summary>
        public string InfoText { get; set; }

        public DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles CellStyles { get; } = new DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles();

        public Type EditorType { get; set; }

        /// <summary>The image shown at the cell's side (with InfoText as its tip); null shows none.</summary>
        public Image InfoImage { get; set; }

        private IGridCellEditControl editControl;

        /// <summary>The editor of the cell: made from the cell's EditorType (else its column's) and tied to the cell; a new type makes a new one.</summary>
        public IGridCellEditControl EditControl
        {
            get
            {
                Type type = EditorType ?? GridColumn?.EditorType;
                if (type == null)
                    return null;
                if (editControl == null || editControl.GetType() != type)
                {
                    editControl = (IGridCellEditControl)Activator.CreateInstance(type);
                    editControl.EditorCell = this;
                    editControl.SetValue(Value);
                }
                return editControl;
            }
        }

        /// <summary>Ends the cell's edit: the stand-in grid edits in no in-place editor, so there is nothing to commit.</summary>
        public void EndEdit()
        {
        }

        /// <summary>The control that draws the cell: the stand-in draws with the cell's editor.</summary>
        public IGridCellEditControl RenderControl => EditControl;

        /// <summary>The editor type that draws the cell.</summary>
        public Type RenderType { get; set; }

        public bool AllowSelection { get; set; } = true;

        /// <summary>The row the cell was added to; null until then.</summary>
        public GridRow GridRow { get; internal set; }

        public GridPanel GridPanel => GridRow?.GridPanel;

        /// <summary>The cell's index among its row's cells.</summary>
        public int ColumnIndex { get; internal set; } = -1;

        /// <summary>The stand-in lays out no merged cells, so a cell is never part of a merge.</summary>
        public bool Merged => false;

        /// <summary>The block of cells the cell stands in: the stand-in merges none, so the cell itself.</summary>
        public CellRange GetCellRange()
        {
            return new CellRange(GridRow?.RowIndex ?? -1, ColumnIndex, 1, 1);
        }

        /// <summary>The bounds the editor draws the cell in.</summary>
        public Rectangle GetCellEditBounds(IGridCellEditControl editor)
        {
            return Bounds;
        }

        protected virtual void OnMouseDown(MouseEventArgs e)
        {
        }

        protected virtual void OnMouseClick(MouseEventArgs e)
        {
        }
    }
}
