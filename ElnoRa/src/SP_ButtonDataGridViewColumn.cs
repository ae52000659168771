/*
 * Defines a button column that holds an icon for its cells to paint and re-raises their clicks as
 * its ActionClick event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa
{
    [ToolboxItem(false), ComVisible(false)]
    public class SP_ButtonDataGridViewColumn : DataGridViewButtonColumn
    {
        public event DataGridViewCellEventHandler ActionClick;
        private Icon _ico;

        public Icon ico
        {
            get { return _ico; }
            set { _ico = value; }
        }

        public SP_ButtonDataGridViewColumn()
            : base()
        {
            // Installing the custom template makes new cells in this column
            // SP_ButtonDataGridViewCell instances, which paint ico and route clicks to
            // OnCellClick.
            SP_ButtonDataGridViewCell cell = new SP_ButtonDataGridViewCell();
            this.CellTemplate = cell;
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a SP_ButtonDataGridViewCell.
                if (value != null &&
                    !typeof(SP_ButtonDataGridViewCell).IsAssignableFrom(value.GetType()))
                    throw new InvalidCastException("Must be a DataGridViewButtonCell");
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Called through each cell's ClickCell event; it does nothing when no ActionClick handler
        /// is attached, and otherwise passes the clicked cell and its event args on.
        /// </summary>
        public void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ActionClick != null)
            {
                ActionClick(sender, e);
            }
        }
    }
}
