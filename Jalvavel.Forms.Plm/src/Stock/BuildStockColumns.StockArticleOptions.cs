/*
 * Builds the column sets of stock data grids and supplies a grid function setting. Each builder
 * first assigns the grid's Function, then appends text-box columns bound to DtbStocks field names,
 * so the displayed column order follows the order of the Add calls. The stock level management
 * mode decides which identifying column, if any, comes first: a barcode for palletized bookings, a
 * loading-unit serial number for loading units, or none otherwise.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        // Options and Bookings moved unchanged to BuildStockColumns.DeliveryDetails.cs.

        internal static void StockArticleOptions(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            // The function is set before any column is added. Columns are appended to whatever the
            // grid already holds, so calling this twice on one grid adds every column twice.
            dgv.Function = GetStockArticleOptionsFunction();
            // The two mode checks compare against different values, so at most one leading column
            // is added; any other mode starts directly with the item column.
            if (stockLevelManagement == StockLevelManagement.PalletizedBookings)
            {
                var colBarcode = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Barcode_LSF, LibSpLng.Barcode_LSF);
                colBarcode.DataPropertyName = DtbStocks.COL_BARCODE;
                dgv.Columns.Add(colBarcode);
            }
            if (stockLevelManagement == StockLevelManagement.LoadingUnits)
            {
                var colSerialNumber = SP_DataGridViewColumn.AddTextBoxColumn("Cv", LibSpLng.LoadingUnit_LSF);
                colSerialNumber.DataPropertyName = DtbStocks.COL_SERIAL_NUMBER;
                dgv.Columns.Add(colSerialNumber);
            }
            var colItem = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Item, LibSpLng.Item);
            // Assigning HeaderText after creation replaces the header with the translated item
            // word. This grid shows the item by article name, while the bookings grid binds its
            // item column to COL_NUM.
            colItem.HeaderText = Traduction.TradWord(LibSpLng.Item);
            colItem.DataPropertyName = DtbStocks.COL_ARTICLE_NAME;
            dgv.Columns.Add(colItem);
            var localColWeight = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Weight, LibSpLng.WeightInKg);
            // The header is translated from the Weight word even though WeightInKg was passed at
            // creation; the values come from the COL_POIDS field.
            localColWeight.HeaderText = Traduction.TradWord(LibSpLng.Weight);
            localColWeight.DataPropertyName = DtbStocks.COL_POIDS;
            dgv.Columns.Add(localColWeight);
            var colLocationName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.LocationName_LSF, LibSpLng.LocationName_LSF);
            colLocationName.DataPropertyName = DtbStocks.COL_LOCATION_NAME;
            // Naming the column after its DtbStocks field lets it be looked up by that name; the
            // item and weight columns here get no such name.
            colLocationName.Name = DtbStocks.COL_LOCATION_NAME;
            dgv.Columns.Add(colLocationName);
            var colArticleState = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Remark1, LibSpLng.Remark1);
            colArticleState.DataPropertyName = DtbStocks.COL_ARTICLE_STATE;
            colArticleState.Name = DtbStocks.COL_ARTICLE_STATE;
            dgv.Columns.Add(colArticleState);
        }

        internal static void StockArticleBookings(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            // Uses the same leading-column rule as the options grid, followed by lot, quantity,
            // item, location, sector, weight and state columns.
            dgv.Function = GetStockArticleBookingsFunction();
            if (stockLevelManagement == StockLevelManagement.PalletizedBookings)
            {
                var colBarcode = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Barcode_LSF, LibSpLng.Barcode_LSF);
                colBarcode.DataPropertyName = DtbStocks.COL_BARCODE;
                dgv.Columns.Add(colBarcode);
            }
            if (stockLevelManagement == StockLevelManagement.LoadingUnits)
            {
                var colSerialNumber = SP_DataGridViewColumn.AddTextBoxColumn("Cv", LibSpLng.LoadingUnit_LSF);
                colSerialNumber.DataPropertyName = DtbStocks.COL_SERIAL_NUMBER;
                dgv.Columns.Add(colSerialNumber);
            }
            var colLot_Number = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Lot, LibSpLng.Lot);
            colLot_Number.DataPropertyName = DtbStocks.COL_LOT_NUMBER;
            dgv.Columns.Add(colLot_Number);
            var colQty = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Qty, LibSpLng.QUANTITY);
            colQty.HeaderText = Traduction.TradWord(LibSpLng.Qty);
            colQty.DataPropertyName = DtbStocks.COL_QTY;
            colQty.Name = DtbStocks.COL_QTY;
            dgv.Columns.Add(colQty);
            var colItem = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Item, LibSpLng.Item);
            colItem.HeaderText = Traduction.TradWord(LibSpLng.Item);
            // Bound to COL_NUM, so this grid shows the article number field rather than the
            // article name.
            colItem.DataPropertyName = DtbStocks.COL_NUM;
            dgv.Columns.Add(colItem);
            var colLocationName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.LocationName_LSF, LibSpLng.LocationName_LSF);
            // The location header is translated by its word (another version named a translation type here).
            colLocationName.HeaderText = Traduction.TradWord(LibSpLng.LocationName_LSF);
            colLocationName.DataPropertyName = DtbStocks.COL_LOCATION_NAME;
            dgv.Columns.Add(colLocationName);
            var colSectorName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Sector_LSF, LibSpLng.Sector_LSF);
            colSectorName.DataPropertyName = DtbStocks.COL_SECTOR_NAME;
            colSectorName.Name = DtbStocks.COL_SECTOR_NAME;
            dgv.Columns.Add(colSectorName);
            var colWeight = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Weight, LibSpLng.WeightInKg);
            colWeight.DataPropertyName = DtbStocks.COL_POIDS;
            colWeight.Name = DtbStocks.COL_POIDS;
            dgv.Columns.Add(colWeight);
            var colArticleState = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Remark1, LibSpLng.Remark1);
            colArticleState.DataPropertyName = DtbStocks.COL_ARTICLE_STATE;
            // The state header comes from the LibNormeLin word rather than the Remark1 word passed
            // at creation.
            colArticleState.HeaderText = Traduction.TradWord(LibNormeLin.State);
            colArticleState.Name = DtbStocks.COL_ARTICLE_STATE;
            dgv.Columns.Add(colArticleState);
        }

        internal static Function GetStockLevelsBookingsFunction()
        {
            // Starts from a read-only function, then keeps creation and deletion off and turns
            // modification on, so the grid allows editing existing rows but not adding or removing
            // them.
            var function = Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = true;
            return function;
        }
    }
}
