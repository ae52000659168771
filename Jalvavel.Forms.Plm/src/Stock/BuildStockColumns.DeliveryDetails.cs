/*
 * Builds the column sets and permission flags for the stock grids. Each builder first gives an
 * SP_DataGridView its Function, then sets its edit flags, then adds columns in display order,
 * binding each one through DataPropertyName to a field of the rows the grid later receives. The
 * Get...Function methods start from Function.ReadOnlyFunction and switch creation, deletion and
 * modification on or off, and most builders take their rights from one of them. Within one grid,
 * every measure column uses the same unit, resolved once per call through GetDisplayUnit, through
 * ResolveDisplayUnit or from Param.Unite. Optional columns depend on StockLevelManagement, on
 * feature flags or on Variables.RootParameters.IsOnDev, and each one shifts the position of every
 * column added after it. For that reason many columns get an explicit Name, so other code can find
 * them by name.
 */
using System;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Builds the delivery-detail grid: eight columns in fixed order with no optional ones. Its
        /// rights come from GetDeliveryDetailsFunction, which allows modification but neither
        /// creation nor deletion.
        /// </summary>
        internal static void DeliveryDetails(SP_DataGridView dgv, Unite displayUnit = Unite.Unknown)
        {
            dgv.Function = GetDeliveryDetailsFunction(true);
            // The new button in the bar is turned off on its own, apart from the creation flag in
            // the function.
            dgv.EnableButtonNewInBar = false;
            // The resolved unit overwrites the parameter, so the weight and product measure
            // columns below both receive the same value. A caller that passes nothing sends the
            // default Unite.Unknown to GetDisplayUnit.
            displayUnit = GetDisplayUnit(displayUnit);

            // The widths set here (40, 50, 80, 60) are in pixels. The designation and lot columns
            // set no width and keep whatever the factory gives them.
            DataGridViewColumn index = SP_DataGridViewColumn.AddTextBoxColumn("sContenant", "sContenantClp");
            index.HeaderText = Traduction.TradWord("Num.");
            index.DataPropertyName = "sContenantClp";
            index.Width = 40;
            dgv.Columns.Add(index);

            // Bound to sSousContenantClp and placed right after the container number, so the two
            // codes read side by side.
            DataGridViewColumn packageCode = SP_DataGridViewColumn.AddTextBoxColumn("PackageCode", "sSousContenantClp");
            packageCode.HeaderText = Traduction.TradWord("Ss-contenant");
            packageCode.DataPropertyName = "sSousContenantClp";
            packageCode.Width = 50;
            dgv.Columns.Add(packageCode);

            DataGridViewColumn description = SP_DataGridViewColumn.AddTextBoxColumn("PackageType", "sDesignation");
            description.HeaderText = Traduction.TradWord("Désignation");
            description.DataPropertyName = "sDesignation";
            dgv.Columns.Add(description);

            // Declared with var because the factory returns the measure column type. The unit,
            // measurement type and unit-display properties set below do not exist on a plain
            // DataGridViewColumn.
            var weight = SP_DataGridViewColumn.AddTextBoxMesureColumn("Weight", "Unit");
            weight.HeaderText = Traduction.TradWord("Poids");
            weight.AffichageUnite = true;
            weight.Type = MeasurementType.Poids;
            weight.DataPropertyName = "Weight";
            weight.Unite = displayUnit;
            weight.Width = 80;
            dgv.Columns.Add(weight);

            // Like the weight column, this is a measure column with displayUnit, type Poids and
            // unit display switched on, but it is bound to sAR_ProductCodeExport.
            var product = SP_DataGridViewColumn.AddTextBoxMesureColumn("ProductCode", "sAR_ProductCodeExport");
            product.HeaderText = Traduction.TradWord("Produit");
            product.DataPropertyName = "sAR_ProductCodeExport";
            product.Unite = displayUnit;
            product.Type = MeasurementType.Poids;
            product.AffichageUnite = true;
            product.Width = 50;
            dgv.Columns.Add(product);

            // QtyAffected is also the binding of the editable quantity column in
            // DeliveryDetailProjects, so both grids read the same field from their rows.
            DataGridViewColumn qtyProduct = SP_DataGridViewColumn.AddTextBoxColumn("QtyProduct", "QtyAffected");
            qtyProduct.HeaderText = Traduction.TradWord("Qté");
            qtyProduct.DataPropertyName = "QtyAffected";
            qtyProduct.Width = 80;
            dgv.Columns.Add(qtyProduct);

            // The lot reference and the lot number are the last two columns, in that order.
            DataGridViewColumn lotRef = SP_DataGridViewColumn.AddTextBoxColumn("sEXP_ScaleRef", "sEXP_ScaleRef");
            lotRef.HeaderText = Traduction.TradWord("Réf lot");
            lotRef.DataPropertyName = "sEXP_ScaleRef";
            lotRef.Width = 60;
            dgv.Columns.Add(lotRef);

            DataGridViewColumn lot = SP_DataGridViewColumn.AddTextBoxColumn("sLO_NumeroLotExport", "sLO_NumeroLotExport");
            lot.HeaderText = Traduction.TradWord("Lot");
            lot.DataPropertyName = "sLO_NumeroLotExport";
            dgv.Columns.Add(lot);
        }


        /// <summary>
        /// Returns the rights for the project-detail grid. With readOnly true, the ReadOnlyFunction
        /// result comes back untouched. With the default false, creation and deletion are off and
        /// modification is on, so rows can be edited but not added or removed.
        /// </summary>
        internal static Function GetDeliveryDetailProjectsFunction(bool readOnly = false)
        {
            Function fct = Function.ReadOnlyFunction();
            if (readOnly == false)
            {
                fct.bCreation = false;
                fct.bDelete = false;
                fct.bModification = true;
            }
            return fct;
        }


        /// <summary>
        /// Builds the project-detail grid. One leading column depends on stockLevelManagement, and
        /// every column except the quantity is marked read-only. Quantity is therefore the only
        /// cell a user can change, and only when the function allows modification.
        /// </summary>
        internal static void DeliveryDetailProjects(SP_DataGridView dgv, StockLevelManagement stockLevelManagement,
            bool readOnly = false)
        {
            // readOnly is passed straight through, so it alone decides whether modification is
            // enabled for this grid.
            dgv.Function = GetDeliveryDetailProjectsFunction(readOnly);
            dgv.EnableButtonNewInBar = false;
            // EditGrid and CanEditGrid are set to opposite values, the same pair
            // StockLevelsBookings uses.
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;

            // ByPackage adds the pallet column and ByPallet adds the package column. Any other
            // value adds neither, and the product column then becomes the first column.
            if (stockLevelManagement == StockLevelManagement.ByPackage)
            {
                DataGridViewColumn pallet = SP_DataGridViewColumn.AddTextBoxColumn("sPLT_Code", "sPLT_CodeClp");
                pallet.DataPropertyName = "sPLT_CodeClp";
                pallet.Width = 180;
                pallet.ReadOnly = true;
                dgv.Columns.Add(pallet);
            }
            else if (stockLevelManagement == StockLevelManagement.ByPallet)
            {
                DataGridViewColumn package = SP_DataGridViewColumn.AddTextBoxColumn("sLO_PackageCode", "sLO_PackageCodeClp");
                package.DataPropertyName = "sLO_PackageCodeClp";
                package.Width = 180;
                package.ReadOnly = true;
                dgv.Columns.Add(package);
            }

            // No header text is set, so the header comes from the factory call.
            DataGridViewColumn Product = SP_DataGridViewColumn.AddTextBoxColumn("dgvProductCodeColumn", "sAR_ProductCodeExport");
            Product.DataPropertyName = "sAR_ProductCodeExport";
            Product.Width = 100;
            Product.ReadOnly = true;
            dgv.Columns.Add(Product);

            // The local variable named Unite hides the enum of the same name for the rest of this
            // method. Its header is the translated Unité and it binds to sUnite.
            DataGridViewColumn Unite = SP_DataGridViewColumn.AddTextBoxColumn("dgvIDUnite_Column", "sUnite");
            Unite.HeaderText = Traduction.TradWord("Unité");
            Unite.DataPropertyName = "sUnite";
            Unite.Width = 164;
            Unite.ReadOnly = true;
            dgv.Columns.Add(Unite);

            // Named lotNum but bound to QtyAffected. It is the only column here with ReadOnly
            // false, so it is where quantities are typed.
            DataGridViewColumn lotNum = SP_DataGridViewColumn.AddTextBoxColumn("dalqtyAffectedAD", "QtyAffected");
            lotNum.HeaderText = Traduction.TradWord("Qté");
            lotNum.DataPropertyName = "QtyAffected";
            lotNum.Width = 164;
            lotNum.ReadOnly = false;
            dgv.Columns.Add(lotNum);
        }

        /// <summary>
        /// All three flags are forced off after ReadOnlyFunction, so the stock-level grid offers no
        /// creation, deletion or modification, whatever ReadOnlyFunction itself sets.
        /// </summary>
        internal static Function GetStockLevelsFunction()
        {
            Function fct = Function.ReadOnlyFunction();
            fct.bCreation = false;
            fct.bDelete = false;
            fct.bModification = false;
            return fct;
        }

        /// <summary>
        /// Builds the stock-level grid. isDefaultUnit only picks the product-code binding, and
        /// isProductManagementEnabled only adds the lot-reference column. Several quantities come
        /// as a pair: a text column bound to a preformatted string field, and a measure column
        /// bound to the numeric field. For the stock, initial and divided quantities, the measure
        /// column of the pair is hidden.
        /// </summary>
        internal static void StockLevels(SP_DataGridView dgv, bool isProductManagementEnabled, bool isDefaultUnit, Unite displayUnit = Unite.Unknown)
        {
            dgv.Function = GetStockLevelsFunction();
            // Only CanEditGrid is set here. Unlike DeliveryDetailProjects and StockLevelsBookings,
            // this grid leaves EditGrid as it is.
            dgv.CanEditGrid = false;
            displayUnit = GetDisplayUnit(displayUnit);
            DataGridViewColumn productCode = SP_DataGridViewColumn.AddTextBoxColumn("dgsProductCodeClm", "sAR_ProductCodeExport");
            // Example: isDefaultUnit true binds to sAR_ProductCodeExport, and false binds to
            // sAR_Export. The column object and its Name, colProdCde, are the same in both cases,
            // so lookups by name do not depend on the flag.
            productCode.DataPropertyName = isDefaultUnit ? "sAR_ProductCodeExport" : "sAR_Export";
            productCode.Name = "colProdCde";
            dgv.Columns.Add(productCode);
            // Designation binds to designationAR and is named colDesgAR. Most columns in this
            // method get a short col-prefixed Name that differs from the factory key.
            DataGridViewColumn designation = SP_DataGridViewColumn.AddTextBoxColumn("dgsDesignationClm", "sAR_Designation");
            designation.DataPropertyName = "designationAR";
            designation.Name = "colDesgAR";
            dgv.Columns.Add(designation);
            DataGridViewColumn lotNum = SP_DataGridViewColumn.AddTextBoxColumn("dgsLotNumClm", "sLO_NumeroLotExport");
            lotNum.DataPropertyName = "sLO_NumeroLotExport";
            lotNum.Name = "colLoN";
            dgv.Columns.Add(lotNum);

            var displayTotalWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("mQtyTotal", "sAR_Unite");
            displayTotalWeight.HeaderText = Traduction.TradWord("Qté de stock");
            // The total quantity and the unit weight are mass columns. The quantity, initial and
            // divided columns further down use MeasurementType.Unitaire instead.
            displayTotalWeight.VideSiZero = true;
            // Both mass columns take displayUnit, so total quantity and unit weight are shown in
            // the same unit.
            displayTotalWeight.Unite = displayUnit;
            displayTotalWeight.Type = MeasurementType.Poids;
            displayTotalWeight.AffichageUnite = true;
            displayTotalWeight.ReadOnly = true;
            displayTotalWeight.Name = "colQtyTotal";
            displayTotalWeight.DataPropertyName = "mQtyTotal";
            dgv.Columns.Add(displayTotalWeight);

            var displayUnitWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("mWeightUnit", "sAR_Unite");
            displayUnitWeight.HeaderText = Traduction.TradWord("Poids unitaire");
            // VideSiZero is assigned false here and true a few lines below; the later assignment
            // is the one the column keeps.
            displayUnitWeight.VideSiZero = false;
            displayUnitWeight.Unite = displayUnit;
            displayUnitWeight.Type = MeasurementType.Poids;
            displayUnitWeight.AffichageUnite = true;
            displayUnitWeight.VideSiZero = true;
            displayUnitWeight.ReadOnly = true;
            displayUnitWeight.Name = "colWeightUnit";
            displayUnitWeight.DataPropertyName = "mWeightUnit";
            dgv.Columns.Add(displayUnitWeight);

            DataGridViewColumn palletCode = SP_DataGridViewColumn.AddTextBoxColumn("dgsPalletClm", "sPLT_CodeClp");
            palletCode.HeaderText = Traduction.TradWord("Palette");
            palletCode.DataPropertyName = "sPLT_Code";
            palletCode.Name = "colPL";
            dgv.Columns.Add(palletCode);

            // When enabled, this optional column sits between the pallet and localization columns
            // and moves every later column one position to the right. Code that reads cells should
            // therefore use the Name values, not indices.
            if (isProductManagementEnabled)
            {
                DataGridViewColumn lotRef = SP_DataGridViewColumn.AddTextBoxColumn("dgsLotRefClm", "sLO_ScaleRefExport");
                lotRef.DataPropertyName = "sLO_ScaleRef";
                lotRef.Name = "colLoRef";
                dgv.Columns.Add(lotRef);
            }

            // Localization, emplacement and entry date are the three columns later handed to the
            // hide-column menu.
            DataGridViewColumn localizationCode = SP_DataGridViewColumn.AddTextBoxColumn("dgsLocalizationCodeClm", "sLocalizationCode");
            localizationCode.DataPropertyName = "sLocalizationCode";
            localizationCode.Name = "colLocalization";
            dgv.Columns.Add(localizationCode);

            DataGridViewColumn emplacementCode = SP_DataGridViewColumn.AddTextBoxColumn("dgsEmplacementCode", "sEmplacementCode");
            emplacementCode.DataPropertyName = "sEmplacementCode";
            emplacementCode.Name = "colEmplacement";
            dgv.Columns.Add(emplacementCode);

            // The entry-date column is named colExport, so a lookup by name must use that string.
            DataGridViewColumn dateEntree = SP_DataGridViewColumn.AddTextBoxColumn("DateEntree", "dtDateEntree");
            dateEntree.HeaderText = Traduction.TradWord("Date d'entrée");
            dateEntree.DataPropertyName = "dtDateEntree";
            dateEntree.Name = "colExport";
            dgv.Columns.Add(dateEntree);

            // The factory receives dtDateEntreeDebut, the cell binds to iStayInStock, and the
            // header is the translated storage-time label.
            DataGridViewColumn dateStayInStock = SP_DataGridViewColumn.AddTextBoxColumn("dtDateEntreeDebut", "dtDateEntreeDebut");
            dateStayInStock.DataPropertyName = "iStayInStock";
            dateStayInStock.Name = "colDateStayInStock";
            dateStayInStock.HeaderText = Traduction.TradWord("Temps de stockage");
            dgv.Columns.Add(dateStayInStock);

            // The user name binds to sFullName under the Name colName.
            DataGridViewColumn userName = SP_DataGridViewColumn.AddTextBoxColumn("sFullName", "sFullName");
            userName.DataPropertyName = "sFullName";
            userName.HeaderText = Traduction.TradWord("Nom/prénom");
            userName.Name = "colName";
            dgv.Columns.Add(userName);

            DataGridViewColumn peremptionDate = SP_DataGridViewColumn.AddTextBoxColumn("dtLO_PeremptionDate", "sAR_Unite");
            peremptionDate.DataPropertyName = "dtLO_PeremptionDate";
            peremptionDate.Name = "colPeremptionDate";
            peremptionDate.HeaderText = Traduction.TradWord("Date de péremption");
            dgv.Columns.Add(peremptionDate);

            // Visible text half of a pair: it shows the sQtyTotal string, while the hidden measure
            // column below, named dgsQteClm, carries mQty.
            DataGridViewColumn qtyText = SP_DataGridViewColumn.AddTextBoxColumn("dgsQteTextClm", "sAR_Unite");
            qtyText.HeaderText = Traduction.TradWord("Qté de stock");
            qtyText.DataPropertyName = "sQtyTotal";
            qtyText.Name = "colQteText";
            dgv.Columns.Add(qtyText);

            // Hidden (Visible false) but still part of the grid, so code can read the numeric mQty
            // value through the Name dgsQteClm while users see only the text column.
            var qty = SP_DataGridViewColumn.AddTextBoxMesureColumn("sAR_Unite", "sAR_Unite");
            qty.HeaderText = Traduction.TradWord("Qté de stock");
            qty.Visible = false;
            qty.VideSiZero = false;
            qty.Unite = displayUnit;
            qty.Type = MeasurementType.Unitaire;
            qty.AffichageUnite = true;
            qty.ReadOnly = true;
            qty.Name = "dgsQteClm";
            qty.DataPropertyName = "mQty";
            dgv.Columns.Add(qty);

            // The receipt number binds to sRC_NumeroLot and uses that same string as its Name
            // prefix.
            DataGridViewColumn receiptNumber = SP_DataGridViewColumn.AddTextBoxColumn("sRC_NumeroLot", "sRC_NumeroLot");
            receiptNumber.HeaderText = Traduction.TradWord("N° réception");
            receiptNumber.DataPropertyName = "sRC_NumeroLot";
            receiptNumber.Name = "colRC_NumeroLot";
            dgv.Columns.Add(receiptNumber);

            // This column and the export-weight measure column are the only Unitaire measure
            // columns here with Visible true. The stock, initial and divided measure columns are
            // hidden.
            var displayTotalPackages = SP_DataGridViewColumn.AddTextBoxMesureColumn("mTotalPackages", "sAR_Unite");
            displayTotalPackages.HeaderText = Traduction.TradWord("Qté contenants");
            displayTotalPackages.Visible = true;
            displayTotalPackages.VideSiZero = false;
            displayTotalPackages.Unite = displayUnit;
            displayTotalPackages.Type = MeasurementType.Unitaire;
            displayTotalPackages.AffichageUnite = true;
            displayTotalPackages.ReadOnly = true;
            displayTotalPackages.Name = "colTotalPackages";
            displayTotalPackages.DataPropertyName = "mTotalPackages";
            dgv.Columns.Add(displayTotalPackages);

            // The export weight appears twice under the same translated header: once as this text
            // column bound to sLO_ExportWeight, and once as the visible measure column bound to
            // mLO_ExportWeight.
            DataGridViewColumn exportWeightText = SP_DataGridViewColumn.AddTextBoxColumn("dgsExportWeightTextClm", "sAR_Unite");
            exportWeightText.HeaderText = Traduction.TradWord("Poids réel");
            exportWeightText.DataPropertyName = "sLO_ExportWeight";
            exportWeightText.Name = "colEdWeightText";
            dgv.Columns.Add(exportWeightText);

            var exportWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("mLO_ExportWeight", "sLO_ExportWeightUnit");
            exportWeight.HeaderText = Traduction.TradWord("Poids réel");
            exportWeight.Visible = true;
            exportWeight.VideSiZero = false;
            exportWeight.Unite = displayUnit;
            exportWeight.Type = MeasurementType.Unitaire;
            exportWeight.AffichageUnite = true;
            exportWeight.ReadOnly = true;
            exportWeight.Name = "colEdWeight";
            exportWeight.DataPropertyName = "mLO_ExportWeight";
            dgv.Columns.Add(exportWeight);

            // The remark column binds to sAR_Remarque and sits between the export weight and the
            // initial quantities.
            DataGridViewColumn remarque = SP_DataGridViewColumn.AddTextBoxColumn("dgsRemarqueClm", "sAR_Remarque");
            remarque.HeaderText = Traduction.TradWord("Remarque");
            remarque.DataPropertyName = "sAR_Remarque";
            remarque.Name = "colRemarque";
            dgv.Columns.Add(remarque);

            // The initial quantity follows the text-plus-hidden-measure pattern: colQthqText shows
            // sQthq and colQthq keeps mQthq.
            DataGridViewColumn initialQtyText = SP_DataGridViewColumn.AddTextBoxColumn("dgsQthqTextClm", "sAR_Unite");
            initialQtyText.HeaderText = Traduction.TradWord("Qté initiale");
            initialQtyText.DataPropertyName = "sQthq";
            initialQtyText.Name = "colQthqText";
            dgv.Columns.Add(initialQtyText);

            // Hidden measure half of the initial-quantity pair, with displayUnit and type
            // Unitaire.
            var displayTotalInitialWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("mQthq", "sAR_Unite");
            displayTotalInitialWeight.HeaderText = Traduction.TradWord("Qté initiale");
            displayTotalInitialWeight.Visible = false;
            displayTotalInitialWeight.VideSiZero = false;
            displayTotalInitialWeight.Unite = displayUnit;
            displayTotalInitialWeight.Type = MeasurementType.Unitaire;
            displayTotalInitialWeight.AffichageUnite = true;
            displayTotalInitialWeight.ReadOnly = true;
            displayTotalInitialWeight.Name = "colQthq";
            displayTotalInitialWeight.DataPropertyName = "mQthq";
            dgv.Columns.Add(displayTotalInitialWeight);

            // The divided quantity uses the same pair: colQthqDivText is visible, and colQthqDiv
            // (hidden) holds mQthqDiv.
            DataGridViewColumn qthqDivText = SP_DataGridViewColumn.AddTextBoxColumn("dgsQthqDivTextClm", "sAR_Unite");
            qthqDivText.HeaderText = Traduction.TradWord("Qté divisée");
            qthqDivText.DataPropertyName = "sQthqDiv";
            qthqDivText.Name = "colQthqDivText";
            dgv.Columns.Add(qthqDivText);

            var qthqDiv = SP_DataGridViewColumn.AddTextBoxMesureColumn("mQthqDiv", "sAR_Unite");
            qthqDiv.HeaderText = Traduction.TradWord("Qté divisée");
            qthqDiv.Visible = false;
            qthqDiv.VideSiZero = false;
            qthqDiv.Unite = displayUnit;
            qthqDiv.Type = MeasurementType.Unitaire;
            qthqDiv.AffichageUnite = true;
            qthqDiv.ReadOnly = true;
            qthqDiv.Name = "colQthqDiv";
            qthqDiv.DataPropertyName = "mQthqDiv";
            dgv.Columns.Add(qthqDiv);

            // This runs after every column has been added, so the localization, emplacement and
            // entry-date column objects are already in dgv.Columns when they are registered with
            // the hide-column menu. The menu display flag is then set to false.
            dgv.SetColumnContextMenu_HideColumn(new[] { localizationCode, emplacementCode, dateEntree });
            dgv.ShowColumnContextMenu = false;
        }

        /// <summary>
        /// Delivery details allow modification but never creation or deletion; readOnly does not
        /// change the result. (Moved here from .OrderApprovals, which stays out.)
        /// </summary>
        internal static Function GetDeliveryDetailsFunction(bool readOnly = false)
        {
            var function = Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = true;
            return function;
        }

        // (Moved here from .OrderApprovals, which stays out.)
        #region AvailableStock

        /// <summary>
        /// Construction des colonnes du stock disponible pour les sorties de stock
        /// </summary>
        internal static void AvailableStockForOutput(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool profileEquivalence = false, bool materialEquivalence = false, bool readOnly = false)
        {
            // Shares GetAutoStockOutputFunction with AutoStockOutputs, so both stock-output grids
            // take their rights from the same readOnly rule.
            dgv.Function = GetAutoStockOutputFunction(readOnly);

            dgv.CanEditGrid = false;

            // profileEquivalence and materialEquivalence are independent: with both true, both
            // leading columns are added, the profile group first. They are separate from
            // stockLevelManagement, which adds its own material or profile column further down.
            if (profileEquivalence)
            {
                var col1 = SP_DataGridViewColumn.AddTextBoxColumn("CUR_GRP_NAM", ModelDb.TABLE_CUR_GRP);
                col1.DataPropertyName = "CUR_GRP_NAM";
                col1.Name = "CUR_GRP_NAM";
                dgv.Columns.Add(col1);
            }

            // Name and binding are both ModelDb.FIELD_PRF_COD, so the column can be found through
            // that constant.
            if (materialEquivalence)
            {
                var col1 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_PRF_COD, ModelDb.VIEW_ARI_STO_LOT);
                col1.DataPropertyName = ModelDb.FIELD_PRF_COD;
                col1.Name = ModelDb.FIELD_PRF_COD;
                dgv.Columns.Add(col1);
            }

            // The reference column sets no Name and binds to DOC_NUM_SYS under the translated
            // Référence header.
            var col2 = SP_DataGridViewColumn.AddTextBoxColumn("DOC_NUM_SYS", ModelDb.VIEW_ARI_STO_LOT);
            col2.HeaderText = Traduction.TradWord("Référence");
            col2.DataPropertyName = "DOC_NUM_SYS";
            dgv.Columns.Add(col2);

            // REMAINING_QTY and REMAINING_WEIGHT both use Param.Unite rather than a unit from the
            // caller, and both are typed Weight. They differ only in VideSiZero: false for the
            // quantity, true for the weight.
            var col20 = SP_DataGridViewColumn.AddTextBoxMesureColumn("REMAINING_QTY", ModelDb.VIEW_ARI_STO_LOT);
            col20.HeaderText = Traduction.TradWord("Qté restante");
            col20.VideSiZero = false;
            col20.Unite = Param.Unite;
            col20.Type = MeasurementType.Weight;
            col20.AffichageUnite = true;
            col20.ReadOnly = true;
            col20.Name = "REMAINING_QTY";
            col20.DataPropertyName = "REMAINING_QTY";
            dgv.Columns.Add(col20);

            // Name and binding are both REMAINING_WEIGHT, matching the pattern of the quantity
            // column above.
            var col21 = SP_DataGridViewColumn.AddTextBoxMesureColumn("REMAINING_WEIGHT", ModelDb.VIEW_ARI_STO_LOT);
            col21.HeaderText = Traduction.TradWord("Poids restant");
            col21.VideSiZero = true;
            col21.Unite = Param.Unite;
            col21.Type = MeasurementType.Weight;
            col21.AffichageUnite = true;
            col21.ReadOnly = true;
            col21.Name = "REMAINING_WEIGHT";
            col21.DataPropertyName = "REMAINING_WEIGHT";
            dgv.Columns.Add(col21);

            // The factory receives the FIELD_DOC_DTE constant, while the binding and Name use the
            // literal DOC_DTE.
            var col17 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_DOC_DTE, ModelDb.TABLE_DOC);
            col17.HeaderText = Traduction.TradWord("Date Réception");
            col17.DataPropertyName = "DOC_DTE";
            col17.Name = "DOC_DTE";
            dgv.Columns.Add(col17);

            // The receipt delivery-note column binds to XREF_DOC_NUM_SYS and is named after that
            // field.
            var col26 = SP_DataGridViewColumn.AddTextBoxColumn("XREF_DOC_NUM_SYS", ModelDb.VIEW_ARI_STO_LOT);
            col26.HeaderText = Traduction.TradWord("BL Reception");
            col26.DataPropertyName = "XREF_DOC_NUM_SYS";
            col26.Name = "XREF_DOC_NUM_SYS";
            dgv.Columns.Add(col26);

            // These are equality checks: MaterialEquivalence adds the material code column,
            // ProfileEquivalence adds the profile description, and any other value adds neither.
            // AutoStockOutputs uses the same pair of branches.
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

            // Named STO_LOT__DORREVIK_COD while bound to the stock code field, so lookups by name must
            // use that column name.
            var col27 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_DORREVIK_COD, ModelDb.TABLE_DORREVIK);
            col27.DataPropertyName = ModelDb.FIELD_DORREVIK_COD;
            col27.Name = "STO_LOT__DORREVIK_COD";
            dgv.Columns.Add(col27);

        }
        #endregion

        #region AutoStockOutput

        /// <summary>
        /// Construction des colonnes de la gestion des sorties de stock automatiques
        /// </summary>
        internal static void AutoStockOutputs(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool readOnly = false, Function function = null)
        {
            // A supplied function takes precedence, and readOnly is then ignored. Only when
            // function is null does GetAutoStockOutputFunction(readOnly) decide the rights. The
            // same null test later picks the type of the format column.
            dgv.Function = function ?? GetAutoStockOutputFunction(readOnly);

            dgv.CanEditGrid = false;

            // Inserted at index 0 rather than added, so the check column comes first even if the
            // grid already holds columns. With this column and the next two marked Frozen, the
            // check, code and reference columns stay in place while the grid scrolls horizontally.
            // In WinForms, freezing a column also freezes every column to its left.
            var col = SP_DataGridViewColumn.AddImageColumn("CHECK_000", SP_ImageColumnType.Check_32, true);
            col.Frozen = true;
            dgv.Columns.Insert(0, col);

            // Name and binding are both FIELD_CMD_DTL_CODE, and the trailing comment repeats that
            // field name for the Code header.
            var col1 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_CMD_DTL_CODE, ModelDb.TABLE_CMD_DTL);
            col1.HeaderText = Traduction.TradWord("Code"); //CMD_DTL_CODE
            col1.DataPropertyName = ModelDb.FIELD_CMD_DTL_CODE;
            col1.Name = ModelDb.FIELD_CMD_DTL_CODE;
            col1.Frozen = true;
            dgv.Columns.Add(col1);

            // The factory receives FIELD_DOC_NUM_SYS, but the cell binds to the view field
            // VIEW_ARI_STO_LOT__DOC_NUM_SYS. No Name is set here.
            var col2 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_DOC_NUM_SYS, ModelDb.TABLE_ARI);
            col2.HeaderText = Traduction.TradWord("Référence");
            col2.DataPropertyName = ModelDb.VIEW_ARI_STO_LOT__DOC_NUM_SYS;
            col2.Width = 120;
            col2.Frozen = true;

            dgv.Columns.Add(col2);

            // The lot column is 120 pixels wide, the same as the reference column, and is the
            // first column that does not scroll with the frozen block.
            var col10 = SP_DataGridViewColumn.AddTextBoxColumn("STO_LOT_NUM", ModelDb.TABLE_ARI);
            col10.HeaderText = Traduction.TradWord("Lot");
            col10.DataPropertyName = "STO_LOT_NUM";
            col10.Width = 120;
            dgv.Columns.Add(col10);

            // The designation is keyed on FIELD_CMD_DESIGNATION and bound to the view field for
            // the stock lot.
            var col3 = SP_DataGridViewColumn.AddTextBoxColumn(ModelDb.FIELD_CMD_DESIGNATION, ModelDb.VIEW_CSTK_DTL);
            col3.DataPropertyName = ModelDb.VIEW_ARI_STO_LOT__CMD_DESIGNATION;
            dgv.Columns.Add(col3);

            // The quantity already being sent and the total output weight follow, as plain text
            // columns.
            var col4 = SP_DataGridViewColumn.AddTextBoxColumn("ARI_STO_LOT_QTY_IN_SEND", ModelDb.TABLE_CMD_DTL);
            col4.DataPropertyName = "ARI_STO_LOT_QTY_IN_SEND";
            dgv.Columns.Add(col4);

            var col9 = SP_DataGridViewColumn.AddTextBoxColumn("WEIGHT_OUTPUT_TTL", "");
            col9.DataPropertyName = "WEIGHT_OUTPUT_TTL";
            dgv.Columns.Add(col9);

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

            // The remaining quantity uses the same view constant for its Name and its binding. The
            // remnant quantity column built later from the same factory key needs its own Name,
            // REMNANT_QTY, to be told apart.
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

            // The output weight uses Param.Unite, type Weight and VideSiZero true, whereas the
            // remaining quantity above uses VideSiZero false.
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

            // The output quantity is a plain text column whose Name equals its binding,
            // OUTPUT_QTY.
            var col7 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_QTY", "");
            col7.HeaderText = Traduction.TradWord("Qté sortie");
            col7.DataPropertyName = "OUTPUT_QTY";
            col7.Name = "OUTPUT_QTY";
            dgv.Columns.Add(col7);

            // OUTPUT_LENGTH sets no explicit Name. The remnant length column built later from the
            // same factory key is named REMNANT_LENGTH.
            var col12 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_LENGTH", ModelDb.TABLE_ARI);
            col12.HeaderText = Traduction.TradWord("Longueur sortie");
            col12.DataPropertyName = "OUTPUT_LENGTH";
            col12.Width = 100;
            dgv.Columns.Add(col12);

            // The output stock column takes its header from the translated TABLE_DORREVIK constant
            // and binds to OUTPUT_DORREVIK_COD.
            var col13 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_DORREVIK_COD", ModelDb.TABLE_ARI);
            col13.HeaderText = Traduction.TradWord(ModelDb.TABLE_DORREVIK);
            col13.DataPropertyName = "OUTPUT_DORREVIK_COD";
            col13.Width = 100;
            dgv.Columns.Add(col13);

            // A plain text column is used when a function is supplied without modification rights.
            // Otherwise, including every call with function null whatever readOnly is, a link
            // column is used. Both variants carry the Name and binding colFormatButton, so a
            // lookup by name finds the column in either case.
            if (function != null && !function.bModification)
            {
                var formatOutputTextColumn = SP_DataGridViewColumn.AddTextBoxColumn("", "");
                formatOutputTextColumn.HeaderText = string.Empty;
                formatOutputTextColumn.ReadOnly = true;
                formatOutputTextColumn.Width = 100;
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
                // TrackVisitedState false keeps a link from switching to the visited color after a
                // click, so the link looks the same in every row.
                formatOutputColumn.TrackVisitedState = false;

                dgv.Columns.Add(formatOutputColumn);
            }

            // The remnant columns start here. Each reuses an output column's factory key but sets
            // its own Name (REMNANT_LENGTH, REMNANT_QTY, REMNANT_WEIGHT) and binds to the matching
            // REMNANT_ field. The output and remnant values for a row therefore sit in separate
            // columns.
            var col14 = SP_DataGridViewColumn.AddTextBoxColumn("OUTPUT_LENGTH", ModelDb.TABLE_ARI);
            col14.Name = "REMNANT_LENGTH";
            col14.HeaderText = Traduction.TradWord("Longueur chute");
            col14.DataPropertyName = "REMNANT_LENGTH";
            col14.Width = 100;
            dgv.Columns.Add(col14);

            // The remnant quantity uses VideSiZero true, unlike the remaining quantity built from
            // the same key, which uses false.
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

            // The remnant weight reuses the WEIGHT_OUTPUT key with TABLE_ARI as its second
            // argument and is told apart by the Name REMNANT_WEIGHT.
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

            // These are the same stockLevelManagement branches as earlier, this time bound to the
            // remnant material or profile fields with their own translated headers and Names.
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

        /// <summary>
        /// Builds the options grid with the rights from GetBookingsFunction. The status image
        /// column appears only when RootParameters.IsOnDev is set. The barcode column appears only
        /// for PalletizedBookings and the serial-number column only for LoadingUnits, so a given
        /// value adds at most one of the two. The target column depends on
        /// isProductManagementEnabled.
        /// </summary>
        internal static void Options(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isProductManagementEnabled)
        {
            dgv.Function = GetBookingsFunction();
            // IsOnDev is read from global parameters at build time, so the status column appears
            // or not for the life of the grid.
            if (Variables.RootParameters.IsOnDev)
            {
                var colStatus = SP_DataGridViewColumn.AddImageColumn("Statut", SP_ImageColumnType.BookingStatus, true);
                colStatus.ToolTipText = Traduction.TradWord("Statut");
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
            // The sector, location and item columns are added in every case, in that order, after
            // the optional ones.
            var colSectorName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Sector_LSF, LibSpLng.Sector_LSF);
            colSectorName.DataPropertyName = DtbStocks.COL_SECTOR_NAME;
            dgv.Columns.Add(colSectorName);
            var colLocationName = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.LocationName_LSF, LibSpLng.LocationName_LSF);
            colLocationName.DataPropertyName = DtbStocks.COL_LOCATION_NAME;
            dgv.Columns.Add(colLocationName);
            var colItem = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Item, LibSpLng.Item);
            colItem.DataPropertyName = DtbStocks.COL_ARTICLE_NAME;
            dgv.Columns.Add(colItem);
            // The target column sits between the item and state columns here, while Bookings
            // places planning before it.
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
            // The supplier header comes from the translated Vendor_LSF label, which replaces the
            // factory header.
            var colSupplier = SP_DataGridViewColumn.AddTextBoxColumn("CM_Fournisseur", LibSpFormsDataMsg.mn5_lieux_magasin_total);
            colSupplier.HeaderText = Traduction.TradWord(LibSpLng.Vendor_LSF);
            colSupplier.DataPropertyName = DtbStocks.COL_SUPPLIER_NAME;
            dgv.Columns.Add(colSupplier);
            // The surface and weight columns are the only columns here with explicit Names,
            // DtbStocks.COL_SURFACE and COL_POIDS, which equal their bindings. Both use
            // Param.Unite with type Poids.
            var localColSurface = SP_DataGridViewColumn.AddTextBoxMesureColumn(LibSpLng.SurfaceInSquareMeters, LibSpFormsDataMsg.mn5_lieux_magasin_total);
            localColSurface.HeaderText = Traduction.TradWord(LibSpLng.Surface);
            localColSurface.VideSiZero = false;
            localColSurface.Unite = Param.Unite;
            localColSurface.Type = MeasurementType.Poids;
            localColSurface.AffichageUnite = true;
            localColSurface.ReadOnly = true;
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
            // Planning and lot number close the options grid. Lot number is keyed on
            // LibSpLng.Reference.
            var colPlanning = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Planning, LibSpLng.Planning);
            colPlanning.DataPropertyName = DtbStocks.COL_PLANNING;
            dgv.Columns.Add(colPlanning);
            var colLotNumber = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Reference, LibSpLng.Reference);
            colLotNumber.DataPropertyName = DtbStocks.COL_LOT_NUMBER;
            dgv.Columns.Add(colLotNumber);
        }

        /// <summary>
        /// Builds the bookings grid with the same optional status, barcode, serial-number and
        /// target columns as Options. Here planning comes before target, and the grid adds unit
        /// quantity, an ids column, the category code and the total price. Only those four optional
        /// columns change the layout; every other column is always added.
        /// </summary>
        internal static void Bookings(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isProductManagementEnabled)
        {
            dgv.Function = GetBookingsFunction();
            if (Variables.RootParameters.IsOnDev)
            {
                // The status column here uses LibSpFormPlm.statut for both key and tooltip, where
                // Options uses the literal Statut.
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

            // The header passed to the factory is overwritten by the translated state label on the
            // next line, as in Options.
            var colEtat = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Remark1, LibSpFormsDataMsg.ctac_out_of_range);
            colEtat.HeaderText = Traduction.TradWord(LibNormeLin.State);
            colEtat.DataPropertyName = DtbStocks.COL_ARTICLE_STATE;
            dgv.Columns.Add(colEtat);
            // Unit quantity binds to DtbStocks.COL_QTYUNIT under the translated Qty header.
            var colQtyUnit = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.QUANTITY, LibSpFormsDataMsg.ctac_out_of_range);
            colQtyUnit.HeaderText = Traduction.TradWord(LibSpLng.Qty);
            colQtyUnit.DataPropertyName = DtbStocks.COL_QTYUNIT;
            dgv.Columns.Add(colQtyUnit);
            // Surface and weight mirror Options: Names equal to COL_SURFACE and COL_POIDS,
            // Param.Unite and type Poids.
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
            // Name and binding are both DtbStocks.COL_IDS_DORREVIK, so the column can be looked up
            // by that constant. Its header comes from the translated Id label.
            var colIdsStock = SP_DataGridViewColumn.AddTextBoxColumn(LibSpFormFunction.IDPostExternalUnitWrite, LibSpMsg.favorites_delete_confirm);
            colIdsStock.HeaderText = Traduction.TradWord(LibSpLng.Id);
            colIdsStock.DataPropertyName = DtbStocks.COL_IDS_DORREVIK;
            colIdsStock.Name = DtbStocks.COL_IDS_DORREVIK;
            dgv.Columns.Add(colIdsStock);
            // Named colQty but bound to COL_LOT_NUMBER with the Reference key, the same pairing as
            // the lot-number column in Options.
            var colQty = SP_DataGridViewColumn.AddTextBoxColumn(LibSpLng.Reference, LibSpLng.Reference);
            colQty.DataPropertyName = DtbStocks.COL_LOT_NUMBER;
            dgv.Columns.Add(colQty);
            var colCateCode = SP_DataGridViewColumn.AddTextBoxColumn("CM_CateCode", "CM_CateCode");
            colCateCode.DataPropertyName = DtbStocks.COL_CODECATE;
            dgv.Columns.Add(colCateCode);
            // The header is the translation of the literal CM_TotalHT, the same string used as the
            // factory key and second argument.
            var colTotalPrice = SP_DataGridViewColumn.AddTextBoxColumn("CM_TotalHT", "CM_TotalHT");
            colTotalPrice.HeaderText = Traduction.TradWord("CM_TotalHT");
            colTotalPrice.DataPropertyName = DtbStocks.COL_DORREVIK_TOTAL_HT;
            dgv.Columns.Add(colTotalPrice);
        }

        #endregion

        #region Heat
        /// <summary>
        /// Builds the heats grid with two text columns. The bindings use nameof on HeatViewModel
        /// properties, so renaming Number or CheckNumber changes the bound name at compile time
        /// instead of leaving a stale string.
        /// </summary>
        internal static void Heats(SP_DataGridView dgv)
        {
            dgv.Function = GetHeatsFunction();

            var colM120 = SP_DataGridViewColumn.AddTextBoxColumn(@"M120", @"String");
            colM120.HeaderText = Traduction.TradWord(@"Coulée");
            colM120.DataPropertyName = nameof(ElnoRa.Data.Alridex.Stock.ViewModels.HeatViewModel.Number);
            // The Name equals the factory key M120, and the same holds for N507 below.
            colM120.Name = @"M120";
            dgv.Columns.Add(colM120);
            var colN507 = SP_DataGridViewColumn.AddTextBoxColumn(@"N507", @"String");
            colN507.HeaderText = Traduction.TradWord(@"N507");
            colN507.Name = @"N507";
            colN507.DataPropertyName = nameof(ElnoRa.Data.Alridex.Stock.ViewModels.HeatViewModel.CheckNumber);
            dgv.Columns.Add(colN507);
        }
        #endregion

        /// <summary>
        /// All three flags are turned on after ReadOnlyFunction, so heats can be created, deleted
        /// and modified; there is no readOnly switch.
        /// </summary>
        internal static Function GetHeatsFunction()
        {
            var f = Function.ReadOnlyFunction();
            f.bCreation = true;
            f.bDelete = true;
            f.bModification = true;
            return f;
        }

        #region PriceEnquiryDetail

        /// <summary>
        /// With readOnly false, the chained assignment turns creation, deletion and modification
        /// all on. With readOnly true, the ReadOnlyFunction result is returned as it is.
        /// </summary>
        internal static Function GetPriceEnquiryDetailsFunction(bool readOnly = false)
        {
            Function function = Function.ReadOnlyFunction();
            if (readOnly == false)
            {
                function.bCreation = function.bDelete = function.bModification = true;
            }
            return function;
        }
        /// <summary>
        /// Builds the price-enquiry detail grid. The unit goes through ResolveDisplayUnit, with
        /// Unite.Undefined as the default. It is shared by the length, width and weight measure
        /// columns; length and width are typed Length and weight is typed Poids. The IPM column is
        /// added only when isProductManagementEnabled is true.
        /// </summary>
        internal static void PriceEnquiryDetails(SP_DataGridView dgv, bool readOnly, bool isProductManagementEnabled, Unite displayUnit = Unite.Undefined)
        {

            dgv.Function = GetPriceEnquiryDetailsFunction(readOnly);
            dgv.CanEditGrid = false;
            displayUnit = ResolveDisplayUnit(displayUnit);

            // The image column is the first column added, so the material image leads each row.
            var colImageMaterial = SP_DataGridViewColumn.AddImageColumn(M1575_ImageMaterial, SP_ImageColumnType.ImageMaterial, true);
            dgv.Columns.Add(colImageMaterial);

            var colItemDesignation = SP_DataGridViewColumn.AddTextBoxColumn(M252_ItemDesignation, E103_ReferenceClient);
            colItemDesignation.HeaderText = Traduction.TradWord(@"Désignation");
            colItemDesignation.DataPropertyName = M252_ItemDesignation;
            dgv.Columns.Add(colItemDesignation);

            // The bindings here are literal field names (M189, M7573, E502) rather than the
            // constants passed to the factory, so they must match the row fields exactly.
            var colRev = SP_DataGridViewColumn.AddTextBoxColumn(E102_Rev, CDX);
            colRev.DataPropertyName = @"M189";
            dgv.Columns.Add(colRev);

            var colCustomsCode = SP_DataGridViewColumn.AddTextBoxColumn(M85_CustomsCode, CDX);
            colCustomsCode.DataPropertyName = @"M7573";
            dgv.Columns.Add(colCustomsCode);

            var colMaterialDesignation = SP_DataGridViewColumn.AddTextBoxColumn(M216_MaterialDesignation, CDX);
            colMaterialDesignation.DataPropertyName = @"E502";
            dgv.Columns.Add(colMaterialDesignation);

            // When enabled, IPM sits between the material designation and the client reference and
            // shifts the later columns one place.
            if (isProductManagementEnabled)
            {
                var colIPM = SP_DataGridViewColumn.AddTextBoxColumn(IPM, YYYYMMDD);
                colIPM.DataPropertyName = @"IPM";
                dgv.Columns.Add(colIPM);
            }

            var colPieceReference = SP_DataGridViewColumn.AddTextBoxColumn(M741_PieceReference, E103_ReferenceClient);
            colPieceReference.HeaderText = Traduction.TradWord(@"Réf. client");
            colPieceReference.DataPropertyName = M741_PieceReference;
            dgv.Columns.Add(colPieceReference);

            // The blank length has the literal M6897 as both Name and binding. The width is named
            // Column1 and binds to the M726_BlankWidth constant, so a lookup by name must use
            // those strings.
            var colBalnkLength = SP_DataGridViewColumn.AddTextBoxMesureColumn(M6897_BlankLength, E103_ReferenceClient);
            colBalnkLength.HeaderText = Traduction.TradWord(@"Longueur");
            colBalnkLength.VideSiZero = true;
            colBalnkLength.DataPropertyName = @"M6897";
            colBalnkLength.Name = @"M6897";

            colBalnkLength.AffichageUnite = true;
            colBalnkLength.ReadOnly = true;
            colBalnkLength.Unite = displayUnit;
            colBalnkLength.Type = MeasurementType.Length;
            colBalnkLength.Width = 80;
            dgv.Columns.Add(colBalnkLength);


            var colBlankWidth = SP_DataGridViewColumn.AddTextBoxMesureColumn(M726_BlankWidth, E103_ReferenceClient);
            colBlankWidth.HeaderText = Traduction.TradWord(@"Largeur");
            colBlankWidth.VideSiZero = true;
            colBlankWidth.AffichageUnite = true;
            colBlankWidth.ReadOnly = true;
            colBlankWidth.Name = @"Column1";
            colBlankWidth.DataPropertyName = M726_BlankWidth;
            colBlankWidth.Width = 80;
            colBlankWidth.Unite = displayUnit;
            colBlankWidth.Type = MeasurementType.Length;
            // The cast to DataGridViewColumn adds the measure column through the same Columns.Add
            // as the text columns.
            dgv.Columns.Add((DataGridViewColumn)colBlankWidth);

            // The weight's Name and binding both use the M1923_Weight constant, and its width
            // matches the 80 pixels of length and width.
            var colWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(M1923_Weight, E103_ReferenceClient);
            colWeight.HeaderText = Traduction.TradWord(@"Poids");
            colWeight.AffichageUnite = true;
            colWeight.ReadOnly = true;
            colWeight.VideSiZero = true;
            colWeight.Name = M1923_Weight;
            colWeight.DataPropertyName = M1923_Weight;
            colWeight.Width = 80;
            colWeight.Unite = displayUnit;
            colWeight.Type = MeasurementType.Poids;
            dgv.Columns.Add((DataGridViewColumn)colWeight);

            // Quantity and price bind to NeedQty and PriceH2O as they stand, not to the constants
            // used as their keys.
            var colQuantity = SP_DataGridViewColumn.AddTextBoxColumn(M933_QuantityNeeded, E103_ReferenceClient);
            colQuantity.HeaderText = Traduction.TradWord(@"Quantité");
            colQuantity.DataPropertyName = NeedQty;
            dgv.Columns.Add(colQuantity);

            var colPrice = SP_DataGridViewColumn.AddTextBoxColumn(M726_Price, E103_ReferenceClient);
            colPrice.HeaderText = Traduction.TradWord(@"Prix");
            colPrice.DataPropertyName = PriceH2O;
            dgv.Columns.Add(colPrice);


        }
        #endregion

        /// <summary>
        /// Builds the stock-level booking grid: a frozen checkbox column first, then booking
        /// columns bound through nameof to EntityStockBooking or StockLevelsBookingViewModel. The
        /// format column depends on isProductManagementEnabled, and stockLevelManagement chooses
        /// one group column. The requested and reserved quantities are Unitaire measure columns
        /// using the resolved displayUnit, while the manufactured quantity is plain text.
        /// </summary>
        internal static void StockLevelsBookings(SP_DataGridView dgv
             , ImageList       ilCheckBoxImages
             , StockLevelManagement  stockLevelManagement
             , bool            isProductManagementEnabled
             , Unite displayUnit = Unite.Undefined
            )
        {
            DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn colMarquage;


            // Rights come from GetStockLevelsBookingsFunction. As in DeliveryDetailProjects,
            // EditGrid is true and CanEditGrid is false.
            dgv.Function = BuildStockColumns.GetStockLevelsBookingsFunction();
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;

            displayUnit = GetDisplayUnit(displayUnit);

            // The checkbox is two-state, with true and false as its checked and unchecked values,
            // so the Selected property it binds to receives a plain boolean. Its images are looked
            // up by key in ilCheckBoxImages; ImageList returns null for a missing key, which
            // leaves that state without an image.
            colMarquage = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            colMarquage.ThreeState = false;
            colMarquage.Checked = false;
            // Frozen and 24 pixels wide, the checkbox stays at the left edge while the other
            // columns scroll.
            colMarquage.Frozen = true;
            colMarquage.HeaderText = string.Empty;
            colMarquage.CheckBoxImageChecked = ilCheckBoxImages.Images["Intervenant_ok.gif"];
            colMarquage.CheckBoxImageUnChecked = ilCheckBoxImages.Images["saisie.ico"];
            colMarquage.CheckValueUnchecked = false;
            colMarquage.CheckState = CheckState.Unchecked;
            colMarquage.CheckValueChecked = true;
            colMarquage.Width = 24;
            colMarquage.DataPropertyName = nameof(StockLevelsBookingViewModel.Selected);
            colMarquage.Name = nameof(StockLevelsBookingViewModel.Selected);
            colMarquage.ToolTipText = Traduction.TradWord("Réservation terminée");
            colMarquage.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns.Add(colMarquage);

            // The booking type uses nameof for its key, binding and Name, so all three follow a
            // rename of EntityStockBooking.BookingType.
            var colTypeSource = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.BookingType), "RBookingType");
            colTypeSource.HeaderText = Traduction.TradWord("Type demande");
            colTypeSource.DataPropertyName = nameof(EntityStockBooking.BookingType);
            colTypeSource.Name = nameof(EntityStockBooking.BookingType);
            colTypeSource.Width = 75;
            dgv.Columns.Add(colTypeSource);

            // col is reused for the Code and CodeSource columns. Each Add runs before the variable
            // is reassigned, so both columns reach the grid.
            var col = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.Code), "RBookingCode");
            col.DataPropertyName = nameof(EntityStockBooking.Code);
            col.Name = nameof(EntityStockBooking.Code);
            col.Width = 75;
            dgv.Columns.Add(col);

            col = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.CodeSource), "RBookingSourceCode");
            col.DataPropertyName = nameof(EntityStockBooking.CodeSource);
            col.Name = nameof(EntityStockBooking.CodeSource);
            col.Width = 75;
            dgv.Columns.Add(col);

            var colValeur = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.Value), "RBookingValue");
            colValeur.DataPropertyName = nameof(EntityStockBooking.Value);
            colValeur.Name = nameof(EntityStockBooking.Value);
            colValeur.Width = 50;
            dgv.Columns.Add(colValeur);

            // QuantityToBook comes from the view model, while the reserved quantity comes from the
            // entity. Both measure columns use displayUnit, so the requested and reserved amounts
            // appear in the same unit.
            var colQteDemande = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(StockLevelsBookingViewModel.QuantityToBook), "RBookingRequestQuantity");
            colQteDemande.HeaderText = Traduction.TradWord("Quantité");
            colQteDemande.Width = 75;
            colQteDemande.DataPropertyName = nameof(StockLevelsBookingViewModel.QuantityToBook);
            colQteDemande.Name = nameof(StockLevelsBookingViewModel.QuantityToBook);
            colQteDemande.AffichageUnite = true;
            colQteDemande.Unite = displayUnit;
            colQteDemande.Type = MeasurementType.Unitaire;
            dgv.Columns.Add(colQteDemande);

            var colQteReservee = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(EntityStockBooking.QuantityReserved), "RBookingReservedQuantity");
            colQteReservee.HeaderText = Traduction.TradWord("Réservé");
            colQteReservee.Width = 75;
            colQteReservee.DataPropertyName = nameof(EntityStockBooking.QuantityReserved);
            colQteReservee.Name = nameof(EntityStockBooking.QuantityReserved);
            colQteReservee.AffichageUnite = true;
            colQteReservee.Unite = displayUnit;
            colQteReservee.Type = MeasurementType.Unitaire;
            dgv.Columns.Add(colQteReservee);

            // The manufactured quantity is a plain text column with no unit, unlike the two
            // quantity columns before it.
            var colQteFabriquee = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.QuantityManufactured), "RBookingManufacturedQuantity");
            colQteFabriquee.HeaderText = Traduction.TradWord("Fabriqué");
            colQteFabriquee.Name = nameof(EntityStockBooking.QuantityManufactured);
            colQteFabriquee.DataPropertyName = nameof(EntityStockBooking.QuantityManufactured);
            colQteFabriquee.Width = 75;
            dgv.Columns.Add(colQteFabriquee);

            // The format code appears only when product management is enabled, between the
            // manufactured quantity and the unit price.
            if (isProductManagementEnabled)
            {
                var colFormat = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.FormatCode), "RBookingConversionUniteCode");
                colFormat.Name = nameof(EntityStockBooking.FormatCode);
                colFormat.DataPropertyName = nameof(EntityStockBooking.FormatCode);
                colFormat.Width = 50;
                dgv.Columns.Add(colFormat);
            }

            var colUnitPrice = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.UnitPrice), "RBookingUnitPrice");
            colUnitPrice.HeaderText = Traduction.TradWord("Prix unitaire");
            colUnitPrice.DataPropertyName = nameof(EntityStockBooking.UnitPrice);
            colUnitPrice.Name = nameof(EntityStockBooking.UnitPrice);
            dgv.Columns.Add(colUnitPrice);

            var colStockDivisible = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.StockInTable), "RStockTable");
            colStockDivisible.HeaderText = Traduction.TradWord("Stock en tableau");
            colStockDivisible.DataPropertyName = nameof(EntityStockBooking.StockInTable);
            colStockDivisible.Name = nameof(EntityStockBooking.StockInTable);
            dgv.Columns.Add(colStockDivisible);

            // The location binds to the view model's LocationName and is 150 pixels wide, the same
            // width as the product column.
            var colLocaliser = SP_DataGridViewColumn.AddTextBoxColumn(nameof(StockLevelsBookingViewModel.LocationName), "RBookingLocation");
            colLocaliser.HeaderText = Traduction.TradWord("Localiser");
            colLocaliser.DataPropertyName = nameof(StockLevelsBookingViewModel.LocationName);
            colLocaliser.Name = nameof(StockLevelsBookingViewModel.LocationName);
            colLocaliser.Width = 150;
            dgv.Columns.Add(colLocaliser);

            // STOCK_QUANTITY_BY_UNIT adds the order-group column, STOCK_QUANTITY_BY_GROUP adds the
            // group column, and any other value adds neither. This overload of AddTextBoxColumn
            // takes only the key.
            if (stockLevelManagement == StockLevelManagement.STOCK_QUANTITY_BY_UNIT)
            {
                var colGroupBonCommande = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.OrderGroup));
                colGroupBonCommande.HeaderText = Traduction.TradWord("Groupe bon commande");
                colGroupBonCommande.DataPropertyName = nameof(EntityStockBooking.OrderGroup);
                colGroupBonCommande.Name = nameof(EntityStockBooking.OrderGroup);
                dgv.Columns.Add(colGroupBonCommande);
            }
            else if (stockLevelManagement == StockLevelManagement.STOCK_QUANTITY_BY_GROUP)
            {
                var colGroupe = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.GroupName));
                colGroupe.HeaderText = Traduction.TradWord("Groupe");
                // The literal GroupName equals nameof(EntityStockBooking.GroupName), which is used
                // for the key and the Name.
                colGroupe.DataPropertyName = "GroupName";
                colGroupe.Name = nameof(EntityStockBooking.GroupName);
                dgv.Columns.Add(colGroupe);
            }

            // The product column is always added last, after the optional group column, so its
            // position changes with stockLevelManagement.
            var colProduit = SP_DataGridViewColumn.AddTextBoxColumn(nameof(StockLevelsBookingViewModel.ProductName));
            colProduit.HeaderText = Traduction.TradWord("Produit");
            colProduit.DataPropertyName = nameof(StockLevelsBookingViewModel.ProductName);
            colProduit.Name = nameof(StockLevelsBookingViewModel.ProductName);
            colProduit.Width = 150;
            dgv.Columns.Add(colProduit);
        }
    }
}
