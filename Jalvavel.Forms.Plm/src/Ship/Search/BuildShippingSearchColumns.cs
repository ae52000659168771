/*
 * Static helpers that rebuild the columns of an SP_DataGridView for four shipping search views:
 * package components, shipment components, packages and shipments. Each method clears the grid's
 * columns and adds a few fixed text columns, most named after view-model properties. It then hands
 * the grid to BuildPackageColumns to append the remaining columns, and ends by making the grid
 * non-editable with a column context menu. Because the fixed columns are added before the
 * delegated call, they come first in the column collection.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Graphics;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.PackageType;
using System.Windows.Forms;
using static Jalvavel.Forms.Plm.Conj.UcConjDesigner;

namespace Jalvavel.Forms.Plm.Ship.Search {
    static class BuildShippingSearchColumns {

        #region [ PACKAGE COMPONENTS ]


        public static void PackageComponents(
            SP_DataGridView dgv,
            PackageType_Table packageTypeTable,
            bool addDetQty = false
        ){
            // Clearing first lets the method be called again on the same grid without adding the
            // columns a second time.
            dgv.Columns.Clear();

            DataGridViewTextBoxColumn _Column;

            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(CarriageVM.Id), nameof(CarriageVM.Id), true));

            //
            //..........[ OpenClose ]
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(CarriageCnsVM.DataShpOK), "Data Invio", true));

            //
            //..........[ OpenUser ]
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(CarriageCnsVM.UsrShpOK), "Utente Invio", true));

            //
            //..........[ Codice ]
            _Column = SP_DataGridViewColumn.AddTextBoxColumn(nameof(CarriageVM.CodErp), nameof(CarriageVM.CodErp), true);
            // CodErp stays in the column set while hidden from the user.
            _Column.Visible = false;
            dgv.Columns.Add(_Column);

            //
            //*** Custom properties columns
            BuildPackageColumns.Packages(dgv, packageTypeTable, false, true);


            // These three settings are applied only after all columns exist, and every method in
            // this class ends the same way.
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.ShowColumnContextMenu = true;
        }

        #endregion



        #region [ SHIPMENT COMPONENTS ]


        public static void ShipmentComponents(
            SP_DataGridView dgv,
            bool addDetQty = false
        )
        {
            dgv.Columns.Clear();

            DataGridViewTextBoxColumn _Column;

            //
            //..........[ ID ]
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(ShipmentVM.Id), nameof(ShipmentVM.Id), true));


            //
            //..........[ Codice ERP ]
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(ShipmentVM.CodErp), nameof(ShipmentVM.CodErp), true));

            //
            //..........[ Risorse ]
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(ShipmentVM.DAT), "DAT", true));

            //
            //..........[ DLG_UID ]
            _Column = SP_DataGridViewColumn.AddTextBoxColumn(nameof(ShipmentVM.DlgUid), nameof(ShipmentVM.DlgUid), true);
            // DlgUid is added as a hidden column, like CodErp in PackageComponents.
            _Column.Visible = false;
            dgv.Columns.Add(_Column);


            // Only addDetQty varies with the caller; every other flag is fixed, and Shipments
            // makes the same call.
            BuildPackageColumns.Shipments(dgv, true, false, false, addDetQty, false, true, true);

            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.ShowColumnContextMenu = true;
        }

        #endregion

        #region [ PACKAGES ]

        public static void Packages(
            SP_DataGridView dgv,
            PackageType_Table packageTypeTable,
            bool addShpCol = true
        )
        {
            dgv.Columns.Clear();

            // This column is named by the literal "PackageId" rather than by nameof, with the
            // header "Codice ERP".
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PackageId", "Codice ERP", true));
            // With addShpCol false, the delegated package columns follow directly after the first
            // column.
            if (addShpCol)
                dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(PackageVM.CodErpShp), "Shipment", true));

            BuildPackageColumns.Packages(dgv, packageTypeTable, true, false);
            
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.ShowColumnContextMenu = true;
        }

        #endregion

        #region [ SHIPMENTS ]

        public static void Shipments(
            SP_DataGridView dgv,
            bool addDetQty = false
        )
        {
            dgv.Columns.Clear();

            //
            //..........[ Codice ERP ]
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(ShipmentVM.CodErp), "Codice ERP", true));

            //
            //..........[ Customer ]
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(CustomerVM.PrsSupReg), "Cliente", true));

            // This call matches the one in ShipmentComponents, so the two grids differ only in
            // their leading columns.
            BuildPackageColumns.Shipments(dgv, true, false, false, addDetQty, false, true, true);

            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            dgv.ShowColumnContextMenu = true;
        }

        #endregion


    }
}
