/*
 * Sets up two SP_DataGridView grids for inventory screens. One is an input grid with position,
 * transporter and packaging-quantity columns. The other is an output grid with inventory and
 * destination columns. Both methods block adding and resizing rows before they add columns, and
 * block deleting rows afterwards.
 */
using ElnoRa;
using ElnoRa.Data;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Plm.Inventory
{
    static class BuildInventoryColumns
    {
        internal const string pmcProjectWeightName = "pmcProjectWeight";
        internal const string pmcCustomerWeightName = "pmcCustomerWeight";
        internal const string pmcMefWeightName = "pmcMefWeight";
        internal const string pmcAssemblyProdName = "pmcAssemblyProd";
        internal const string pmcPartProdName = "pmcPartProd";
        internal const string pmcPdProdName = "pmcPdProd";
        internal const string pmcSdProdName = "pmcSdProd";

        /// <summary>
        /// Appends three text-box columns whose names come from Jalvavel.Inventory.Input; the order
        /// of the Add calls sets their display order. Only the first two columns pass the two extra
        /// true flags to AddTextBoxColumn.
        /// </summary>
        internal static void Input(SP_DataGridView dgv)
        {
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToResizeRows = false;

            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Jalvavel.Inventory.Input.tbxInventoryPositionName, Jalvavel.Inventory.Input.tbxInventoryPositionTlkt, true, true, true));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Jalvavel.Inventory.Input.tbxTransporterName, Jalvavel.Inventory.Input.tbxInventoryPositionTlkt, true, true, true));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Jalvavel.Inventory.Input.iiPackagingQuantityName, Jalvavel.Inventory.Input.tbxInventoryPositionTlkt, true));
            dgv.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Same pattern as Input, but with two output columns named from Jalvavel.Inventory.Output.
        /// </summary>
        internal static void Inventory(SP_DataGridView dgv)
        {
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToResizeRows = false;
         
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Jalvavel.Inventory.Output.tbxInventoryName, Jalvavel.Inventory.Output.tbxInventoryTlkt, true, true, true));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(Jalvavel.Inventory.Output.tbxOutputDestinationName, Jalvavel.Inventory.Output.tbxInventoryTlkt, true, true, true));
            dgv.AllowUserToDeleteRows = false;
        }
    }
}
