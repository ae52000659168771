/*
 * Builds the column sets of three stock grids in the Windows Forms PLM screens: shipping-product
 * destocking, stock levels for shipped products, and storage thresholds. Each builder first
 * assigns the grid's Function, which holds the create/modify/delete permissions, and then adds
 * columns in the order they appear on screen. The columns bind to data by DataPropertyName, so the
 * data source assigned later must expose those exact property names. The StockLevelManagement mode
 * adds a location column only for Aucune or Stock; any other mode adds none. StorageThresholds
 * turns an Undefined unit into the default stock unit before the measure columns use it.
 */
using Core = ValvoNia;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Fnc;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;


namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Uses the supplied function, or the default destock function when none is passed, and
        /// then makes the grid non-editable. The Function assigned here decides below whether the
        /// ExistingItem column is plain text or a link, so it must be set before that check.
        /// </summary>
        internal static void ShippingProductDestock(SP_DataGridView dgv, Core.Base.Enums.StockLevelManagement stockLevelManagement, Function function = null)
        {
            dgv.Function = function ?? GetShippingProductDestockFunction();
            dgv.CanEditGrid = false;

            var codeArticle = SP_DataGridViewColumn.AddTextBoxColumn("CodeArticle", "Article");
            codeArticle.DataPropertyName = "CodeArticle";
            codeArticle.Name = "CodeArticle";
            dgv.Columns.Add(codeArticle);

            // Only Aucune and Stock add a column here; any other management mode skips straight to
            // the lot column.
            if (stockLevelManagement == Core.Base.Enums.StockLevelManagement.Aucune)
            {
                var numero = SP_DataGridViewColumn.AddTextBoxColumn("NUMERO", "N°Article");
                numero.DataPropertyName = "NUMERO";
                numero.Name = "NUMERO";
                dgv.Columns.Add(numero);
            }
            else if (stockLevelManagement == Core.Base.Enums.StockLevelManagement.Stock)
            {
                var codeEmplacement = SP_DataGridViewColumn.AddTextBoxColumn("Code_Stock", "Stock");
                codeEmplacement.DataPropertyName = "Code_Stock";
                codeEmplacement.Name = "Code_Stock";
                dgv.Columns.Add(codeEmplacement);
            }

            var codeLot = SP_DataGridViewColumn.AddTextBoxColumn("Code_Lot", "Lot");
            codeLot.DataPropertyName = "Code_Lot";
            codeLot.Name = "CodeLot";
            dgv.Columns.Add(codeLot);

            var qteReelle = SP_DataGridViewColumn.AddTextBoxColumn("Qte_Reel", "Qté réelle");
            qteReelle.DataPropertyName = "Qte_Reel";
            qteReelle.Name = "QteReelle";
            dgv.Columns.Add(qteReelle);

            var qteAcceptable = SP_DataGridViewColumn.AddTextBoxColumn("Qte_Acceptable", "Qté acceptable");
            qteAcceptable.DataPropertyName = "Qte_Acceptable";
            qteAcceptable.Name = "QteAcceptable";
            dgv.Columns.Add(qteAcceptable);

            var unite = SP_DataGridViewColumn.AddTextBoxColumn("Unite", "Unité");
            unite.DataPropertyName = "Unite";
            unite.Name = "Unite";
            dgv.Columns.Add(unite);

            // The column is keyed Qte_Liv but bound to Qte_Livree, while the QteLiv column at the
            // end is bound to Qte_Liv, so the two delivery-quantity columns show different
            // properties.
            var qteLivree = SP_DataGridViewColumn.AddTextBoxColumn("Qte_Liv", "Qté livraison");
            qteLivree.DataPropertyName = "Qte_Livree";
            qteLivree.Name = "QteLivree";
            dgv.Columns.Add(qteLivree);

            // A non-null function without modification rights gets a plain read-only text cell. A
            // null function, or one that allows modification, gets a clickable link instead. Both
            // variants are named ExistingItem and bound to Code_Lot, so code that looks the column
            // up by name finds it in either case.
            if (dgv.Function != null && !dgv.Function.bModification)
            {
                var existingItem = SP_DataGridViewColumn.AddTextBoxColumn("", "");
                existingItem.Width = 100;
                existingItem.HeaderText = string.Empty;
                existingItem.Name = "ExistingItem";
                existingItem.ReadOnly = true;
                existingItem.DataPropertyName = "Code_Lot";
                dgv.Columns.Add(existingItem);
            }
            else
            {
                // The link is always underlined and never switches to a visited colour, so every
                // row's link looks the same whatever the user has clicked.
                var existingItem = new DataGridViewLinkColumn();
                existingItem.Width = 100;
                existingItem.HeaderText = string.Empty;
                existingItem.Name = "ExistingItem";
                existingItem.TrackVisitedState = false;
                existingItem.ReadOnly = true;
                existingItem.LinkBehavior = LinkBehavior.AlwaysUnderline;
                existingItem.DataPropertyName = "Code_Lot";
                dgv.Columns.Add(existingItem);
            }

            var article = SP_DataGridViewColumn.AddTextBoxColumn("Article", "Désignation");
            // The header from the factory call is replaced with a translated one. For Reference
            // this also replaces the misspelled label passed to the factory.
            article.HeaderText = Traduction.TradWord("Désignation");
            article.DataPropertyName = "Article";
            article.Name = "Article";
            dgv.Columns.Add(article);


            var reference = SP_DataGridViewColumn.AddTextBoxColumn("Reference", "Référenec");
            reference.HeaderText = Traduction.TradWord("Référence");
            reference.DataPropertyName = "Reference";
            reference.Name = "Reference";
            dgv.Columns.Add(reference);

            // Repeats the mode-dependent column from the top of the grid with the same binding but
            // a different Name (NumeroArticle or CodeEmplacement). Each copy can therefore be
            // found separately by name, and both show the same value.
            if (stockLevelManagement == Core.Base.Enums.StockLevelManagement.Aucune)
            {
                var numeroArticle = SP_DataGridViewColumn.AddTextBoxColumn("NUMERO", "N°Article");
                numeroArticle.DataPropertyName = "NUMERO";
                numeroArticle.Name = "NumeroArticle";
                dgv.Columns.Add(numeroArticle);
            }
            else if (stockLevelManagement == Core.Base.Enums.StockLevelManagement.Stock)
            {
                var codeEmplacement = SP_DataGridViewColumn.AddTextBoxColumn("Code_Stock", "Stock");
                codeEmplacement.DataPropertyName = "Code_Stock";
                codeEmplacement.Name = "CodeEmplacement";
                dgv.Columns.Add(codeEmplacement);
            }

            var stockDefaut = SP_DataGridViewColumn.AddTextBoxColumn("Qte_Liv", "Qté livraison");
            // The translated header keeps the embedded newline, so the title is shown on two lines
            // when header wrapping is enabled.
            stockDefaut.HeaderText = Traduction.TradWord("Qté\nlivraison");
            stockDefaut.DataPropertyName = "Qte_Liv";
            stockDefaut.Name = "QteLiv";
            dgv.Columns.Add(stockDefaut);
        }

        /// <summary>
        /// Starts from the read-only function and turns off creation and deletion but turns on
        /// modification. Cells can be edited, but rows cannot be added or removed through the grid.
        /// </summary>
        internal static Function GetStockShippingProductStockLevelFunction()
        {
            Function function = Function.ReadOnlyFunction();
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = true;
            return function;
        }

        /// <summary>
        /// Always uses the stock-level function and has no override parameter, unlike the destock
        /// builder.
        /// </summary>
        internal static void StockShippingProductStockLevel(SP_DataGridView dgv, Core.Base.Enums.StockLevelManagement stockLevelManagement)
        {
            dgv.Function = GetStockShippingProductStockLevelFunction();

            var DescriptionCol = SP_DataGridViewColumn.AddTextBoxColumn("ArticleDescription", "Désignation");
            DescriptionCol.HeaderText = Traduction.TradWord("Désignation");
            DescriptionCol.DataPropertyName = ("ArticleDescription");
            DescriptionCol.Name = "ArticleDescription";
            dgv.Columns.Add(DescriptionCol);

            var refCodeArt = SP_DataGridViewColumn.AddTextBoxColumn("RefCodeArt", "Code article");
            refCodeArt.HeaderText = Traduction.TradWord("Code article");
            refCodeArt.DataPropertyName = ("RefCodeArt");
            refCodeArt.Name = "RefCodeArt";
            dgv.Columns.Add(refCodeArt);

            // In Aucune mode the grid shows a location code (CODE_EMPL); in Stock mode it shows
            // the stock code. The destock grid shows the article number in Aucune mode instead.
            if (stockLevelManagement == Core.Base.Enums.StockLevelManagement.Aucune)
            {
                var refCodeEmpl = SP_DataGridViewColumn.AddTextBoxColumn("CODE_EMPL", "Code d'emplacement");
                refCodeEmpl.DataPropertyName = ("CODE_EMPL");
                refCodeEmpl.Name = "CodeEmpl";
                dgv.Columns.Add(refCodeEmpl);
            }
            else if (stockLevelManagement == Core.Base.Enums.StockLevelManagement.Stock)
            {
                var refCodeStock = SP_DataGridViewColumn.AddTextBoxColumn("Code_Stock", "Code stock");
                refCodeStock.DataPropertyName = ("Code_Stock");
                refCodeStock.Name = "CodeStock";
                dgv.Columns.Add(refCodeStock);
            }

            var refQte = SP_DataGridViewColumn.AddTextBoxColumn("Qté", "Qté");
            refQte.HeaderText = Traduction.TradWord("Qté");
            refQte.DataPropertyName = ("Qté");
            refQte.Name = "Qte";
            dgv.Columns.Add(refQte);

            // Created with the same key as the quantity column, but its header is replaced and it
            // binds to QteStock. It therefore shows the stock on hand next to the quantity, and
            // the distinct Name QteStock keeps the two apart.
            var refQteStock = SP_DataGridViewColumn.AddTextBoxColumn("Qté", "Qté");
            refQteStock.HeaderText = Traduction.TradWord("Qté en stock");
            refQteStock.DataPropertyName = ("QteStock");
            refQteStock.Name = "QteStock";
            dgv.Columns.Add(refQteStock);
        }

        /// <summary>
        /// Leaves any defined unit as it is; Undefined becomes Param.DefaultStockUnit. For example,
        /// Undefined yields the default unit and any other value is returned unchanged.
        /// </summary>
        private static Core.Base.Enums.Unite ResolveDisplayUnit(Core.Base.Enums.Unite unit)
        {
            return unit == Core.Base.Enums.Unite.Undefined ? Param.DefaultStockUnit : unit;
        }

        /// <summary>
        /// The function comes from the readOnly flag. The New button is shown in the bar. Optional
        /// parameters add the status and stock-code columns. displayUnit must be resolved before
        /// the two measure columns are created, because both copy it into their Unite.
        /// </summary>
        internal static void StorageThresholds(SP_DataGridView dgv, Core.Base.Enums.Unite displayUnit = Core.Base.Enums.Unite.Undefined, ImageList ilCheckBoxImages = null, bool showStockArticle = false, bool readOnly = false)
        {
            dgv.Function = GetStorageThresholdFunction(readOnly);
            dgv.EnableButtonNewInBar = true;
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;

            // Without this, the default Undefined would reach the measure columns, and they would
            // show no real unit.
            displayUnit = ResolveDisplayUnit(displayUnit);

            #region Statut
            // dgcStatut
            if (ilCheckBoxImages != null)
            {
                var dgcStatut = new DataGridViewCheckBoxXColumn();

                dgcStatut.Checked = false;
                dgcStatut.CheckState = System.Windows.Forms.CheckState.Unchecked;
                dgcStatut.DataPropertyName = "IsActive";
                dgcStatut.HeaderText = string.Empty;
                dgcStatut.Name = "dgcStatut";

                dgcStatut.CheckBoxImageChecked = ilCheckBoxImages.Images["Check"];
                dgcStatut.CheckValueChecked = true;
                dgcStatut.CheckBoxImageUnChecked = ilCheckBoxImages.Images["Uncheck"];
                dgcStatut.CheckValueUnchecked = false;

                dgcStatut.ToolTipText = Traduction.TradWord("Active");
                dgcStatut.ReadOnly = false;
                dgcStatut.Width = 24;
                dgcStatut.ThreeState = false;
                dgcStatut.Frozen = true;
                dgcStatut.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dgv.Columns.Add(dgcStatut);
            }
            #endregion
            #region Code Stock
            // Added only on request. It has no explicit Name, so any code that looks it up must
            // use whatever name the factory assigns.
            if (showStockArticle)
            {
                var dgcCodeStock = SP_DataGridViewColumn.AddTextBoxColumn("Code_Stock", "Code stock");
                dgcCodeStock.HeaderText = Traduction.TradWord("Code stock");
                dgcCodeStock.DataPropertyName = "Code_Stock";
                dgv.Columns.Add(dgcCodeStock);
            }
            #endregion
            #region Code Emplacement
            // The header says location code, but the column is keyed, named and bound to
            // CodeArticle, so it shows the article code property.
            var dgcCodeEmplacement = SP_DataGridViewColumn.AddTextBoxColumn("CodeArticle", "Code emplacement", true);

            dgcCodeEmplacement.DataPropertyName = "CodeArticle";
            dgcCodeEmplacement.Name = "CodeArticle";

            dgv.Columns.Add(dgcCodeEmplacement);

            var dgcArticle = SP_DataGridViewColumn.AddTextBoxColumn("Article", "Article", true);

            dgcArticle.DataPropertyName = "Article";
            dgcArticle.Name = "Article";

            dgv.Columns.Add(dgcArticle);
            #endregion
            #region StockNominal

            // Nominal stock is a decimal measure shown with the resolved unit, and it does not
            // accept null. The minimum below uses the same setup but accepts null, so only the
            // minimum can be left empty.
            var dgcStockNominal = SP_DataGridViewColumn.AddTextBoxMesureColumn("Stock_nominal", "Stock nominal");

            dgcStockNominal.HeaderText = Traduction.TradWord("Stock nominal");
            dgcStockNominal.DataPropertyName = "Stock_nominal";
            dgcStockNominal.Type = Core.Base.Enums.MeasurementType.Decimal;

            dgcStockNominal.AffichageUnite = true;
            dgcStockNominal.Unite = displayUnit;
            dgcStockNominal.Width = 80;

            dgcStockNominal.ReadOnly = false;
            dgcStockNominal.SupportNullValue = false;

            dgv.Columns.Add(dgcStockNominal);
            #endregion
            #region StockMinimum

            var dgcStockMinimum = SP_DataGridViewColumn.AddTextBoxMesureColumn("Stock_minimum", "Stock minimum");

            dgcStockMinimum.HeaderText = Traduction.TradWord("Stock minimum");
            dgcStockMinimum.DataPropertyName = "Stock_minimum";
            dgcStockMinimum.Type = Core.Base.Enums.MeasurementType.Decimal;

            dgcStockMinimum.AffichageUnite = true;
            dgcStockMinimum.Unite = displayUnit;
            dgcStockMinimum.Width = 80;

            dgcStockMinimum.ReadOnly = false;
            dgcStockMinimum.SupportNullValue = true;

            dgv.Columns.Add(dgcStockMinimum);
            #endregion
            #region TempsApprovisionnement

            // Lead time in days is an integer from 0 to 99999 that may be left empty; the clear
            // button resets it to empty.
            var dgcTempsApprovisionnement = SP_DataGridViewColumn.AddNullableIntegerInputColumn("Temps_approvisionnement_J", "Temps d'appro (J)", false);

            dgcTempsApprovisionnement.HeaderText = Traduction.TradWord("Temps d'appro (J)");
            dgcTempsApprovisionnement.DataPropertyName = "Temps_approvisionnement_J";

            dgcTempsApprovisionnement.MinValue = 0;
            dgcTempsApprovisionnement.MaxValue = 99999;

            dgcTempsApprovisionnement.AllowEmptyState = true;
            dgcTempsApprovisionnement.ButtonClearVisible = true;

            dgv.Columns.Add(dgcTempsApprovisionnement);
            #endregion
            #region StockMaximum
            // Unlike the nominal and minimum values, maximum stock is a plain integer with no unit
            // shown. It is limited to 0 to 9999999 and may be cleared to empty.
            var dgcStockMaximum = SP_DataGridViewColumn.AddNullableIntegerInputColumn("Stock_maximum", "Stock maximum", false);

            dgcStockMaximum.HeaderText = Traduction.TradWord("Stock maximum");
            dgcStockMaximum.DataPropertyName = "Stock_maximum";

            dgcStockMaximum.MinValue = 0;
            dgcStockMaximum.MaxValue = 9999999;

            dgcStockMaximum.AllowEmptyState = true;
            dgcStockMaximum.ButtonClearVisible = true;

            dgv.Columns.Add(dgcStockMaximum);
            #endregion
        }
    }
}
