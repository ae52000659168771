/*
 * Builds the columns and action permissions of the stock and purchase-request grids in this part
 * of BuildStockColumns. Each grid builder first assigns dgv.Function and then appends columns, so
 * the on-screen order follows the order of the Add calls, except where Insert places a column at
 * the front. The Get...Function helpers each start from Core.Base.Function.ReadOnlyFunction() and
 * set some of bCreation, bDelete and bModification; those taking readOnly change nothing when it
 * is true. PurchaseRequestDetailsImportSelection reuses PurchaseRequestDetails, and
 * PurchaseRequestsFilter hands off to ProjectFilter or ContractFilter.
 */
using Core = ValvoNia;
using ElnoRa;
using ZalneBex.Enums.Stock;
using static ValvoNia.Base.Traduction;
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using ZalneBex.Enums;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using ValvoNia.Base;
using NormeLin.Base;
using ZalneBex.Enums.Base;
using NormeLin.Plm;
using ValvoNia.Cn;
using ElnoRa.Data.Alridex;
using ValvoNia.Base.Extensions;
using ZalneBex;
using Jalvavel.Forms;
using Jalvavel.Hmi;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Construction de toutes les colonnes de Stock
    /// </summary>
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Builds the purchase-request detail grid used for an import selection: the standard
        /// detail columns plus an IsImportSelected text column at the front.
        /// </summary>
        internal static void PurchaseRequestDetailsImportSelection(SP_DataGridView dgv, bool isProductManagementEnabled, bool readOnly = false, Unite displayUnit = Unite.Undefined)
        {
            // Passes false for withImportedColumn, so no frozen Selection image column is created
            // and the import column added next is the only selection column;
            // withProductionChangeColumn keeps its default of false.
            PurchaseRequestDetails(dgv, false, isProductManagementEnabled, readOnly, displayUnit);

            var coImported = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("IsImportSelected", "IsImportSelected");
            // Insert at index 0 runs after every other column already exists, which puts this
            // column first; calling Add instead would place it after MontantModifie.
            dgv.Columns.Insert(0, coImported);
            coImported.DataPropertyName = "IsImportSelected";
            coImported.HeaderText = Traduction.TradWord("Importer");
        }

        /// <summary>
        /// Appends columns in this order: optional Selection, optional Stock, Reference, Mfile,
        /// CoPraArtId, CoPraArtLibelle, optional CoPrh_DicoProduction, CoefUcToUs, MontantHo,
        /// MontantModifie.
        /// </summary>
        internal static void PurchaseRequestDetails(SP_DataGridView dgv, bool withImportedColumn, bool isProductManagementEnabled, bool readOnly = false, Unite displayUnit = Unite.Undefined, bool withProductionChangeColumn = false)
        {
            // The readOnly flag only reaches the grid through the Function built here; the two
            // amount columns are read-only whatever its value.
            dgv.Function = GetPurchaseRequestDetailsFunction(readOnly);

            dgv.CanEditGrid = false;

            // The unit returned by UnitePlm, not the caller's raw value, is the one given to both
            // amount columns below, so passing Unite.Undefined still yields whatever UnitePlm maps
            // it to.
            displayUnit = UnitePlm(displayUnit);

            if (withImportedColumn)
            {
                // Created only when withImportedColumn is true; being added first and frozen, it
                // stays visible at the left while the grid scrolls horizontally.
                var co1v = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Selection", SP_ImageColumnType.Valider, true, Traduction.TradWord("Sélection"));
                co1v.Frozen = true; dgv.Columns.Add(co1v);
            }

            if (withProductionChangeColumn)
            {
                // Added after the optional Selection column, so when both flags are true the grid
                // starts with Selection then Stock.
                var co1p = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Stock", SP_ImageColumnType.Production, true);
                dgv.Columns.Add(co1p);
            }

            var co1r = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Reference", "CoPrh_Id");
            dgv.Columns.Add(co1r);
            co1r.DataPropertyName = "CoPrh_Id"; co1r.HeaderText = Traduction.TradWord("Référence");
            co1r.Width = 80;

            var co1m = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Mfile", "CoPrh_CodeMFile");
            dgv.Columns.Add(co1m);
            co1m.DataPropertyName = "CoPrh_CodeMFile";

            var co3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CoPraArtId", "CoPraArt_Id");
            dgv.Columns.Add(co3);
            co3.DataPropertyName = "CoPraArt_Id";

            var co4 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CoPraArtLibelle", "CodePrd_Libelle");
            dgv.Columns.Add(co4);
            co4.DataPropertyName = "CodePrd_Libelle";

            // The CoPrh_DicoProduction column exists only when product management is enabled, so
            // code that reads it by name must check for its absence otherwise.
            if (isProductManagementEnabled)
            {
                var cTxDicoProduction = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CoPrh_DicoProduction", "CoPrh_DicoProduction");
                cTxDicoProduction.DataPropertyName = "CoPrh_DicoProduction";
                dgv.Columns.Add(cTxDicoProduction);
            }

            var coef = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CoefUcToUs", "CoefUcToUs");
            coef.DataPropertyName = "CoefUcToUs";
            coef.HeaderText = Traduction.TradWord("Coefficient");
            dgv.Columns.Add(coef);

            var co6a = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("LastMontantHov", "CoPrh_Montant");
            dgv.Columns.Add(co6a);
            // The column is renamed after creation, so any lookup by name has to use "MontantHo"
            // and not the "LastMontantHov" passed to the factory.
            co6a.Name = "MontantHo";
            co6a.DataPropertyName = "CoPrh_Montant";
            co6a.HeaderText = Traduction.TradWord("Montant HO");
            co6a.Type = MeasurementType.Money;
            co6a.Unite = displayUnit;
            co6a.AffichageUnite = true;
            co6a.VideSiZero = true;
            co6a.ReadOnly = true;

            var co6amod = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("MontantHovModifie", "CoPrh_MontantModifie");
            dgv.Columns.Add(co6amod);
            // Same renaming as above: the column is found as "MontantModifie", not
            // "MontantHovModifie".
            co6amod.Name = "MontantModifie";
            co6amod.DataPropertyName = "CoPrh_MontantModifie";
            co6amod.HeaderText = Traduction.TradWord("Montant modifié");
            co6amod.Type = MeasurementType.Money;
            co6amod.Unite = displayUnit;
            co6amod.AffichageUnite = true;
            co6amod.VideSiZero = true;
            co6amod.ReadOnly = true;
        }


        /// <summary>
        /// Builds the non-editable stock-article purchase-request grid with the bar's New and
        /// Delete buttons turned off.
        /// </summary>
        internal static void StockArticlePurchaseRequestDetails(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            dgv.Function = GetStockArticlePurchaseRequestDetailsFunction();

            dgv.EnableButtonSupprInBar = false;

            dgv.EnableButtonNewInBar = false;

            dgv.CanEditGrid = false;

            var co2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Libelle", "CoPrh_Libelle");
            co2.DataPropertyName = "CoPrh_Libelle";
            co2.HeaderText = Traduction.TradWord("Libellé");
            dgv.Columns.Add(co2);

            var co4 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Designation", "CoPrp_IntituleArt");
            co4.DataPropertyName = "CoPrp_IntituleArt";
            co4.HeaderText = Traduction.TradWord("Désignation");
            dgv.Columns.Add(co4);

            // Adds exactly one of the stock-minimum or average-monthly-consumption columns; any
            // other StockLevelManagement value adds neither, leaving Libelle, Designation,
            // Stockactu, QteCmd and QteRecu.
            if (stockLevelManagement == StockLevelManagement.WithoutConsumption)
            {
                var co6 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Stockmin", "OpThr_StockMin");
                co6.DataPropertyName = "OpThr_StockMin";
                dgv.Columns.Add(co6);
            }
            else if (stockLevelManagement == StockLevelManagement.WithConsumption)
            {
                var co8 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("ConsommationMensuelleMoyenne", "ConsommationMensuelleMoyenne");
                co8.DataPropertyName = "ConsommationMensuelleMoyenne";
                dgv.Columns.Add(co8);
            }

            var co7 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Stockactu", "OpThr_Stock");
            co7.DataPropertyName = "OpThr_Stock";
            dgv.Columns.Add(co7);

            // QteCmd is added before its properties are set; only this column and Reference get an
            // explicit width of 80.
            var co9 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("QteCmd", "CoPrna_QteCmd");
            dgv.Columns.Add(co9);
            co9.DataPropertyName = "CoPrna_QteCmd";
            co9.Width = 80;
            co9.HeaderText = Traduction.TradWord("Quantité cdée");

            var co12 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("QteRecu", "CoPrna_QteRecu");
            dgv.Columns.Add(co12);
            co12.DataPropertyName = "CoPrna_QteRecu";
            co12.HeaderText = Traduction.TradWord("Qté recue");
        }

        /// <summary>
        /// Rebuilds a filter grid for the chosen purchase-request filter kind.
        /// </summary>
        internal static void PurchaseRequestsFilter(SP_DataGridView dgv, PurchaseRequestFilter filter, DrawingStatusCollection drawingStatusCollec)
        {
            // Clearing first keeps repeated calls, for example when the user switches filter, from
            // stacking columns of the previous filter.
            dgv.ClearColumns();
            dgv.Function = Core.Base.Function.ReadOnlyFunction();

            // drawingStatusCollec is only used by the Project filter; a filter value that is
            // neither Project nor Contract leaves the grid with no columns.
            if (filter == PurchaseRequestFilter.Project)
                ProjectFilter(dgv, drawingStatusCollec);

            else if (filter == PurchaseRequestFilter.Contract)
                ContractFilter(dgv);
        }


        /// <summary>
        /// When readOnly is false, creation is allowed and deletion refused; bModification keeps
        /// the value ReadOnlyFunction gave it.
        /// </summary>
        internal static ValvoNia.Base.Function GetOrdersFunction(bool readOnly = false)
        {
            var function = Core.Base.Function.ReadOnlyFunction();

            if (!readOnly)
            {
                function.bCreation = true;
                function.bDelete = false;
            }
            return function;
        }

        /// <summary>
        /// When readOnly is false, all three flags are set to true; with readOnly true the object
        /// comes back as ReadOnlyFunction built it.
        /// </summary>
        internal static Core.Base.Function GetOrderDetailsFunction(bool readOnly = false)
        {
            var function = Core.Base.Function.ReadOnlyFunction();

            if (!readOnly)
            {
                function.bDelete = true;
                function.bCreation = true;
                function.bModification = true;
            }
            return function;
        }

        /// <summary>
        /// When readOnly is false, rows may be modified and deleted but not created.
        /// </summary>
        internal static Core.Base.Function GetAutoStockOutputToBeCheckedFunction(bool readOnly = false)
        {
            var function = Core.Base.Function.ReadOnlyFunction();

            if (!readOnly)
            {
                function.bDelete = true;
                function.bCreation = false;
                function.bModification = true;
            }
            return function;
        }

        /// <summary>
        /// When readOnly is false, only deletion is allowed; creation and modification are set to
        /// false.
        /// </summary>
        internal static Core.Base.Function GetAutoStockOutputFunction(bool readOnly = false)
        {
            var function = Core.Base.Function.ReadOnlyFunction();


            if (!readOnly)
            {
                function.bCreation = false;
                function.bDelete = true;
                function.bModification = false;
            }
            return function;
        }

        /// <summary>
        /// Takes no readOnly flag and sets all three flags to false on every call.
        /// </summary>
        internal static Core.Base.Function GetStockArticleOrderDetailsFunction()
        {
            var function = Core.Base.Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = false;

            return function;
        }

        /// <summary>
        /// Sets exactly the same flags as GetStockArticleOrderDetailsFunction.
        /// </summary>
        internal static Core.Base.Function GetStockArticleOrderDetailProjectsFunction()
        {
            var function = Core.Base.Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = false;

            return function;
        }

        /// <summary>
        /// Always allows modification only, with creation and deletion set to false.
        /// </summary>
        internal static Core.Base.Function GetOrderDetailsForDeliveryFunction()
        {
            var function = Core.Base.Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = true;
            return function;
        }

        /// <summary>
        /// Sets the same three flags as GetOrderDetailsForDeliveryFunction.
        /// </summary>
        internal static Core.Base.Function GetModificationOnlyFunction()
        {
            var function = Core.Base.Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = true;
            return function;
        }

        /// <summary>
        /// Same flags as GetAutoStockOutputToBeCheckedFunction: with readOnly false, modification
        /// and deletion are allowed and creation is not.
        /// </summary>
        internal static Core.Base.Function GetStorageThresholdFunction(bool readOnly = false)
        {
            var function = Core.Base.Function.ReadOnlyFunction();

            if (!readOnly)
            {
                function.bDelete = true;
                function.bCreation = false;
                function.bModification = true;
            }
            return function;
        }
    }
}
