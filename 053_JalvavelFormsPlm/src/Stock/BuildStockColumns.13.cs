using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Builds the stock options grid. Columns are appended in display order, so the order of
        /// the Add calls is the on-screen column order. Optional columns are inserted in place:
        /// with PalletizedBookings the barcode comes first, with LoadingUnits the serial number
        /// comes first, and with neither the sector column opens the grid.
        /// </summary>
        internal static void Options(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isProductManagementEnabled)
        {
            // The grid function is set before any column is added, so the options grid shares the
            // bookings function returned by GetBookingsFunction rather than having its own.
            dgv.Function = GetBookingsFunction();
            // The status image column is only built when the root parameters report IsOnDev; on
            // other setups the grid has no status column at all.
            if (Variables.RootParameters.IsOnDev)
            {
                var colStatus = SP_DataGridViewColumn.AddImageColumn("Statut", SP_ImageColumnType.BookingStatus, true);
                colStatus.ToolTipText = Traduction.TradWord("Statut");
                colStatus.DataPropertyName = DtbStocks.COL_STATUS;
                dgv.Columns.Add(colStatus);
            }
            // Barcode and loading-unit columns are mutually exclusive because each depends on a
            // different value of the same enum, so at most one of them is added.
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
            var colSectorName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Sector_LSF, LibSpLng.Sector_LSF);
            colSectorName.DataPropertyName = DtbStocks.COL_SECTOR_NAME;
            dgv.Columns.Add(colSectorName);
            var colLocationName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.LocationName_LSF, LibSpLng.LocationName_LSF);
            colLocationName.DataPropertyName = DtbStocks.COL_LOCATION_NAME;
            dgv.Columns.Add(colLocationName);
            var colItem = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Item, LibSpLng.Item);
            colItem.DataPropertyName = DtbStocks.COL_ARTICLE_NAME;
            dgv.Columns.Add(colItem);
            // The target column exists only when product management is enabled, placed between the
            // item and state columns here.
            if (isProductManagementEnabled)
            {
                var colTarget = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Target_LSF, LibSpLng.Target_LSF);
                colTarget.DataPropertyName = DtbStocks.COL_TARGET_NAME;
                dgv.Columns.Add(colTarget);
            }
            // The header passed to the factory is replaced by the translated state label on the
            // next line, so the displayed header comes from LibNormeLin.State.
            var nColEtat = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Remark1, LibSpFormsDataMsg.mn5_lieux_magasin_total);
            nColEtat.HeaderText = Traduction.TradWord(LibNormeLin.State);
            nColEtat.DataPropertyName = DtbStocks.COL_ARTICLE_STATE;
            dgv.Columns.Add(nColEtat);
            var colSupplier = SP_DataGridViewColumn.AddTextBoxColumn("CM_Fournisseur", LibSpFormsDataMsg.mn5_lieux_magasin_total);
            colSupplier.HeaderText = Traduction.TradWord(LibSpLng.Vendor_LSF, Traduction.eTypeTrad.M_S);
            colSupplier.DataPropertyName = DtbStocks.COL_SUPPLIER_NAME;
            dgv.Columns.Add(colSupplier);
            // Surface and weight are measure columns that keep zero visible (VideSiZero false),
            // show the unit from Param.Unite, and are read-only. Both are typed as
            // MeasurementType.Poids.
            var localColSurface = SP_DataGridViewColumn.AddTextBoxMesureColumn(LibSpLng.SurfaceInSquareMeters, LibSpFormsDataMsg.mn5_lieux_magasin_total);
            localColSurface.HeaderText = Traduction.TradWord(LibSpLng.Surface);
            localColSurface.VideSiZero = false;
            localColSurface.Unite = Param.Unite;
            localColSurface.Type = MeasurementType.Poids;
            localColSurface.AffichageUnite = true;
            localColSurface.ReadOnly = true;
            // Name is set to the data column name so code elsewhere can look these columns up by
            // that key; renaming either constant breaks such lookups.
            localColSurface.Name = DtbStocks.COL_SURFACE;
            localColSurface.DataPropertyName = DtbStocks.COL_SURFACE;
            dgv.Columns.Add(localColSurface);
            var colWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(LibSpLng.WeightInKg, LibSpFormsDataMsg.mn5_lieux_magasin_total);
            colWeight.HeaderText = Traduction.TradWord(LibSpLng.Weight);
            colWeight.VideSiZero = false;
            colWeight.Unite = Param.Unite;
            colWeight.Type = MeasurementType.Poids;
            colWeight.AffichageUnite = true;
            colWeight.ReadOnly = true;
            colWeight.Name = DtbStocks.COL_POIDS;
            colWeight.DataPropertyName = DtbStocks.COL_POIDS;
            dgv.Columns.Add(colWeight);
            var colPlanning = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Planning, LibSpLng.Planning);
            colPlanning.DataPropertyName = DtbStocks.COL_PLANNING;
            dgv.Columns.Add(colPlanning);
            var colLotNumber = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Reference, LibSpLng.Reference);
            colLotNumber.DataPropertyName = DtbStocks.COL_LOT_NUMBER;
            dgv.Columns.Add(colLotNumber);
        }

        /// <summary>
        /// Builds the bookings grid with the same optional status, barcode and loading-unit columns
        /// as Options, but places planning right after the item and before the optional target
        /// column.
        /// </summary>
        internal static void Bookings(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isProductManagementEnabled)
        {
            dgv.Function = GetBookingsFunction();
            if (Variables.RootParameters.IsOnDev)
            {
                // Unlike Options, the status header and tooltip come from LibSpFormPlm.statut
                // instead of a literal string.
                var colStatus = SP_DataGridViewColumn.AddImageColumn(LibSpFormPlm.statut, SP_ImageColumnType.BookingStatus, true);
                colStatus.ToolTipText = Traduction.TradWord(LibSpFormPlm.statut);
                colStatus.DataPropertyName = DtbStocks.COL_STATUS;
                dgv.Columns.Add(colStatus);
            }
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
            var colSectorName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Sector_LSF, LibSpLng.Sector_LSF);
            colSectorName.DataPropertyName = DtbStocks.COL_SECTOR_NAME;
            dgv.Columns.Add(colSectorName);
            var colLocationName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.LocationName_LSF, LibSpLng.LocationName_LSF);
            colLocationName.DataPropertyName = DtbStocks.COL_LOCATION_NAME;
            dgv.Columns.Add(colLocationName);
            var colItem = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Item, LibSpLng.Item);
            colItem.DataPropertyName = DtbStocks.COL_ARTICLE_NAME;
            dgv.Columns.Add(colItem);
            var colPlanning = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Planning, LibSpLng.Planning);
            colPlanning.DataPropertyName = DtbStocks.COL_PLANNING;
            dgv.Columns.Add(colPlanning);
            if (isProductManagementEnabled)
            {
                var colTarget = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Target_LSF, LibSpLng.Target_LSF);
                colTarget.DataPropertyName = DtbStocks.COL_TARGET_NAME;
                dgv.Columns.Add(colTarget);
            }

            var colEtat = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Remark1, LibSpFormsDataMsg.ctac_out_of_range);
            colEtat.HeaderText = Traduction.TradWord(LibNormeLin.State);
            colEtat.DataPropertyName = DtbStocks.COL_ARTICLE_STATE;
            dgv.Columns.Add(colEtat);
            // Quantity is bound to the quantity-with-unit column, not to the plain quantity used
            // by StockArticleBookings.
            var colQtyUnit = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.QUANTITY, LibSpFormsDataMsg.ctac_out_of_range);
            colQtyUnit.HeaderText = Traduction.TradWord(LibSpLng.Qty);
            colQtyUnit.DataPropertyName = DtbStocks.COL_QTYUNIT;
            dgv.Columns.Add(colQtyUnit);
            var colSurface = SP_DataGridViewColumn.AddTextBoxMesureColumn(LibSpLng.SurfaceInSquareMeters, LibSpFormsDataMsg.ctac_out_of_range);
            colSurface.HeaderText = Traduction.TradWord(LibSpLng.Surface);
            colSurface.VideSiZero = false;
            colSurface.Unite = Param.Unite;
            colSurface.Type = MeasurementType.Poids;
            colSurface.AffichageUnite = true;
            colSurface.ReadOnly = true;
            colSurface.Name = DtbStocks.COL_SURFACE;
            colSurface.DataPropertyName = DtbStocks.COL_SURFACE;
            dgv.Columns.Add(colSurface);
            var colWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(LibSpLng.WeightInKg, LibSpFormsDataMsg.ctac_out_of_range);
            colWeight.HeaderText = Traduction.TradWord(LibSpLng.Weight);
            colWeight.VideSiZero = false;
            colWeight.Unite = Param.Unite;
            colWeight.Type = MeasurementType.Poids;
            colWeight.AffichageUnite = true;
            colWeight.ReadOnly = true;
            colWeight.Name = DtbStocks.COL_POIDS;
            colWeight.DataPropertyName = DtbStocks.COL_POIDS;
            dgv.Columns.Add(colWeight);
            // This column is given a Name equal to its data column so it can be found by name, and
            // its header is replaced by the translated id label.
            var colIdsStock = SP_DataGridViewColumn.AddTextBoxColumn(LibSpFormFunction.IDPostExternalUnitWrite, LibSpMsg.favorites_delete_confirm);
            colIdsStock.HeaderText = Traduction.TradWord(LibSpLng.Id, Traduction.eTypeTrad.M_S);
            colIdsStock.DataPropertyName = DtbStocks.COL_IDS_DORREVIK;
            colIdsStock.Name = DtbStocks.COL_IDS_DORREVIK;
            dgv.Columns.Add(colIdsStock);
            // Despite the variable name, this column is bound to the lot number, like the
            // reference column in Options.
            var colQty = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Reference, LibSpLng.Reference);
            colQty.DataPropertyName = DtbStocks.COL_LOT_NUMBER;
            dgv.Columns.Add(colQty);
            var colCateCode = SP_DataGridViewColumn.AddTextBoxColumn("CM_CateCode", "CM_CateCode");
            colCateCode.DataPropertyName = DtbStocks.COL_CODECATE;
            dgv.Columns.Add(colCateCode);
            // The total price header is translated from the same key used to create the column.
            var colTotalPrice = SP_DataGridViewColumn.AddTextBoxColumn("CM_TotalHT", "CM_TotalHT");
            colTotalPrice.HeaderText = Traduction.TradWord("CM_TotalHT");
            colTotalPrice.DataPropertyName = DtbStocks.COL_DORREVIK_TOTAL_HT;
            dgv.Columns.Add(colTotalPrice);
        }

        /// <summary>
        /// Builds the per-article options grid with its own function. No status, target or
        /// product-management columns appear here; only the stock level mode changes the column
        /// set.
        /// </summary>
        internal static void StockArticleOptions(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            dgv.Function = GetStockArticleOptionsFunction();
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
            colItem.HeaderText = Traduction.TradWord(LibSpLng.Item, Traduction.eTypeTrad.M_S);
            colItem.DataPropertyName = DtbStocks.COL_ARTICLE_NAME;
            dgv.Columns.Add(colItem);
            // Weight here is a plain text column, so it shows no unit and no zero handling, unlike
            // the measure columns in Options and Bookings.
            var localColWeight = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Weight, LibSpLng.WeightInKg);
            localColWeight.HeaderText = Traduction.TradWord(LibSpLng.Weight);
            localColWeight.DataPropertyName = DtbStocks.COL_POIDS;
            dgv.Columns.Add(localColWeight);
            var colLocationName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.LocationName_LSF, LibSpLng.LocationName_LSF);
            colLocationName.DataPropertyName = DtbStocks.COL_LOCATION_NAME;
            // Location and state columns are named after their data columns so they can be looked
            // up by name.
            colLocationName.Name = DtbStocks.COL_LOCATION_NAME;
            dgv.Columns.Add(colLocationName);
            var colArticleState = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Remark1, LibSpLng.Remark1);
            colArticleState.DataPropertyName = DtbStocks.COL_ARTICLE_STATE;
            colArticleState.Name = DtbStocks.COL_ARTICLE_STATE;
            dgv.Columns.Add(colArticleState);
        }

        /// <summary>
        /// Builds the per-article bookings grid. The lot number comes right after the optional
        /// barcode or serial column, ahead of the quantity.
        /// </summary>
        internal static void StockArticleBookings(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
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
            // Quantity is bound to the plain quantity column and named after it so it can be read
            // by name.
            colQty.DataPropertyName = DtbStocks.COL_QTY;
            colQty.Name = DtbStocks.COL_QTY;
            dgv.Columns.Add(colQty);
            var colItem = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Item, LibSpLng.Item);
            colItem.HeaderText = Traduction.TradWord(LibSpLng.Item, Traduction.eTypeTrad.M_S);
            // The item column is bound to the number field, not to the article name used in the
            // other grids.
            colItem.DataPropertyName = DtbStocks.COL_NUM;
            dgv.Columns.Add(colItem);
            var colLocationName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.LocationName_LSF, LibSpLng.LocationName_LSF);
            // The location header uses the M_UC translation type, unlike the other grids.
            colLocationName.HeaderText = Traduction.TradWord(LibSpLng.LocationName_LSF, Traduction.eTypeTrad.M_UC);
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
            colArticleState.HeaderText = Traduction.TradWord(LibNormeLin.State);
            colArticleState.Name = DtbStocks.COL_ARTICLE_STATE;
            dgv.Columns.Add(colArticleState);
        }

        /// <summary>
        /// Returns a read-only function that still allows modification while blocking creation and
        /// deletion. The flags are set after ReadOnlyFunction so they override whatever it set.
        /// </summary>
        internal static Function GetStockLevelsBookingsFunction()
        {
            var function = Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = true;
            return function;
        }
    }
}
