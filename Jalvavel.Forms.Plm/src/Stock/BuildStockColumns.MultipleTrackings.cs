/*
 * Configures SP_DataGridView grids for several stock screens and builds the permission Function
 * objects those grids use. Each builder method first assigns dgv.Function, then sets the toolbar
 * and edit flags, and then appends columns bound by DataPropertyName to row properties. The order
 * of the Columns.Add calls is the on-screen column order. Optional columns depend on the boolean
 * parameters, so later column indexes shift by one when such a flag is on. Every Function factory
 * starts from Function.ReadOnlyFunction() and switches on only the creation, delete or
 * modification flags it needs.
 */
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Sets up the multiple-trackings grid: permissions come from GetMultipleTrackingsFunction,
        /// the new and delete bar buttons are enabled, and four text columns follow in the order
        /// Code, Libelle, QtArt, Lot.
        /// </summary>
        internal static void MultipleTrackings(SP_DataGridView dgv)
        {
            // The Function is assigned before any flag or column, matching the order used by every
            // builder here.
            dgv.Function = GetMultipleTrackingsFunction();

            dgv.EnableButtonNewInBar = true;

            dgv.EnableButtonSupprInBar = true;

            dgv.EditGrid = true;

            // EditGrid and CanEditGrid are given the same pair of values as in PrintTrackings.
            dgv.CanEditGrid = false;

            var colReference = SP_DataGridViewColumn.AddTextBoxColumn("cbReference", "Code");
            // HeaderText is assigned after the factory call, so the translated word is what the
            // column shows, whatever the factory's second argument was.
            colReference.HeaderText = Traduction.TradWord("Code");
            colReference.DataPropertyName = "Code";

            dgv.Columns.Add(colReference);

            var colLabel = SP_DataGridViewColumn.AddTextBoxColumn("cbLabel", "Code");
            colLabel.HeaderText = Traduction.TradWord("Libellé");
            colLabel.DataPropertyName = "Libelle";

            dgv.Columns.Add(colLabel);

            var colQuantity = SP_DataGridViewColumn.AddTextBoxColumn("cbQTE", "Code");
            colQuantity.HeaderText = Traduction.TradWord("Quantité");
            colQuantity.DataPropertyName = "QtArt";

            dgv.Columns.Add(colQuantity);

            var colBatch = SP_DataGridViewColumn.AddTextBoxColumn("cbLot", "Code");
            colBatch.HeaderText = Traduction.TradWord("Lot");
            colBatch.DataPropertyName = "Lot";

            dgv.Columns.Add(colBatch);
        }

        /// <summary>
        /// Builds the print-trackings grid: a selection checkbox column first, then descriptive,
        /// order, quantity and observation columns. displayUnit defaults to Unite.Undefined and is
        /// passed through GetDisplayUnit before the two measurement columns use it.
        /// </summary>
        internal static void PrintTrackings(SP_DataGridView dgv, ImageList ilCheckBoxImages, bool isProductManagementEnabled,
            Unite displayUnit = Unite.Undefined)
        {
            dgv.Function = GetModificationOnlyFunction();

            dgv.EnableButtonNewInBar = false;

            dgv.EditGrid = true;

            dgv.CanEditGrid = false;

            // Must run before the quantity columns below read displayUnit, or they would receive
            // the unresolved default.
            displayUnit = GetDisplayUnit(displayUnit);

            // The checkbox binds to the row's Selected property, with true and false mapped to the
            // "ok.jpg" and "empty.jpg" images from ilCheckBoxImages. ThreeState false limits it to
            // those two values.
            var colCheckBoxXColumn = new DataGridViewCheckBoxXColumn();
            colCheckBoxXColumn.ThreeState = false;
            colCheckBoxXColumn.ToolTipText = Traduction.TradWord("Sélection");
            colCheckBoxXColumn.Width = 24;
            colCheckBoxXColumn.DataPropertyName = "Selected";
            colCheckBoxXColumn.CheckValueChecked = true;
            colCheckBoxXColumn.CheckBoxImageChecked = ilCheckBoxImages.Images["ok.jpg"];
            colCheckBoxXColumn.CheckValueUnchecked = false;
            colCheckBoxXColumn.CheckBoxImageUnChecked = ilCheckBoxImages.Images["empty.jpg"];
            colCheckBoxXColumn.Checked = false;
            colCheckBoxXColumn.CheckState = CheckState.Unchecked;
            // A frozen DataGridView column stays in place during horizontal scrolling; as the
            // first column added, it remains the leftmost.
            colCheckBoxXColumn.Frozen = true;
            colCheckBoxXColumn.HeaderText = string.Empty;
            colCheckBoxXColumn.Name = "cbCheck";
            colCheckBoxXColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The column is explicitly not read-only, unlike the two measurement columns set
            // read-only further down.
            colCheckBoxXColumn.ReadOnly = false;

            dgv.Columns.Add(colCheckBoxXColumn);

            var colReference = SP_DataGridViewColumn.AddTextBoxColumn("cbReference", "Code");
            colReference.Name = "cbReference";
            colReference.HeaderText = Traduction.TradWord("Code");
            colReference.DataPropertyName = "Code";
            colReference.SortMode = DataGridViewColumnSortMode.Automatic;

            dgv.Columns.Add(colReference);

            var colLabel = SP_DataGridViewColumn.AddTextBoxColumn("cbLabel", "Libellé");
            colLabel.DataPropertyName = "Libelle";

            dgv.Columns.Add(colLabel);

            var colBatch = SP_DataGridViewColumn.AddTextBoxColumn("cbLot", "Lot");
            colBatch.DataPropertyName = "Lot";

            dgv.Columns.Add(colBatch);

            var colDate = SP_DataGridViewColumn.AddTextBoxColumn("cbDate", "Date");
            colDate.DataPropertyName = "Date";

            dgv.Columns.Add(colDate);

            // inside is 1 exactly when isProductManagementEnabled is true, so the sensor column
            // bound to SER1 appears only then. Example: with the flag off, the Cde.S column is at
            // index 5; with it on, it moves to index 6. Code that looks columns up by name is
            // unaffected, but code that uses indexes is.
            int inside;
            if (isProductManagementEnabled) inside = 1; else inside = 0;
            if (inside==1) { 
            var colSenser = SP_DataGridViewColumn.AddTextBoxColumn("cbSER", "Capteur");
            colSenser.DataPropertyName = "SER1";

            dgv.Columns.Add(colSenser);
            }
            var colPageOut = SP_DataGridViewColumn.AddTextBoxColumn("cbPageOut", "Code");
            colPageOut.HeaderText = Traduction.TradWord("Cde.S");
            colPageOut.DataPropertyName = "CFP";

            dgv.Columns.Add(colPageOut);

            // Integer input column bound to QIlot. DataPropertyMaxQuantityName names CFP, the same
            // property shown in the Cde.S column, and MinValue is 1. Name is reassigned to "cbll",
            // so this column is found under that name and not under the initial name it shared
            // with the Cde.S column.
            var colIlot = SP_DataGridViewColumn.AddIntegerInputColumn("cbPageOut", "Code", false);
            colIlot.Name = "cbll";
            colIlot.HeaderText = Traduction.TradWord("Ilot");
            colIlot.DataPropertyName = "QIlot";
            colIlot.DataPropertyMaxQuantityName = "CFP";
            colIlot.MinValue = 1;
            dgv.Columns.Add(colIlot);

            // The two measurement columns are read-only Stock measures that show their unit in
            // displayUnit. VideSiZero is false here, while Inventories sets it true on its
            // quantities.
            var colQuantiteRatioDepart = SP_DataGridViewColumn.AddTextBoxMesureColumn("cbQPKD", "Code");
            colQuantiteRatioDepart.Name = "cbQPKD";
            colQuantiteRatioDepart.ReadOnly = true;
            colQuantiteRatioDepart.HeaderText = Traduction.TradWord("Q.R / départ)");
            colQuantiteRatioDepart.Type = MeasurementType.Stock;
            colQuantiteRatioDepart.AffichageUnite = true;
            colQuantiteRatioDepart.VideSiZero = false;
            colQuantiteRatioDepart.Unite = displayUnit;
            colQuantiteRatioDepart.DataPropertyName = "QPKD";

            dgv.Columns.Add(colQuantiteRatioDepart);

            var colQuantite = SP_DataGridViewColumn.AddTextBoxMesureColumn("cbQuantite", "Code");
            colQuantite.Name = "cbQTR";
            colQuantite.ReadOnly = true;
            colQuantite.HeaderText = Traduction.TradWord("Q.R (unité inter)");
            colQuantite.Type = MeasurementType.Stock;
            colQuantite.AffichageUnite = true;
            colQuantite.VideSiZero = false;
            colQuantite.Unite = displayUnit;
            colQuantite.DataPropertyName = "QPK";

            dgv.Columns.Add(colQuantite);

            // Bound to CFA; its column Name is "CDA", not the "cbCDA" passed to the factory.
            var colArrivalLabel = SP_DataGridViewColumn.AddTextBoxColumn("cbCDA", "N°Cde.A");
            colArrivalLabel.Name = "CDA";
            colArrivalLabel.DataPropertyName = "CFA";

            dgv.Columns.Add(colArrivalLabel);

            var colObservation = SP_DataGridViewColumn.AddTextBoxColumn("cbObs", "Obs.");
            colObservation.HeaderText = Traduction.TradWord("Observations");
            colObservation.DataPropertyName = "Obs";
            colObservation.Name = "cbObs";

            dgv.Columns.Add(colObservation);
        }

        /// <summary>
        /// With readOnly false, the default, modification, delete and creation are all switched on.
        /// With readOnly true, the read-only base is returned unchanged. Example: Inventories(dgv,
        /// true, false) passes false here, so all three flags are set.
        /// </summary>
        internal static Function GetInventoriesFunction(bool readOnly = false)
        {
            var function = Function.ReadOnlyFunction();

            if(!readOnly)
            {
                function.bModification = true;

                function.bDelete = true;

                function.bCreation = true;
            }

            return function;
        }

        /// <summary>
        /// Builds the inventories grid. Permissions follow readOnly, and the two flags control the
        /// sensor column and the trailing price and value columns.
        /// </summary>
        internal static void Inventories(SP_DataGridView dgv, bool isValuationEnabled,
            bool isProductManagementEnabled, bool readOnly = false)
        {
            dgv.Function = GetInventoriesFunction(readOnly);

            dgv.CanEditGrid = false;

            // Inserted at index 0 and not appended, so the frozen image column is first even if
            // the grid already holds columns.
            var colImage = SP_DataGridViewColumn.AddImageColumn("cbImgL", SP_ImageColumnType.Stock, true);
            colImage.Frozen = true;
            dgv.Columns.Insert(0, colImage);

            var colReference = SP_DataGridViewColumn.AddTextBoxColumn("cbReference", "Réf.");
            colReference.DataPropertyName = "Code";

            dgv.Columns.Add(colReference);

            var colLabel = SP_DataGridViewColumn.AddTextBoxColumn("cbLabel", "Libellé");
            colLabel.DataPropertyName = "Libelle";

            dgv.Columns.Add(colLabel);

            var colBatch = SP_DataGridViewColumn.AddTextBoxColumn("cbLot", "Lot");
            colBatch.DataPropertyName = "Lot";

            dgv.Columns.Add(colBatch);

            var colStatus = SP_DataGridViewColumn.AddTextBoxColumn("cbEtat", "Etat");

            colStatus.DataPropertyName = "Statut";

            dgv.Columns.Add(colStatus);

            var colArrivalNo = SP_DataGridViewColumn.AddTextBoxColumn("cbCDA", "N°Cde.A");

            colArrivalNo.DataPropertyName = "CDA";

            dgv.Columns.Add(colArrivalNo);

            // Optional sensor column, placed right after the arrival-order column; every later
            // column shifts one position to the right when it is present.
            if (isProductManagementEnabled)
            {
                var colSensor = SP_DataGridViewColumn.AddTextBoxColumn("cbSER", "Capteur");

                colSensor.DataPropertyName = "SER1";

                dgv.Columns.Add(colSensor);
            }

            var colLocation = SP_DataGridViewColumn.AddTextBoxColumn("cbLocation", "Qté");

            colLocation.HeaderText = Traduction.TradWord("Emplacement");

            colLocation.DataPropertyName = "Emplacement";

            dgv.Columns.Add(colLocation);

            // The quantity and reservation columns use Param.Unite, whereas PrintTrackings uses
            // the resolved displayUnit. Both are read-only, with VideSiZero true.
            var colQuantity = SP_DataGridViewColumn.AddTextBoxMesureColumn("cbQty", "Qté");

            colQuantity.HeaderText = Traduction.TradWord("Qté");

            colQuantity.VideSiZero = true;

            colQuantity.Unite = Param.Unite;

            colQuantity.Type = MeasurementType.Stock;

            colQuantity.AffichageUnite = true;

            colQuantity.ReadOnly = true;

            colQuantity.Name = "cbQty";

            colQuantity.DataPropertyName = "QtAna";

            dgv.Columns.Add(colQuantity);

            var colReservation = SP_DataGridViewColumn.AddTextBoxMesureColumn("cbResQty", "Qté");

            colReservation.HeaderText = Traduction.TradWord("Résa.");

            colReservation.VideSiZero = true;

            colReservation.Unite = Param.Unite;

            colReservation.Type = MeasurementType.Stock;

            colReservation.AffichageUnite = true;

            colReservation.ReadOnly = true;

            colReservation.Name = "cbResQty";

            colReservation.DataPropertyName = "QtRes";

            dgv.Columns.Add(colReservation);

            // Available quantity is a plain text column bound to QDispo, not a measurement column,
            // so no unit handling is applied to it.
            var colAvailableQuantity = SP_DataGridViewColumn.AddTextBoxColumn("cbDispo", "Dispo.");

            colAvailableQuantity.HeaderText = Traduction.TradWord("Dispo.");

            colAvailableQuantity.DataPropertyName = "QDispo";

            colAvailableQuantity.Name = "cbDispo";

            dgv.Columns.Add(colAvailableQuantity);

            var colUnit = SP_DataGridViewColumn.AddTextBoxColumn("cbUnit", "Unité");

            colUnit.HeaderText = Traduction.TradWord("Unité");

            colUnit.DataPropertyName = "Unite";

            dgv.Columns.Add(colUnit);

            var colInfo1 = SP_DataGridViewColumn.AddTextBoxColumn("cbInfo1", "Info 1");

            colInfo1.HeaderText = Traduction.TradWord("Info 1");

            colInfo1.DataPropertyName = "Info1";

            // MaxInputLength caps text typed into the cell at 31 characters; Info 2 uses the same
            // limit.
            colInfo1.MaxInputLength = 31;

            dgv.Columns.Add(colInfo1);

            var colInfo2 = SP_DataGridViewColumn.AddTextBoxColumn("cbInfo2", "Info 2");

            colInfo2.HeaderText = Traduction.TradWord("Info 2");

            colInfo2.DataPropertyName = "Info2";

            colInfo2.MaxInputLength = 31;

            dgv.Columns.Add(colInfo2);

            var colDate = SP_DataGridViewColumn.AddTextBoxColumn("cbDate", "Qté");

            colDate.HeaderText = Traduction.TradWord("Date");

            colDate.DataPropertyName = "Date";

            dgv.Columns.Add(colDate);

            var colUser = SP_DataGridViewColumn.AddTextBoxColumn("cbUser", "Utilisateur");

            colUser.HeaderText = Traduction.TradWord("Utilisateur");

            colUser.DataPropertyName = "Utilisateur";

            dgv.Columns.Add(colUser);

            // Valuation columns are appended last. The purchase price is a read-only double column
            // with automatic sorting and two displayed decimals; Valeur is plain text.
            if (isValuationEnabled)
            {
                var colPriceInput = SP_DataGridViewColumn.AddDoubleColumn("colPriceInput", "Qté", DataGridViewColumnSortMode.Automatic);

                colPriceInput.ReadOnly = true;

                colPriceInput.HeaderText = Traduction.TradWord("Prix Ach.");

                colPriceInput.DataPropertyName = "PrixAchat";

                colPriceInput.NbDecimalAffiche = 2;

                dgv.Columns.Add(colPriceInput);

                var colValue = SP_DataGridViewColumn.AddTextBoxColumn("cbValue", "Valeur");

                colValue.HeaderText = Traduction.TradWord("Valeur");

                colValue.DataPropertyName = "Valeur";

                dgv.Columns.Add(colValue);
            }
        }

    /// <summary>
    /// Allows creation and deletion and explicitly keeps modification off, whatever the read-only
    /// base holds.
    /// </summary>
    internal static Function GetStockArticleOptionsFunction()
    {
              var function = Function.ReadOnlyFunction();
               
                        function.bCreation = true;

                        function.bDelete = true;

                        function.bModification = false;

                        return function;
    }

    /// <summary>
    /// Allows creation and deletion. Modification is left as ReadOnlyFunction() sets it, unlike the
    /// two neighbouring factories, which assign it false explicitly.
    /// </summary>
    internal static Function GetBookingsFunction()
    {
      var function = Function.ReadOnlyFunction();
               
                        function.bCreation = true;

                        function.bDelete = true;

                        return function;
    }

    /// <summary>
    /// Same flag settings as GetStockArticleOptionsFunction: creation and deletion on, modification
    /// explicitly off.
    /// </summary>
    internal static Function GetStockArticleBookingsFunction()
    {
            var function = Function.ReadOnlyFunction();
               
                        function.bCreation = true;

                        function.bDelete = true;

                        function.bModification = false;

                        return function;
    }
}
}
