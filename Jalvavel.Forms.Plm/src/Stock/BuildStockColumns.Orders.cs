/*
 * Builds the column sets for grids that list orders, order status history and filtered order
 * results. Orders sets the grid's function and then appends columns in a fixed order: optional
 * button and certificate image columns, code, designation, an availability column picked by the
 * stock level management mode, received quantity, a min/std/max quantity, optional valuation, and
 * supplier. It finishes by attaching search and the hide-column menu to the code column.
 * OrderStatuses only appends status columns. OrdersFilter clears the grid, makes it read-only and
 * hands off to a builder for the chosen filter.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        #region Orders
        /// <summary>
        /// Columns are appended to the grid's existing collection without clearing it, so the order
        /// of the Add calls below is the order they appear in after any columns already present.
        /// </summary>
        internal static void Orders(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isValuationEnabled, bool readOnly = false, bool withCertificateFlag = false, Unite displayUnit = Unite.Undefined, bool withProductionChangeColumn = false)
        {
            // The grid function depends only on readOnly; the other flags decide just which
            // columns are added.
            dgv.Function = GetOrdersFunction(readOnly);

            // Resolves the unit before the quantity column is built, since that column takes its
            // Unite from it; Unite.Undefined is the default passed in.
            displayUnit = GetDisplayUnit(displayUnit);

            //Boutons & Cases a cocher
            if (withProductionChangeColumn)
            {
                // Added before every other column, so when withProductionChangeColumn is true this
                // button is the leftmost column.
                DataGridViewColumn btnOpenDetails = SP_DataGridViewColumn.AddImageColumn("id", SP_ImageColumnType.BtnDeploy, true);
                dgv.Columns.Add(btnOpenDetails);
            }

            if (withCertificateFlag)
            {
                DataGridViewColumn colHasCertificate = SP_DataGridViewColumn.AddImageColumn("Certificat", SP_ImageColumnType.YesNo, true);
                // In WinForms, freezing a column also freezes every column to its left, so the
                // button column added just before it is frozen as well.
                colHasCertificate.Frozen = true;
                dgv.Columns.Add(colHasCertificate);
            }

            DataGridViewColumn colOrderCode = SP_DataGridViewColumn.AddTextBoxColumn("Num", "");
            colOrderCode.HeaderText = Traduction.TradWord("Numéro");
            colOrderCode.DataPropertyName = "Code";
            dgv.Columns.Add(colOrderCode);

            DataGridViewColumn colDesignation = SP_DataGridViewColumn.AddTextBoxColumn("Designation", "Désignation");
            colDesignation.DataPropertyName = "Designation";
            dgv.Columns.Add(colDesignation);

            // Only two modes add an availability column: None binds to Available and StockLevel
            // binds to QtyUnderStocks. Any other value adds no availability column, and received
            // quantity follows designation directly.
            if (stockLevelManagement == StockLevelManagement.None)
            {
                DataGridViewColumn colQtyAvailable = SP_DataGridViewColumn.AddTextBoxColumn("Disponible", "Qty_Available");
                colQtyAvailable.DataPropertyName = "Available";
                dgv.Columns.Add(colQtyAvailable);
            }
            else if (stockLevelManagement == StockLevelManagement.StockLevel)
            {
                DataGridViewColumn colQtyUnderStocks = SP_DataGridViewColumn.AddTextBoxColumn("Dispo", "Disponible");
                colQtyUnderStocks.DataPropertyName = "QtyUnderStocks";
                dgv.Columns.Add(colQtyUnderStocks);
            }

            //Col Qty reception
            DataGridViewColumn colQtyCdfReceive = SP_DataGridViewColumn.AddTextBoxColumn("Reçus", "");
            colQtyCdfReceive.HeaderText = Traduction.TradWord("Reçus");
            colQtyCdfReceive.DataPropertyName = "ReceiveQty";
            dgv.Columns.Add(colQtyCdfReceive);

            //Col Qty commande (min standard max)
            SPTextBoxMesureColumn colQtyOrder = SP_DataGridViewColumn.AddTextBoxMesureColumn("Qty_Min-Std-Max", "");
            colQtyOrder.HeaderText = Traduction.TradWord("Quantité");
            colQtyOrder.DataPropertyName = "MinStdMax";
            colQtyOrder.Type = MeasurementType.MinStdMax;
            colQtyOrder.VideSiZero = false;
            colQtyOrder.Unite = displayUnit;
            colQtyOrder.ReadOnly = true;
            colQtyOrder.AffichageUnite = true;
            // The column is renamed after creation, so code that looks it up by name must use
            // QtyOrder.
            colQtyOrder.Name = "QtyOrder";
            dgv.Columns.Add(colQtyOrder);

            if (isValuationEnabled)
            {
                //Col Valo
                SPTextBoxMesureColumn colRecValoDev = SP_DataGridViewColumn.AddTextBoxMesureColumn("Valo_HT_Dev", "");
                colRecValoDev.HeaderText = Traduction.TradWord("Valeur");
                colRecValoDev.DataPropertyName = "PriceCurrencyCode";
                colRecValoDev.Type = MeasurementType.Undefined;
                colRecValoDev.VideSiZero = false;
                // The unit comes from Param.Unite rather than displayUnit, so the valuation column
                // ignores the unit passed in. Unlike the quantity column, it also sets
                // AffichageUnite to false.
                colRecValoDev.Unite = Param.Unite;
                colRecValoDev.ReadOnly = true;
                colRecValoDev.AffichageUnite = false;
                // Lookups by the name Valo only succeed when isValuationEnabled was true.
                colRecValoDev.Name = "Valo";
                dgv.Columns.Add(colRecValoDev);
            }

            DataGridViewColumn colSupplier = SP_DataGridViewColumn.AddTextBoxColumn("Fournisseur", "");
            colSupplier.HeaderText = Traduction.TradWord("Fournisseur");
            colSupplier.DataPropertyName = "SupplierName";
            colSupplier.Width = 150;
            dgv.Columns.Add(colSupplier);

            // The code column is the only column that is always added whatever the flags, which is
            // why search and the hide-column menu are attached to it.
            dgv.SetColumnRecherche(colOrderCode);
            dgv.SetColumnContextMenu_HideColumn(colOrderCode);
        }
        #endregion

        /// <summary>
        /// This method does not clear existing columns and does not set dgv.Function, so both are
        /// left to the caller. The creation date, author and last update columns get no HeaderText
        /// here and keep whatever header AddTextBoxColumn gives them.
        /// </summary>
        internal static void OrderStatuses(SP_DataGridView dgv)
        {
            DataGridViewColumn colIsInfo = SP_DataGridViewColumn.AddTextBoxColumn("IsInfo", "");
            colIsInfo.HeaderText = Traduction.TradWord("Commentaire");
            colIsInfo.DataPropertyName = "IsInfo";
            dgv.Columns.Add(colIsInfo);

            DataGridViewColumn colIsSent = SP_DataGridViewColumn.AddTextBoxColumn("IsSent", "");
            colIsSent.HeaderText = Traduction.TradWord("Apprise");
            colIsSent.DataPropertyName = "IsInformed";
            dgv.Columns.Add(colIsSent);

            DataGridViewColumn colCreateDate = SP_DataGridViewColumn.AddTextBoxColumn("DateCreatioh", "");
            colCreateDate.DataPropertyName = "RegistrationDate";
            dgv.Columns.Add(colCreateDate);

            DataGridViewColumn colAuthor = SP_DataGridViewColumn.AddTextBoxColumn("Auteur", "");
            colAuthor.DataPropertyName = "UserName";
            dgv.Columns.Add(colAuthor);

            DataGridViewColumn colLastUpdate = SP_DataGridViewColumn.AddTextBoxColumn("DateModif", "");
            colLastUpdate.DataPropertyName = "LastUpdateDate";
            dgv.Columns.Add(colLastUpdate);

            DataGridViewColumn colType = SP_DataGridViewColumn.AddTextBoxColumn("Type", "");
            colType.HeaderText = Traduction.TradWord("Etat action");
            colType.DataPropertyName = "Type";
            dgv.Columns.Add(colType);

            DataGridViewColumn colNote = SP_DataGridViewColumn.AddTextBoxColumn("Note", "");
            colNote.HeaderText = Traduction.TradWord("Note");
            colNote.DataPropertyName = "Text";
            dgv.Columns.Add(colNote);
        }

        internal static void OrdersFilter(SP_DataGridView dgv, OrderFilter filter, DrawingStatusCollection drawingStatusCollec)
        {
            // Clearing first makes each call replace the previous filter's columns instead of
            // adding to them.
            dgv.ClearColumns();
            dgv.Function = Function.ReadOnlyFunction();

            //Installation des colonnes
            switch (filter)
            {
                case OrderFilter.Contract:
                    ContractFilter(dgv);
                    break;
                case OrderFilter.Project:
                    // Only the project builder receives the drawing status collection; the other
                    // filters never use it.
                    ProjectFilter(dgv, drawingStatusCollec);
                    break;
                case OrderFilter.Supplier:
                    SupplierFilter(dgv);
                    break;
                // Any other filter value leaves the grid with no columns but still read-only.
                default:
                    break;
            }
        }
    }
}
