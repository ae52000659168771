/*
 * Configures SP_DataGridView grids for stock screens. Each builder method first assigns the grid's
 * Function, which holds its create, modify and delete flags, then appends data-bound columns in
 * display order with headers passed through Traduction.TradWord. OrderApprovals takes its Function
 * from GetOrdersFunction. Deliveries uses GetDeliveriesFunction, so delete rights for delivery
 * grids are decided there.
 */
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

        // AutoStockOutputs: moved to .DeliveryDetails, its caller FormAutoStockOutputsManager being in (this piece is out).

        // AvailableStockForOutput: moved to .DeliveryDetails, its caller FormStockDimensionSelectionManager being in (this piece is out).

        #region Order approval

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
            // The column is bound to the view's designation property but named with the field
            // constant, so any lookup by column name must use the field constant, not the bound
            // property name.
            col2.Name = ModelDb.FIELD_CMD_DESIGNATION;
            dgv.Columns.Add(col2);
        }

        #endregion

        internal static Function GetDeliveriesFunction(bool readOnly = false, bool canDelete = true)
        {
            // Starts from the read-only preset and sets every flag explicitly. Delete is the only
            // right that can be on, and only when readOnly is false and canDelete is true: (false,
            // true) allows deletion, while (true, true) and (false, false) do not.
            var function = Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = !readOnly && canDelete;
            function.bModification = false;
            return function;
        }

        internal static void Deliveries(SP_DataGridView dgv, bool canDelete = true)
        {
            // readOnly is always false here, so canDelete alone decides whether rows can be
            // deleted.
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

        // GetDeliveryDetailsFunction: moved to .DeliveryDetails, its caller (this piece is out).
    }
}
