/*
 * Shows a slot configuration as a tree node whose extra cell holds the pallet name, and which
 * names the root given at construction as its parent for searches.
 */
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Plm.Palletizing.Interface;

namespace Jalvavel.Forms.Plm.Palletizing
{
    /// <summary>
    /// Manage List<SlotConfigParams> with unique Id
    /// </summary>
    public class ConfigParamSlotNode : ConfigParamsNode
    {
        public ConfigParamSlotNode(GenericConfigParams configParams, UnitConverter unitMgr, string rootName) : base(configParams, unitMgr)
        {
            this.rootName = rootName;
            // The item type's name selects the node's image key.
            this.ImageKey = configParams.ItemType.ToString();
        }

        public override void UpdateCells()
        {
            base.UpdateCells();

            SlotConfigParams slot;
            string palletName = string.Empty;

            // The pallet name is read only when the state is Unknown; otherwise the cell shows an
            // empty string.
            if (ConfigParams.State == Jalvavel.Solrozo.Base.Model.ItemState.Unknown)
            {
                slot = (SlotConfigParams)this.ConfigParams;
                palletName = slot.PalletName;
            }

            var qtyIn = this.Cells["Pallet ident"];
            // Looking the cell up by name lets repeated calls reuse one cell rather than add
            // another.
            if (qtyIn == null)
            {
                qtyIn = new DevComponents.AdvTree.Cell(palletName);
                this.Cells.Add(qtyIn);
                qtyIn.Name = "Pallet ident";
            }
            qtyIn.Text = palletName;
        }

        public override string GetParentSearchName()
        {
            return rootName;
        }

        // Root name
        private string rootName;
    }
}
