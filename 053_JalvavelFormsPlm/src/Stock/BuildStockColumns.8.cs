using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {

        #region AutoStockOutput

        /// <summary>
        /// Construction des colonnes de la gestion des sorties de stock automatiques
        /// </summary>
        internal static void AutoStockOutputs(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool readOnly = false, Function function = null)
        {
            // An explicit function wins over the one built from readOnly; the same instance is
            // checked again when choosing the format column type, so passing none always yields
            // the link column.
            dgv.Function = function ?? GetAutoStockOutputFunction(readOnly);

            dgv.CanEditGrid = false;

            // Inserted at index 0 and frozen so the check column stays first and visible while
            // scrolling, whatever is added before or after it.
            var col = SP_DataGridViewColumn.AddImageColumn("CHECK_000", SP_ImageColumnType.Check_32, true);
            col.Frozen = true;
            dgv.Columns.Insert(0, col);

            // Code, reference and the check column are frozen together; a frozen column placed
            // after an unfrozen one would not stay fixed, so keep them at the start.
            var col1 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_CMD_DTL_CODE, ModelDb.TABLE_CMD_DTL);
            col1.HeaderText = Traduction.TradWord("Code"); //CMD_DTL_CODE
            col1.DataPropertyName = ModelDb.FIELD_CMD_DTL_CODE;
            col1.Name = ModelDb.FIELD_CMD_DTL_CODE;
            col1.Frozen = true;
            dgv.Columns.Add(col1);

            var col2 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_DOC_NUM_SYS, ModelDb.TABLE_ARI);
            col2.HeaderText = Traduction.TradWord("Référence");
            col2.DataPropertyName = ModelDb.VIEW_ARI_STO_LOT__DOC_NUM_SYS;
            col2.Width = 120;
            col2.Frozen = true;

            dgv.Columns.Add(col2);

            var col10 = SP_DataGridViewColumn.AddTextBoxColumn("STO_LOT_NUM", ModelDb.TABLE_ARI);
            col10.HeaderText = Traduction.TradWord("Lot");
            col10.DataPropertyName = "STO_LOT_NUM";
            col10.Width = 120;
            dgv.Columns.Add(col10);

            var col3 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_CMD_DESIGNATION, ModelDb.VIEW_CSTK_DTL);
            col3.DataPropertyName = ModelDb.VIEW_ARI_STO_LOT__CMD_DESIGNATION;
            dgv.Columns.Add(col3);

            var col4 = SP_DataGridViewColumn.AddTextBoxColumn("ARI_STO_LOT_QTY_IN_SEND", ModelDb.TABLE_CMD_DTL);
            col4.DataPropertyName = "ARI_STO_LOT_QTY_IN_SEND";
            dgv.Columns.Add(col4);

            // Built with an empty table name; the column only carries the WEIGHT_OUTPUT_TTL field
            // from the data source.
            var col9 = SP_DataGridViewColumn.AddTextBoxColumn("WEIGHT_OUTPUT_TTL", "");
            col9.DataPropertyName = "WEIGHT_OUTPUT_TTL";
            dgv.Columns.Add(col9);

            // The equivalence column depends on the stock level mode; in any other mode no column
            // is added here and the grid has one column fewer.
            if (stockLevelManagement == StockLevelManagement.MaterialEquivalence)
            {
                var col5 = SP_DataGridViewColumn.AddTextBoxColumn("ARI_STO_LOT__MTL_COD", ModelDb.VIEW_ARI_STO_LOT);
                col5.DataPropertyName = ModelDb.VIEW_ARI_STO_LOT__MTL_COD;
                dgv.Columns.Add(col5);
            }

            else if (stockLevelManagement == StockLevelManagement.ProfileEquivalence)
            {
                var col5 = SP_DataGridViewColumn.AddTextBoxColumn("ARI_STO_LOT__EQV_PRF_DES", ModelDb.VIEW_ARI_EQV_PRF);
                col5.DataPropertyName = ModelDb.VIEW_ARI_STO_LOT__EQV_PRF_DES;
                dgv.Columns.Add(col5);
            }

            // The remaining quantity shows zero rather than blank (VideSiZero false), so an
            // exhausted lot reads as 0 instead of an empty cell.
            var col6 = SP_DataGridViewColumn.AddTextBoxMesureColumn("ARI_STO_LOT_REM_QTY", ModelDb.TABLE_ARI);
            col6.Name = ModelDb.VIEW_ARI_STO_LOT__ARI_STO_LOT_REM_QTY;
            col6.DataPropertyName = ModelDb.VIEW_ARI_STO_LOT__ARI_STO_LOT_REM_QTY;
            col6.HeaderText = Traduction.TradWord("Qté restante");
            col6.Unite = Param.Unite;
            col6.Type = MeasurementType.Weight;
            col6.AffichageUnite = true;
            col6.ReadOnly = true;
            col6.VideSiZero = false;
            dgv.Columns.Add(col6);

            // Zero weights are left blank (VideSiZero true), unlike the remaining quantity above.
            var col8 = SP_DataGridViewColumn.AddTextBoxMesureColumn("WEIGHT_OUTPUT", "");
            col8.Name = "WEIGHT_OUTPUT";
            col8.DataPropertyName = "WEIGHT_OUTPUT";
            col8.Unite = Param.Unite;
            col8.Type = MeasurementType.Weight;
            col8.HeaderText = Traduction.TradWord("Poids Total");
            col8.AffichageUnite = true;
            col8.ReadOnly = true;
            col8.VideSiZero = true;
            dgv.Columns.Add(col8);

            var col7 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_QTY", "");
            col7.HeaderText = Traduction.TradWord("Qté sortie");
            col7.DataPropertyName = "OUTPUT_QTY";
            col7.Name = "OUTPUT_QTY";
            dgv.Columns.Add(col7);

            var col12 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_LENGTH", ModelDb.TABLE_ARI);
            col12.HeaderText = Traduction.TradWord("Longueur sortie");
            col12.DataPropertyName = "OUTPUT_LENGTH";
            col12.Width = 100;
            dgv.Columns.Add(col12);

            var col13 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_DORREVIK_COD", ModelDb.TABLE_ARI);
            col13.HeaderText = Traduction.TradWord(ModelDb.TABLE_DORREVIK);
            col13.DataPropertyName = "OUTPUT_DORREVIK_COD";
            col13.Width = 100;
            dgv.Columns.Add(col13);

            // A text column replaces the link only when a function was passed and forbids
            // modification; with a null function the link column is always used, even when
            // readOnly is true.
            if (function != null && !function.bModification)
            {
                var formatOutputTextColumn = SP_DataGridViewColumn.AddTextBoxColumn("", "");
                formatOutputTextColumn.HeaderText = string.Empty;
                formatOutputTextColumn.ReadOnly = true;
                formatOutputTextColumn.Width = 100;
                // Both branches give the column the name colFormatButton, so code that looks the
                // column up by name finds it whichever type was created.
                formatOutputTextColumn.Name = "colFormatButton";
                formatOutputTextColumn.DataPropertyName = "colFormatButton";
                dgv.Columns.Add(formatOutputTextColumn);
            }
            else
            {
                DataGridViewLinkColumn formatOutputColumn = new DataGridViewLinkColumn();
                formatOutputColumn.HeaderText = string.Empty;
                formatOutputColumn.Name = "colFormatButton";
                formatOutputColumn.DataPropertyName = "colFormatButton";
                formatOutputColumn.ReadOnly = true;
                formatOutputColumn.Width = 100;
                formatOutputColumn.TrackVisitedState = false;

                dgv.Columns.Add(formatOutputColumn);
            }

            // Created with the OUTPUT_LENGTH key but renamed REMNANT_LENGTH and bound to
            // REMNANT_LENGTH, so it does not clash with the output length column added earlier.
            var col14 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_LENGTH", ModelDb.TABLE_ARI);
            col14.Name = "REMNANT_LENGTH";
            col14.HeaderText = Traduction.TradWord("Longueur chute");
            col14.DataPropertyName = "REMNANT_LENGTH";
            col14.Width = 100;
            dgv.Columns.Add(col14);

            // Same construction key as the remaining quantity column; Name and DataPropertyName
            // are reset to REMNANT_QTY so the two stay distinct.
            var col15 = SP_DataGridViewColumn.AddTextBoxMesureColumn("ARI_STO_LOT_REM_QTY", ModelDb.TABLE_ARI);
            col15.HeaderText = Traduction.TradWord("Qté chute");
            col15.VideSiZero = true;
            col15.Unite = Param.Unite;
            col15.Type = MeasurementType.Weight;
            col15.AffichageUnite = true;
            col15.ReadOnly = true;
            col15.Name = "REMNANT_QTY";
            col15.DataPropertyName = "REMNANT_QTY";
            dgv.Columns.Add(col15);

            var col16 = SP_DataGridViewColumn.AddTextBoxMesureColumn("WEIGHT_OUTPUT", ModelDb.TABLE_ARI);
            col16.HeaderText = Traduction.TradWord("Poids chute");
            col16.VideSiZero = true;
            col16.Unite = Param.Unite;
            col16.Type = MeasurementType.Weight;
            col16.AffichageUnite = true;
            col16.ReadOnly = true;
            col16.Name = "REMNANT_WEIGHT";
            col16.DataPropertyName = "REMNANT_WEIGHT";
            dgv.Columns.Add(col16);

            // The remnant equivalence column follows the same mode rule as the output one, so both
            // appear or neither does.
            if (stockLevelManagement == StockLevelManagement.MaterialEquivalence)
            {
                var col17 = SP_DataGridViewColumn.AddTextBoxColumn("ARI_STO_LOT__MTL_COD", ModelDb.VIEW_ARI_STO_LOT);
                col17.HeaderText = Traduction.TradWord("Matière chute");
                col17.Name = "REMNANT_MTL_COD";
                col17.DataPropertyName = "REMNANT_MTL_COD";
                dgv.Columns.Add(col17);
            }
            else if (stockLevelManagement == StockLevelManagement.ProfileEquivalence)
            {
                var col17 = SP_DataGridViewColumn.AddTextBoxColumn("ARI_STO_LOT__EQV_PRF_DES", ModelDb.VIEW_ARI_EQV_PRF);
                col17.HeaderText = Traduction.TradWord("Profil chute");
                col17.Name = "REMNANT_EQV_PRF_DES";
                col17.DataPropertyName = "REMNANT_EQV_PRF_DES";
                dgv.Columns.Add(col17);
            }

            // Name is set to REMNANT_DORREVIK_COD so it does not collide with the output stock column
            // bound to OUTPUT_DORREVIK_COD.
            var col18 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_DORREVIK_COD, ModelDb.TABLE_DORREVIK);
            col18.HeaderText = Traduction.TradWord(ModelDb.TABLE_DORREVIK);
            col18.DataPropertyName = "REMNANT_DORREVIK_COD";
            col18.Name = "REMNANT_DORREVIK_COD";
            dgv.Columns.Add(col18);
        }

        #endregion

        // AvailableStockForOutput: moved to .9, its caller FormStockDimensionSelectionManager being in (this piece is out).

        #region Order approval

        /// <summary>
        /// Builds the reference and designation columns for order approvals, with rights taken from
        /// GetOrdersFunction(true).
        /// </summary>
        internal static void OrderApprovals(SP_DataGridView dgv)
        {

            dgv.Function = GetOrdersFunction(true);

            var col1 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_DOC_NUM_SYS, ModelDb.TABLE_DOC);
            col1.DataPropertyName = "DOC_NUM_SYS";
            col1.HeaderText = Traduction.TradWord("Référence");
            dgv.Columns.Add(col1);

            var col2 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_CMD_DESIGNATION, ModelDb.VIEW_CSTK_DTL);
            col2.HeaderText = Traduction.TradWord("Désignation");
            col2.DataPropertyName = ModelDb.VIEW_CMD_DORREVIK__DESIGNATION;
            col2.Name = ModelDb.FIELD_CMD_DESIGNATION;
            dgv.Columns.Add(col2);
        }

        #endregion

        /// <summary>
        /// Starts from a read only function; creation and modification are always off, and deletion
        /// is allowed only when not read only and canDelete is true.
        /// </summary>
        internal static Function GetDeliveriesFunction(bool readOnly = false, bool canDelete = true)
        {
            var function = Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = !readOnly && canDelete;
            function.bModification = false;
            return function;
        }

        /// <summary>
        /// readOnly is always false here, so canDelete alone decides whether rows can be deleted.
        /// </summary>
        internal static void Deliveries(SP_DataGridView dgv, bool canDelete = true)
        {
            dgv.Function = GetDeliveriesFunction(false, canDelete);

            var col1 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_DOC_NUM_SYS, ModelDb.TABLE_DOC);
            col1.DataPropertyName = "DOC_NUM_SYS";
            col1.HeaderText = Traduction.TradWord("Référence");
            dgv.Columns.Add(col1);

            var col2 = SP_DataGridViewColumn.AddDateTimeColumn(ModelDb.FIELD_DOC_DTE, ModelDb.TABLE_DOC);
            col2.HeaderText = Traduction.TradWord("Date");
            col2.DataPropertyName = "DOC_DTE";
            dgv.Columns.Add(col2);
        }

        // GetDeliveryDetailsFunction: moved to .9, its caller (this piece is out).
    }
}
