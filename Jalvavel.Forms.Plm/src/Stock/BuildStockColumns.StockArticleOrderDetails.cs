/*
 * Sets up three stock grids by adding columns to an SP_DataGridView in the order they are
 * displayed, each column bound through DataPropertyName to a field of the rows later shown. Each
 * method first assigns the grid's Function, either from a local helper or from the caller, and
 * then appends its columns. The StockLevelManagement value decides which project-code, order-date
 * or measure columns appear, and values other than NoManaged and MinQty add none of them. Most
 * quantities are shown with SPTextBoxMesureColumn, using Param.Unite and the Distance measurement
 * type.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Classe spécifique pour les fiches de stock.
    /// </summary>
    internal static partial class BuildStockColumns
    {

        /// <summary>
        /// Builds a view-only grid of article order details: reference, name, order date, an
        /// optional project code, unit price, ordered quantity, and a quantity-per-unit measure
        /// column.
        /// </summary>
        internal static void StockArticleOrderDetails(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            
            DataGridViewColumn col;
            dgv.Function = GetStockArticleOrderDetailsFunction();
            // These three settings together make the grid view-only: the bar offers no new or
            // delete button and cells cannot be edited.
            dgv.EnableButtonNewInBar = false;
            dgv.CanEditGrid = false;
            dgv.EnableButtonSupprInBar = false;

            col = SP_DataGridViewColumn.AddTextBoxColumn("Cst_ArticleCode", "150");
            col.HeaderText = Traduction.TradWord("Référence");
            col.DataPropertyName = "Cst_ArticleCode";
            dgv.Columns.Add(col);

            col = SP_DataGridViewColumn.AddTextBoxColumn("Cst_ArticleName", "300");
            col.HeaderText = Traduction.TradWord("Désignation");
            col.DataPropertyName = "Cst_ArticleName";
            dgv.Columns.Add(col);

            col = SP_DataGridViewColumn.AddTextBoxColumn("Stock_OrderDate", "100");
            col.HeaderText = Traduction.TradWord("Date commande");
            col.DataPropertyName = "Stock_OrderDate";
            // Width is set to 80 after the helper has built the column, so 80 is the width in
            // effect when the column is added, whatever the helper did with its "100" argument.
            col.Width = 80;
            dgv.Columns.Add(col);

            // NoManaged and MinQty both add the same ProjectCode column; for any other management
            // mode the grid has no project column and unit price follows the order date directly.
            if(stockLevelManagement == StockLevelManagement.NoManaged)
            {
                col = SP_DataGridViewColumn.AddTextBoxColumn("ProjectCode", "100");
                col.DataPropertyName = "ProjectCode";
                dgv.Columns.Add(col);
            }
            else if(stockLevelManagement == StockLevelManagement.MinQty)
            {
                col = SP_DataGridViewColumn.AddTextBoxColumn("ProjectCode", "100");
                col.DataPropertyName = "ProjectCode";
                dgv.Columns.Add(col);
            }

            col = SP_DataGridViewColumn.AddTextBoxColumn("Est_PrixUnitaire", "100");
            col.HeaderText = Traduction.TradWord("Prix unit.");
            col.DataPropertyName = "Est_PrixUnitaire";
            dgv.Columns.Add(col);

            col = SP_DataGridViewColumn.AddTextBoxColumn("Stat_OrderQty", "100");
            col.HeaderText = Traduction.TradWord("Qté commandée");
            col.DataPropertyName = "Stat_OrderQty";
            dgv.Columns.Add(col);

            SPTextBoxMesureColumn txtbmc = SP_DataGridViewColumn.AddTextBoxMesureColumn("Est_OrderQty", "");
            // The header is built from two separately translated words joined by a slash, so each
            // part follows the current language on its own.
            txtbmc.HeaderText = Traduction.TradWord("Qté")+ "/"+ Traduction.TradWord("U");
            txtbmc.Name = "Est_OrderQty";
            txtbmc.Unite = Param.Unite;
            txtbmc.AffichageUnite = true;
            txtbmc.Type = MeasurementType.Distance;
            txtbmc.VideSiZero = false;
            txtbmc.DataPropertyName = "Est_OrderQty";
            // The quantity is shown with the unit from Param.Unite as a distance measurement and
            // cannot be edited.
            txtbmc.ReadOnly = true;
            dgv.Columns.Add(txtbmc);

        }

        /// <summary>
        /// Builds a non-editable grid of project lines for an article order: an alert image, an
        /// order date whose source field depends on the management mode, the ordered quantity and
        /// its measure.
        /// </summary>
        internal static void StockArticleOrderDetailProjects(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            
            DataGridViewColumn col;
            dgv.Function = GetStockArticleOrderDetailProjectsFunction();
            dgv.CanEditGrid = false;

            col = SP_DataGridViewColumn.AddImageColumn("Alert", SP_ImageColumnType.done, true);
            dgv.Columns.Add(col);

            // The date comes from Stock_OrderDate under NoManaged and from Com_OrderDate under
            // MinQty; with any other mode no date column is added, so the ordered quantity follows
            // the alert image.
            if (stockLevelManagement == StockLevelManagement.NoManaged)
            {
                col = SP_DataGridViewColumn.AddTextBoxColumn("Stock_OrderDate", "100");
                col.DataPropertyName = "Stock_OrderDate";
                dgv.Columns.Add(col);
            }
            else if(stockLevelManagement == StockLevelManagement.MinQty)
            {
                col = SP_DataGridViewColumn.AddTextBoxColumn("Com_OrderDate", "100");
                col.DataPropertyName = "Com_OrderDate";
                dgv.Columns.Add(col);
            }

            col = SP_DataGridViewColumn.AddTextBoxColumn("Stat_OrderQty", "100");
            col.DataPropertyName = "Stat_OrderQty";
            dgv.Columns.Add(col);

            col = SP_DataGridViewColumn.AddTextBoxColumn("Stat_OrderMesure", "50");
            col.HeaderText = Traduction.TradWord("Mesure");
            col.DataPropertyName = "Stat_OrderMesure";
            dgv.Columns.Add(col);

        }

        /// <summary>
        /// Builds the grid of stock outputs awaiting validation: a frozen check box and article
        /// columns, prices, hidden-purpose identifier columns, quantities, partner, a link or text
        /// column and the measure columns chosen by the management mode.
        /// </summary>
        internal static void StockOutputsToBeChecked(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool readOnly = false, Function function = null, ImageList ilCheckBoxImages = null)
        {
            DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn dgvCheckBoxColumn;
            DataGridViewColumn column;

            // A caller-supplied Function takes precedence; readOnly is only used to build the
            // default Function, so passing a function makes readOnly have no effect here.
            dgv.Function = function ?? GetAutoStockOutputToBeCheckedFunction(readOnly);

            #region DataGridViewCheckBoxXColumn btnValider
            // The check box column is the only column in this method set to ReadOnly = false, so
            // it is where the user can tick outputs to validate, with checked and unchecked mapped
            // to true and false.
            dgvCheckBoxColumn = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            dgvCheckBoxColumn.Checked = false;
            dgvCheckBoxColumn.CheckState = CheckState.Unchecked;
            dgvCheckBoxColumn.Name = "btnValider";
            dgvCheckBoxColumn.HeaderText = string.Empty;
            dgvCheckBoxColumn.ThreeState = false;
            dgvCheckBoxColumn.DataPropertyName = "btnValider";
            dgvCheckBoxColumn.Width = 24;
            dgvCheckBoxColumn.ToolTipText = Traduction.TradWord("Valider");
            dgvCheckBoxColumn.ReadOnly = false;
            dgvCheckBoxColumn.Frozen = true;
            dgvCheckBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCheckBoxColumn.CheckValueChecked = true;
            dgvCheckBoxColumn.CheckValueUnchecked = false;
            // With no image list the null-conditional leaves both check box images null, so the
            // column draws without the valider24 and questionMark16 images.
            dgvCheckBoxColumn.CheckBoxImageChecked = ilCheckBoxImages?.Images["valider24"];
            dgvCheckBoxColumn.CheckBoxImageUnChecked = ilCheckBoxImages?.Images["questionMark16"];
            dgv.Columns.Add(dgvCheckBoxColumn);
            // Resizable is set after the column is added to the grid, so the setting applies to
            // the column as it sits in dgv.Columns.
            dgvCheckBoxColumn.Resizable = DataGridViewTriState.False;
            #endregion

            #region Column CstArticleCode
            column = SP_DataGridViewColumn.AddTextBoxColumn("Cst_ArticleCode", "150");
            column.HeaderText = Traduction.TradWord("Référence");
            column.DataPropertyName = "Cst_ArticleCode";
            column.Name = "Cst_ArticleCode";
            dgv.Columns.Add(column);
            // The check box, reference and designation columns are the first three added and all
            // frozen, so they stay on the left while the remaining columns scroll horizontally.
            column.Frozen = true;
            #endregion

            #region Column CstArticleName
            column = SP_DataGridViewColumn.AddTextBoxColumn("Cst_ArticleName", "300");
            column.HeaderText = Traduction.TradWord("Désignation");
            column.DataPropertyName = "Cst_ArticleName";
            // Width is forced to 120 after creation, so this column is narrower than the "300"
            // passed to the helper would suggest.
            column.Width = 120;
            dgv.Columns.Add(column);
            column.Frozen = true;
            #endregion

            #region Column UnitPrice
            column = SP_DataGridViewColumn.AddTextBoxColumn("Est_PrixUnitaire", "120");
            column.HeaderText = Traduction.TradWord("Px unitaire")+" HT";
            column.DataPropertyName = "Est_PrixUnitaire";
            column.Width = 120;
            dgv.Columns.Add(column);
            #endregion

            #region Column StockArticleOrderId
            // These three columns bind the order, project calendar and supplier identifiers, so
            // each row keeps those values in its cells alongside the displayed data.
            column = SP_DataGridViewColumn.AddTextBoxColumn("Stock_ArticleOrderId", "");
            column.DataPropertyName = "Stock_ArticleOrderId";
            dgv.Columns.Add(column);
            #endregion

            #region Column StockArticleProjectCalendarId
            column = SP_DataGridViewColumn.AddTextBoxColumn("Stock_ArticleProjectCalendarId", "");
            column.DataPropertyName = "Stock_ArticleProjectCalendarId";
            dgv.Columns.Add(column);
            #endregion

            #region Column Stock_SupplierId
            column = SP_DataGridViewColumn.AddTextBoxColumn("Stock_SupplierId", "");
            column.DataPropertyName = "Stock_SupplierId";
            dgv.Columns.Add(column);
            #endregion

            #region Column ProjectCode
            // As in the order details grid, NoManaged and MinQty add the same ProjectCode column
            // and any other mode adds none.
            if (stockLevelManagement == StockLevelManagement.NoManaged)
            {
                column = SP_DataGridViewColumn.AddTextBoxColumn("ProjectCode", "100");
                column.DataPropertyName = "ProjectCode";
                dgv.Columns.Add(column);
            }
            else if (stockLevelManagement == StockLevelManagement.MinQty)
            {
                column = SP_DataGridViewColumn.AddTextBoxColumn("ProjectCode", "100");
                column.DataPropertyName = "ProjectCode";
                dgv.Columns.Add(column);
            }
            #endregion

            #region Column Mesure
            SPTextBoxMesureColumn txtbmc = SP_DataGridViewColumn.AddTextBoxMesureColumn("Cst_Mesure", "");
            txtbmc.HeaderText = Traduction.TradWord("Mesure");
            txtbmc.Name = "Cst_Mesure";
            txtbmc.Unite = Param.Unite;
            txtbmc.AffichageUnite = true;
            txtbmc.Type = MeasurementType.Distance;
            txtbmc.VideSiZero = false;
            txtbmc.DataPropertyName = "Cst_Mesure";
            txtbmc.ReadOnly = true;
            dgv.Columns.Add(txtbmc);
            #endregion

            #region Column OrderQty
            SPTextBoxMesureColumn txtbmc_OrderQty = SP_DataGridViewColumn.AddTextBoxMesureColumn("Est_OrderQty", "");
            txtbmc_OrderQty.HeaderText = Traduction.TradWord("Qté / U");
            // VideSiZero is true for this quantity column, whereas the Cst_Mesure column above
            // keeps it false.
            txtbmc_OrderQty.VideSiZero = true; 
            txtbmc_OrderQty.Name = "Est_OrderQty";
            txtbmc_OrderQty.Unite = Param.Unite;
            txtbmc_OrderQty.AffichageUnite = true;
            txtbmc_OrderQty.Type = MeasurementType.Distance;
            txtbmc_OrderQty.DataPropertyName = "Est_OrderQty";
            txtbmc_OrderQty.ReadOnly = true;
            dgv.Columns.Add(txtbmc_OrderQty);
            #endregion

            #region Column PrivoderName
            column = SP_DataGridViewColumn.AddTextBoxColumn("CompanyPartnerName", "200");
            column.HeaderText = Traduction.TradWord("Partenaire");
            column.DataPropertyName = "CompanyPartnerName";
            column.Name = "CompanyPartnerName";
            dgv.Columns.Add(column);
            #endregion

            #region Column RestToAlimStock
            column = SP_DataGridViewColumn.AddTextBoxColumn("RestToAlimStock", "120");
            column.HeaderText = Traduction.TradWord("Qté à alimenter");
            column.DataPropertyName = "RestToAlimStock";
            column.Width = 100;
            dgv.Columns.Add(column);
            #endregion

            #region Column QtyOfferFournisseur
            column = SP_DataGridViewColumn.AddTextBoxColumn("Soffer_OrderQty", "100");
            column.HeaderText = Traduction.TradWord("Qté");
            column.DataPropertyName = "Soffer_OrderQty";
            column.Width = 100;
            dgv.Columns.Add(column);
            #endregion

            #region Column BtnLink
            // The plain text column is used only when a function was passed and its bModification
            // is false; with no function the null-coalescing yields true, so the default Function
            // always gets the clickable link column. Example: function null gives true, and true
            // == false is false, so the link column is added.
            if ((function?.bModification ?? true) == false)
            {
                DataGridViewColumn dgvTextCol = SP_DataGridViewColumn.AddTextBoxColumn("", "");
                dgvTextCol.HeaderText = string.Empty;
                dgvTextCol.ReadOnly = true;
                dgvTextCol.Width = 100;
                dgvTextCol.Name = "BtnLink";
                dgvTextCol.DataPropertyName = "BtnLink";
                dgv.Columns.Add(dgvTextCol);
            }
            else
            {
                DataGridViewLinkColumn dgvLinkCol = new DataGridViewLinkColumn();
                dgvLinkCol.HeaderText = string.Empty;
                dgvLinkCol.Name = "BtnLink";
                dgvLinkCol.DataPropertyName = "BtnLink";
                dgvLinkCol.ReadOnly = true;
                dgvLinkCol.Width = 100;
                // TrackVisitedState is false so a clicked link does not keep the visited colour on
                // later renders.
                dgvLinkCol.TrackVisitedState = false;
                dgv.Columns.Add(dgvLinkCol);
            }
            #endregion

            #region Column Reason
            column = SP_DataGridViewColumn.AddTextBoxColumn("Reason", "120");
            column.Name = "Reason";
            column.HeaderText = Traduction.TradWord("Motif");
            column.DataPropertyName = "Reason";
            column.Width = 100;
            dgv.Columns.Add(column);
            #endregion

            #region Column MinQty
            // The column is created under the name Cst_Mesure but then renamed and rebound to
            // Est_MinQty, so code that looks up this column must use Est_MinQty.
            SPTextBoxMesureColumn txtbmc_MinQty = SP_DataGridViewColumn.AddTextBoxMesureColumn("Cst_Mesure", "");
            txtbmc_MinQty.HeaderText = Traduction.TradWord("Quantité minimum");
            txtbmc_MinQty.VideSiZero = true;
            txtbmc_MinQty.Unite = Param.Unite;
            txtbmc_MinQty.Type = MeasurementType.Distance;
            txtbmc_MinQty.AffichageUnite = true;
            txtbmc_MinQty.ReadOnly = true;
            txtbmc_MinQty.Name = "Est_MinQty";
            txtbmc_MinQty.DataPropertyName = "Est_MinQty";
            dgv.Columns.Add(txtbmc_MinQty);
            #endregion

            #region Column QtyToCmd
            // Created as Est_OrderQty but renamed and rebound to Stat_QtyToCmd, so it shows the
            // quantity to order and not the ordered quantity.
            SPTextBoxMesureColumn txtbmc_QtyToCmd = SP_DataGridViewColumn.AddTextBoxMesureColumn("Est_OrderQty", "");
            txtbmc_QtyToCmd.HeaderText = Traduction.TradWord("Qté commander");
            txtbmc_QtyToCmd.VideSiZero = true;
            txtbmc_QtyToCmd.Name = "Stat_QtyToCmd";
            txtbmc_QtyToCmd.Unite = Param.Unite;
            txtbmc_QtyToCmd.AffichageUnite = true;
            txtbmc_QtyToCmd.Type = MeasurementType.Distance;
            txtbmc_QtyToCmd.ReadOnly = true;
            txtbmc_QtyToCmd.DataPropertyName = "Stat_QtyToCmd";
            dgv.Columns.Add(txtbmc_QtyToCmd);
            #endregion

            #region Column Mesure
            // The measure field depends on the mode: Est_Mesure under NoManaged, Cst_Mesure under
            // MinQty, and no column for any other mode.
            if (stockLevelManagement == StockLevelManagement.NoManaged)
            {
                column = SP_DataGridViewColumn.AddTextBoxColumn("Est_Mesure", "100");
                column.HeaderText = Traduction.TradWord("Mesure");
                column.Name = "Est_Mesure";
                column.DataPropertyName = "Est_Mesure";
                dgv.Columns.Add(column);

            }
            else if (stockLevelManagement == StockLevelManagement.MinQty)
            {
                column = SP_DataGridViewColumn.AddTextBoxColumn("Cst_Mesure", "100");
                column.HeaderText = Traduction.TradWord("Mesure");
                column.Name = "Cst_Mesure";
                column.DataPropertyName = "Cst_Mesure";
                dgv.Columns.Add(column);
            }          
            #endregion

            #region Column OrderQtyStock
            // This plain text column binds Est_OrderQty a second time, next to the
            // measure-formatted column bound to the same field earlier.
            column = SP_DataGridViewColumn.AddTextBoxColumn("Est_OrderQty", "100");
            column.HeaderText = Traduction.TradWord("Qté");
            column.DataPropertyName = "Est_OrderQty";
            column.Name = "Est_OrderQty";
            dgv.Columns.Add(column);
            #endregion
        }

    }
}
