/*
 * Builds the column layouts and permission Function objects for several stock and purchase-request
 * grids. Each column builder creates text, image or checkbox columns through
 * SP_DataGridViewColumn, binds each one to a row property through DataPropertyName, and adds them
 * in display order. StockArticle and WebApiCockpit first clear the grid and install a read-only
 * Function with creation switched on, while PurchaseRequests picks its Function from a readOnly
 * flag and PurchaseRequestStatuses leaves both the Function and any existing columns as they are.
 * GetPurchaseRequestsFunction, GetStockArticlePurchaseRequestDetailsFunction and
 * GetPurchaseRequestDetailsFunction each start from Function.ReadOnlyFunction() and then set the
 * bCreation, bDelete and bModification flags.
 */
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Rebuilds the stock article grid from nothing. The optional columns change the layout:
        /// with both flags true the grid gets 8 columns (lock, Article, Quantité, Emplacement, Lot,
        /// minimum, substitute, maximum), and with both false it gets 6.
        /// </summary>
        public static void StockArticle(SP_DataGridView dgv, bool isProductManagementEnabled, bool withThresholdFlag = false)
        {
            DataGridViewColumn column;
            var function = Function.ReadOnlyFunction();

            // Starts from the read-only function and enables only creation, so the grid allows new
            // rows while the other rights stay as ReadOnlyFunction sets them.
            function.bCreation = true;
            dgv.Function = function;

            // Clearing before adding means a second call on the same grid replaces the layout
            // instead of appending a duplicate set of columns.
            dgv.ClearColumns();

            if (withThresholdFlag)
            {
                // Added first, straight after the clear, and frozen, so the lock image stays at
                // the left edge when the grid scrolls horizontally.
                column = SP_DataGridViewColumn.AddImageColumn("", SP_ImageColumnType.Lock, true);
                column.Frozen = true;
                column.ToolTipText = Traduction.TradWord("Article verrouillé");
                dgv.Columns.Add(column);
            }

            column = SP_DataGridViewColumn.AddTextBoxColumn("Article", SP_TypeCheck.isText);
            column.DataPropertyName = "ArticleXref";
            dgv.SetColumnRecherche(column);
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Quantité", SP_TypeCheck.isText);
            // The quantity columns bind to string properties (strQuantite, strQuantiteMin,
            // strQuantiteMax) and use the text type check, so the grid shows each value as the
            // string the row provides.
            column.DataPropertyName = "strQuantite";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Emplacement", SP_TypeCheck.isText);
            column.DataPropertyName = "Emplacement";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Lot", SP_TypeCheck.isText);
            column.DataPropertyName = "Lot";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Quantité minimale", SP_TypeCheck.isText);
            column.DataPropertyName = "strQuantiteMin";
            dgv.Columns.Add(column);

            // The substitute article column sits between the minimum and maximum quantity columns
            // only when product management is enabled; otherwise maximum follows minimum directly.
            if (isProductManagementEnabled)
            {
                column = SP_DataGridViewColumn.AddTextBoxColumn("Article de substitution", SP_TypeCheck.isText);
                column.DataPropertyName = "SubstituteArticleXref";
                dgv.Columns.Add(column);
            }

            column = SP_DataGridViewColumn.AddTextBoxColumn("Quantité maximale", SP_TypeCheck.isText);
            column.HeaderText = Traduction.TradWord("Quantité maximale");
            column.DataPropertyName = "strQuantiteMax";
            dgv.Columns.Add(column);
        }

        /// <summary>
        /// Rebuilds the cockpit grid with the same clear-then-add order and creation-enabled
        /// read-only function as StockArticle. Each column's name matches its bound property, and
        /// the visible header comes from a translated word.
        /// </summary>
        public static void WebApiCockpit(SP_DataGridView dgv)
        {
            DataGridViewColumn column;
            var function = Function.ReadOnlyFunction();

            function.bCreation = true;
            dgv.Function = function;

            dgv.ClearColumns();

            // First column, integer input with an empty header, bound to
            // E3PlmpReservationEchantillon.
            column = SP_DataGridViewColumn.AddIntegerInputColumn("imageReservee", "", false);
            column.DataPropertyName = "E3PlmpReservationEchantillon";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("E3PlmsRerex", "", true);
            column.HeaderText = Traduction.TradWord("Référence");
            column.DataPropertyName = "E3PlmsRerex";
            dgv.SetColumnRecherche(column);
            dgv.Columns.Add(column);

            // The three image columns are each bound to a property of the same name as the column,
            // with a translated header set afterwards.
            column = SP_DataGridViewColumn.AddImageColumn("imgCdeAchat", SP_ImageColumnType.ComSupply, "", true, 100);
            column.HeaderText = Traduction.TradWord("Commande(s) d'achats");
            column.DataPropertyName = "imgCdeAchat";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddImageColumn("imgCdeFabri", SP_ImageColumnType.ComManuf, "", true, 100);
            column.HeaderText = Traduction.TradWord("Commande(s) de fabrications");
            column.DataPropertyName = "imgCdeFabri";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddImageColumn("ImageSolrozo", SP_ImageColumnType.StockItem, "", true, 100);
            column.HeaderText = Traduction.TradWord("Référence Stock");
            column.DataPropertyName = "ImageSolrozo";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("E3CkIntAcheteur", "");
            column.HeaderText = Traduction.TradWord("Acheteur");
            column.DataPropertyName = "E3CkIntAcheteur";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("E3PlmsModif1", "");
            column.HeaderText = Traduction.TradWord("Modificateur");
            column.DataPropertyName = "E3PlmsModif1";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("E3PlmsPrefer", "");
            column.HeaderText = Traduction.TradWord("Emplacement(s) favori(s)");
            column.DataPropertyName = "E3PlmsPrefer";
            dgv.Columns.Add(column);
        }

        /// <summary>
        /// Get function to display purchase requests
        /// </summary>
        /// <returns>Function</returns>
        internal static Function GetPurchaseRequestsFunction()
        {
            // Read-only function with only creation enabled, the same combination StockArticle and
            // WebApiCockpit install.
            var function = Function.ReadOnlyFunction();

            function.bCreation = true;
            return function;
        }

        /// <summary>
        /// Get function to display stock article purchase request details
        /// </summary>
        /// <returns>Function</returns>
        internal static Function GetStockArticlePurchaseRequestDetailsFunction()
        {
            var function = Function.ReadOnlyFunction();

            // All three rights are set to false explicitly, so the result does not depend on which
            // of them ReadOnlyFunction already enables.
            function.bCreation = false;
            function.bDelete = false;
            function.bModification = false;

            return function;
        }

        /// <summary>
        /// Get function to display purchase request details
        /// </summary>
        /// <param name="readOnly">false by default, if true only allowed to view purchase request details</param>
        /// <returns>Function</returns>
        internal static Function GetPurchaseRequestDetailsFunction(bool readOnly = false)
        {
            var function = Function.ReadOnlyFunction();

            // With readOnly true the read-only function is returned unchanged; otherwise creation,
            // deletion and modification are all switched on.
            if (!readOnly)
            {
                function.bCreation = true;
                function.bDelete = true;
                function.bModification = true;
            }

            return function;
        }

        /// <summary>
        /// Build columns to display stock article purchase requests
        /// </summary>
        /// <param name="dgv">Datagridview</param>
        /// <param name="stockLevelManagement">Stock levels management</param>
        /// <param name="readOnly">Read only</param>
        internal static void PurchaseRequests(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool readOnly = false)
        {
            DataGridViewColumn column;

            // Unlike StockArticle, this method never calls ClearColumns, so its columns are
            // appended after whatever the grid already holds.
            if (readOnly == true) { dgv.Function = Function.ReadOnlyFunction(); }
            else { dgv.Function = GetPurchaseRequestsFunction(); }

            column = SP_DataGridViewColumn.AddImageColumn("imgIcon", SP_ImageColumnType.Article, true);
            dgv.Columns.Add(column);

            // Kept in its own variable because it is registered with SetColumnRecherche and the
            // hide-column context menu only after all other columns are added.
            DataGridViewColumn columnPurchaseRequest = SP_DataGridViewColumn.AddTextBoxColumn("Approvisionnement", SP_TypeCheck.isText);
            columnPurchaseRequest.HeaderText = Traduction.TradWord("Approvisionnement");
            columnPurchaseRequest.DataPropertyName = "PurchaseRequestXref";
            dgv.Columns.Add(columnPurchaseRequest);

            // quantité minimale
            if (stockLevelManagement == StockLevelManagement.Mono)
            {
                // Mono adds the minimum quantity column and Multi adds the multi-dimension article
                // column in the same position. Any other value adds neither, giving 5 columns
                // instead of 6.
                column = SP_DataGridViewColumn.AddTextBoxColumn("Quantité minimale", SP_TypeCheck.isText);
                column.DataPropertyName = "strMinimumQuantity";
                dgv.Columns.Add(column);
            }
            else if (stockLevelManagement == StockLevelManagement.Multi)
            {
                DataGridViewTextBoxColumn columnMultiUnitArticle = SP_DataGridViewColumn.AddTextBoxColumn("Article Multi-dimensions", SP_TypeCheck.isText);
                columnMultiUnitArticle.DataPropertyName = "MultiUnitArticleXref";
                dgv.Columns.Add(columnMultiUnitArticle);
            }

            column = SP_DataGridViewColumn.AddTextBoxColumn("MotifDemande", SP_TypeCheck.isText);
            column.DataPropertyName = "MotifDemande";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Activite", SP_TypeCheck.isText);
            column.HeaderText = Traduction.TradWord("Activité");
            column.DataPropertyName = "Activite";
            dgv.Columns.Add(column);

            // The only column here with a fixed width (100).
            DataGridViewTextBoxColumn columnCommented = SP_DataGridViewColumn.AddTextBoxColumn("Commented", SP_TypeCheck.isText);
            columnCommented.HeaderText = Traduction.TradWord("Commented");
            columnCommented.DataPropertyName = "Commented";
            columnCommented.Width = 100;
            dgv.Columns.Add(columnCommented);

            dgv.SetColumnRecherche(columnPurchaseRequest);
            dgv.SetColumnContextMenu_HideColumn(columnPurchaseRequest);
        }

        /// <summary>
        /// Build columns to display purchase request statuses
        /// </summary>
        /// <param name="dgv">Datagridview</param>
        internal static void PurchaseRequestStatuses(SP_DataGridView dgv)
        {
            // Sets no Function and clears no columns; the caller must prepare the grid, since
            // these columns are appended to any already present.
            DataGridViewColumn column;

            column = SP_DataGridViewColumn.AddTextBoxColumn("Flag", SP_TypeCheck.isText);
            column.HeaderText = Traduction.TradWord("Flag");
            // The Flag column shows the IsPlmpClosed property as text.
            column.DataPropertyName = "IsPlmpClosed";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Libellé de Statut", SP_TypeCheck.isText);
            column.HeaderText = Traduction.TradWord("Libellé de Statut");
            column.DataPropertyName = "LibelleCodeStatut";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Code statut", SP_TypeCheck.isText);
            column.DataPropertyName = "CodeStatut";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Sens statut", SP_TypeCheck.isText);
            column.DataPropertyName = "StatutDirection";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Logique statut", SP_TypeCheck.isText);
            column.DataPropertyName = "StatutType";
            dgv.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("Sélection", SP_TypeCheck.isText);
            column.HeaderText = Traduction.TradWord("_");
            column.DataPropertyName = "Selection";
            dgv.Columns.Add(column);

            // Bound to CodeRang and added last, after the selection column.
            var columnCodeRang = SP_DataGridViewColumn.AddTextBoxColumn("Code Rang", SP_TypeCheck.isText);
            columnCodeRang.HeaderText = Traduction.TradWord("Code Rang");
            columnCodeRang.DataPropertyName = "CodeRang";
            dgv.Columns.Add(columnCodeRang);
        }

        /// <summary>
        /// Build columns to display purchase request details for import method
        /// </summary>
        /// <param name="dgv">Datagridview</param>
        /// <param name="ilCheckBoxImages">Image list for checkbox images</param>
        internal static void PurchaseRequestDetailsForImport(SP_DataGridView dgv, bool isProductManagementEnabled, bool readOnly = false, ImageList ilCheckBoxImages = null, Unite displayUnit = Unite.Undefined)
        {
            // Reuses PurchaseRequestDetails for the base layout, then adds a selection checkbox
            // and switches the grid to editing. The fixed true arguments are passed positionally,
            // so their order must match PurchaseRequestDetails' parameters.
            DataGridViewCheckBoxXColumn checkBoxColumn;

            PurchaseRequestDetails(dgv, true, isProductManagementEnabled, readOnly, displayUnit, true);

            // Two-state checkbox bound to blnSlct: a checked box writes true and an unchecked one
            // writes false.
            checkBoxColumn = new DataGridViewCheckBoxXColumn();
            checkBoxColumn.ThreeState = false;
            checkBoxColumn.Checked = false;
            checkBoxColumn.CheckState = CheckState.Unchecked;
            checkBoxColumn.CheckValueChecked = true;
            // With no image list passed, the null-conditional access leaves both checkbox images
            // null instead of throwing.
            checkBoxColumn.CheckBoxImageChecked = ilCheckBoxImages?.Images["SelectionOn"];
            checkBoxColumn.CheckValueUnchecked = false;
            checkBoxColumn.CheckBoxImageUnChecked = ilCheckBoxImages?.Images["SelectionOff"];
            checkBoxColumn.Width = 24;
            checkBoxColumn.DataPropertyName = "blnSlct";
            checkBoxColumn.Name = "Slect";
            // Editable even when readOnly is true, so rows can still be selected for import.
            checkBoxColumn.ReadOnly = false;
            checkBoxColumn.Frozen = true;
            checkBoxColumn.HeaderText = string.Empty;
            checkBoxColumn.ToolTipText = Traduction.TradWord("Gérer la ligne");
            // Inserted at index 0 after the base columns exist, so the frozen selection column is
            // the leftmost column and stays visible while scrolling.
            dgv.Columns.Insert(0, checkBoxColumn);

            // Assigned after the base columns are built, so whatever Function the earlier
            // PurchaseRequestDetails call left on the grid is overwritten.
            dgv.Function = GetModificationOnlyFunction();
            // Hides the new-row button in the bar.
            dgv.EnableButtonNewInBar = false;
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;
        }
    }
}
