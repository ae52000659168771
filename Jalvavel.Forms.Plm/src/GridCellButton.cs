/*
 * A SuperGrid cell edited through a button that flips the cell's value between "+" and "-" on each
 * click. The cell raises ClickRemove after every mouse click that the base cell has handled.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace Jalvavel.Forms.Plm
{
     class GridCellButton : GridCell
    {
        /// <summary>
        /// Raised with the cell as sender; it carries the mouse arguments but not the toggled
        /// value.
        /// </summary>
        public event MouseEventHandler ClickRemove;

        public GridCellButton()
        {
            // Makes the grid use the toggling button editor below for this cell.
            this.EditorType = typeof(MyGridButtonXEditControl);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            
            base.OnMouseClick(e);
            if(this.ClickRemove!=null)
                this.ClickRemove(this, e);
        }
       
    }

    class MyGridButtonXEditControl : GridButtonXEditControl
    {
        public MyGridButtonXEditControl()
        {
            this.Click += new EventHandler(MyGridButtonXEditControl_Click);
            this.MouseClick += MyGridButtonXEditControl_MouseClick;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
           
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        private void MyGridButtonXEditControl_MouseClick(object sender, MouseEventArgs e)
        {
        }

        public override void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            base.InitializeContext(cell, style);
        }

        private void MyGridButtonXEditControl_Click(object sender, EventArgs e)
        {
            // Only a value equal to "+" counts as set. For example, null or "-" becomes "+", and
            // "+" becomes "-".
            var status = this.EditorCell.Value != null && this.EditorCell.Value.Equals("+");
            this.EditorCell.Value = status ? "-" : "+";
        }
    }
}
