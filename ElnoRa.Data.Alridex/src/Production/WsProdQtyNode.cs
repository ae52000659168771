/*
 * Adds a check box and a quantity cell to WsNode. When built as editable, the cell hosts an
 * IntegerInput spinner. Otherwise the input still holds the value but is not hosted, so the cell
 * shows only its text. Reading Quantity uses the input; setting it updates the input's value, its
 * upper limit and the cell text together. Double-clicking the node toggles its check state.
 */
using System;

namespace ElnoRa.Data.Alridex.Production
{
    public class WsProdQtyNode : WsNode
    {
        public int Quantity
        {
            get { return nUdQty.Value; }
            set
            {
                nUdQty.Value = value;
                // The assigned value also becomes the upper limit, so after Quantity = 5 the
                // spinner allows only 1 to 5 and the user can lower the amount but not raise it.
                nUdQty.MaxValue = value;
                cellQty.Text = value.ToString();
            }
        }
        public DevComponents.AdvTree.Cell QuantityCell
        {
            get { return cellQty; }
            // A cell swapped in here is not added to Cells, but Quantity writes its text to it
            // from then on.
            set { cellQty = value; }
        }
        private DevComponents.AdvTree.Cell cellQty;
        private DevComponents.Editors.IntegerInput nUdQty;

        public WsProdQtyNode(int wsId, string wsName, bool editable = false)
            :base(wsId, wsName)
        {
            // This replaces the false that the WsNode constructor set.
            this.Editable = editable;

            cellQty = new DevComponents.AdvTree.Cell();
            nUdQty = new DevComponents.Editors.IntegerInput();
            nUdQty.MinValue = 1;
            nUdQty.IsInputReadOnly = !editable;
            nUdQty.ShowUpDown = editable;

            this.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox;
            this.CheckBoxVisible = true;

            cellQty.StyleMouseOver = null;
            if (editable)
                cellQty.HostedControl = nUdQty;
            this.Cells.Add(cellQty);
        }

        protected override void OnNodeDoubleClick(EventArgs e)
        {
            base.OnNodeDoubleClick(e);
            // Double-click toggles the check box, so a row can be selected without hitting the box
            // itself.
            Checked = !Checked;
        }
    }
}
