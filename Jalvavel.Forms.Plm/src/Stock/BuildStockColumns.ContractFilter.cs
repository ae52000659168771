/*
 * Builds read-only column layouts for SP_DataGridView grids that list contracts, projects,
 * suppliers, stock articles or tracking entries as filter choices. BookingsFilter and
 * CertificatesFilter first clear the grid and set a read-only Function, then switch on their
 * filter enum to one of the per-kind builders (or to Orders). ContractFilter, ProjectFilter and
 * SupplierFilter reset the grid themselves, while TrackingFilter and StockArticleFilter only
 * append columns, so they depend on their caller for a cleared grid. Most builders end by passing
 * one column to SetColumnRecherche.
 */
using ElnoRa;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Builds a two-column contract layout. Each column is 150 wide and bound through
        /// DataPropertyName, and both AddTextBoxColumn calls pass three extra true arguments that
        /// the other builders in this class omit.
        /// </summary>
        internal static void ContractFilter(SP_DataGridView dgv)
        {
            // The Function is assigned before the columns are cleared. Calling this method on its
            // own therefore discards any earlier layout instead of adding to it.
            dgv.Function = Function.ReadOnlyFunction();
            dgv.ClearColumns();

            DataGridViewTextBoxColumn contractCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251531), global::aps.aicm(251539), true, true, true);
            contractCol.DataPropertyName = global::aps.aicm(251620);
            contractCol.Width = 150;
            dgv.Columns.Add(contractCol);

            DataGridViewTextBoxColumn contractNameCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251548), global::aps.aicm(251539), true, true, true);
            contractNameCol.DataPropertyName = global::aps.aicm(251573);
            contractNameCol.Width = 150;
            dgv.Columns.Add((DataGridViewColumn)contractNameCol);

            // The contract column, not the name column, is the one handed to SetColumnRecherche.
            dgv.SetColumnRecherche(contractCol);
        }

        /// <summary>
        /// Builds the project layout: two 150-wide text columns, plus a drawing-status column only
        /// when a collection is supplied.
        /// </summary>
        internal static void ProjectFilter(SP_DataGridView dgv, DrawingStatusCollection drawingStatusCollec)
        {
            dgv.Function = Function.ReadOnlyFunction();
            dgv.ClearColumns();

            DataGridViewTextBoxColumn projectIdCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251594), global::aps.aicm(251633));
            projectIdCol.DataPropertyName = global::aps.aicm(251589);
            projectIdCol.Width = 150;
            dgv.Columns.Add(projectIdCol);

            DataGridViewTextBoxColumn projectNameCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251625), global::aps.aicm(251633));
            projectNameCol.DataPropertyName = global::aps.aicm(251602);
            projectNameCol.Width = 150;
            dgv.Columns.Add((DataGridViewColumn)projectNameCol);

            // When the collection is null the layout has just the two text columns; the search
            // column is set the same way in both cases.
            if (drawingStatusCollec != null)
            {
                // A lookup column resolves each cell against drawingStatusCollec using the two
                // member keys passed. Its header is then replaced with translated text and it is
                // made read-only explicitly.
                DataGridViewColumn drawingStatusCol = SP_DataGridViewColumn.AddCollectionLookupColumn(global::aps.aicm(251614), global::aps.aicm(251633), drawingStatusCollec, global::aps.aicm(251174), global::aps.aicm(251180));
                drawingStatusCol.DataPropertyName = global::aps.aicm(251189);
                drawingStatusCol.HeaderText = Traduction.TradWord(global::aps.aicm(251196));
                drawingStatusCol.ReadOnly = true;
                dgv.Columns.Add(drawingStatusCol);
            }

            dgv.SetColumnRecherche(projectIdCol);
        }

        /// <summary>
        /// Builds three 150-wide supplier text columns, and the first of them becomes the search
        /// column.
        /// </summary>
        internal static void SupplierFilter(SP_DataGridView dgv)
        {
            dgv.Function = Function.ReadOnlyFunction();
            dgv.ClearColumns();

            DataGridViewTextBoxColumn noCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251363), global::aps.aicm(251265));
            noCol.DataPropertyName = global::aps.aicm(251274);
            noCol.Width = 150;
            dgv.Columns.Add(noCol);

            DataGridViewTextBoxColumn name1Col = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251315), global::aps.aicm(251265));
            name1Col.DataPropertyName = global::aps.aicm(251287);
            name1Col.Width = 150;
            dgv.Columns.Add(name1Col);

            DataGridViewTextBoxColumn suppseudoCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251279), global::aps.aicm(251265));
            suppseudoCol.DataPropertyName = global::aps.aicm(251220);
            suppseudoCol.Width = 150;
            dgv.Columns.Add(suppseudoCol);

            dgv.SetColumnRecherche(noCol);
        }

        /// <summary>
        /// The grid is cleared and made read-only here, and then one builder fills it.
        /// ProjectFilter and ContractFilter clear again, which has no effect on an already empty
        /// grid. StockArticleFilter does not clear, so it relies on this reset. A filter value that
        /// matches no case leaves the grid with no columns at all.
        /// </summary>
        internal static void BookingsFilter(SP_DataGridView dgv, BookingFilter filter, DrawingStatusCollection drawingStatusCollec, bool isProductManagementEnabled)
        {
            dgv.ClearColumns();
            dgv.Function = Function.ReadOnlyFunction();

            switch (filter)
            {
                case BookingFilter.Project:
                    ProjectFilter(dgv, drawingStatusCollec);
                    break;
                case BookingFilter.Contract:
                    ContractFilter(dgv);
                    break;
                case BookingFilter.StockArticle:
                    StockArticleFilter(dgv, isProductManagementEnabled);
                    break;
            }
        }

        /// <summary>
        /// Uses the same clear-then-dispatch pattern as BookingsFilter. The Order case forwards the
        /// stock-level and valuation settings to Orders together with fixed arguments, and any
        /// unmatched filter value leaves the grid empty.
        /// </summary>
        internal static void CertificatesFilter(SP_DataGridView dgv, CertificateFilter filter, StockLevelManagement stockLevelManagement, bool isValuationEnabled, bool isProductManagementEnabled)
        {
            dgv.ClearColumns();
            dgv.Function = Function.ReadOnlyFunction();

            switch (filter)
            {
                case CertificateFilter.Order:
                    Orders(dgv, stockLevelManagement, isValuationEnabled, true, true, Unite.None, false);
                    break;
                case CertificateFilter.Supplier:
                    SupplierFilter(dgv);
                    break;
                case CertificateFilter.StockArticle:
                    StockArticleFilter(dgv, isProductManagementEnabled);
                    break;
                case CertificateFilter.TrackingID:
                    // Passing true puts the certificate image column in front of the tracking
                    // columns.
                    TrackingFilter(dgv, true);
                    break;
            }
        }

        /// <summary>
        /// Neither clears the grid nor sets its Function, so calling it directly appends to
        /// whatever columns are already present. Unlike the other builders, it does not call
        /// SetColumnRecherche.
        /// </summary>
        internal static void TrackingFilter(SP_DataGridView dgv, bool withCertificateFlag = false)
        {
            // The image column is added first and frozen. A frozen WinForms column stays in view
            // while the other columns scroll horizontally.
            if (withCertificateFlag)
            {
                DataGridViewColumn certificateCol = SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(251333), SP_ImageColumnType.HasCertificate, true);
                certificateCol.Frozen = true;
                certificateCol.ToolTipText = Traduction.TradWord(global::aps.aicm(251349));
                dgv.Columns.Add(certificateCol);
            }

            DataGridViewColumn numCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(250912), global::aps.aicm(250920));
            // The header text is replaced with a translated word instead of keeping the text given
            // to AddTextBoxColumn.
            numCol.HeaderText = Traduction.TradWord(global::aps.aicm(250729));
            numCol.DataPropertyName = global::aps.aicm(250426);
            dgv.Columns.Add(numCol);

            DataGridViewColumn dateMvtCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(250380), global::aps.aicm(250920));
            dateMvtCol.HeaderText = Traduction.TradWord(global::aps.aicm(250469));
            dateMvtCol.DataPropertyName = global::aps.aicm(233766);
            dgv.Columns.Add(dateMvtCol);

            // Each of the three measurement columns gets the same five settings from Param.Unite
            // and MeasurementType.Unitaire and is made read-only. Each also gets an explicit Name
            // in addition to its DataPropertyName, so code that looks these columns up by name
            // depends on those values.
            SPTextBoxMesureColumn colMesuredQte = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(250938), global::aps.aicm(250920));
            ((DataGridViewColumn)colMesuredQte).HeaderText = Traduction.TradWord(global::aps.aicm(250929));
            colMesuredQte.VideSiZero = false;
            colMesuredQte.Unite = Param.Unite;
            colMesuredQte.Type = MeasurementType.Unitaire;
            colMesuredQte.AffichageUnite = true;
            ((DataGridViewBand)colMesuredQte).ReadOnly = true;
            ((DataGridViewColumn)colMesuredQte).Name = global::aps.aicm(250647);
            ((DataGridViewColumn)colMesuredQte).DataPropertyName = global::aps.aicm(251074);
            dgv.Columns.Add((DataGridViewColumn)colMesuredQte);

            // Configured the same way as the column above; only the header, Name and bound
            // property differ.
            SPTextBoxMesureColumn colSortieQte = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(251089), global::aps.aicm(250920));
            ((DataGridViewColumn)colSortieQte).HeaderText = Traduction.TradWord(global::aps.aicm(233826));
            colSortieQte.VideSiZero = false;
            colSortieQte.Unite = Param.Unite;
            colSortieQte.Type = MeasurementType.Unitaire;
            colSortieQte.AffichageUnite = true;
            ((DataGridViewBand)colSortieQte).ReadOnly = true;
            ((DataGridViewColumn)colSortieQte).Name = global::aps.aicm(251017);
            ((DataGridViewColumn)colSortieQte).DataPropertyName = global::aps.aicm(251105);
            dgv.Columns.Add((DataGridViewColumn)colSortieQte);

            // This is the third measurement column. Changing the shared settings means editing all
            // three blocks so they stay consistent.
            SPTextBoxMesureColumn colStockQte = SP_DataGridViewColumn.AddTextBoxMesureColumn(global::aps.aicm(251004), global::aps.aicm(250920));
            ((DataGridViewColumn)colStockQte).HeaderText = Traduction.TradWord(global::aps.aicm(250951));
            colStockQte.VideSiZero = false;
            colStockQte.Unite = Param.Unite;
            colStockQte.Type = MeasurementType.Unitaire;
            colStockQte.AffichageUnite = true;
            ((DataGridViewBand)colStockQte).ReadOnly = true;
            ((DataGridViewColumn)colStockQte).Name = global::aps.aicm(250957);
            ((DataGridViewColumn)colStockQte).DataPropertyName = global::aps.aicm(250967);
            dgv.Columns.Add((DataGridViewColumn)colStockQte);

            // Unlike its neighbours, this column uses a different second argument and gets no
            // translated header, so it keeps whatever header AddTextBoxColumn assigns.
            DataGridViewColumn originCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(233834), global::aps.aicm(233842));
            originCol.DataPropertyName = global::aps.aicm(233852);
            dgv.Columns.Add(originCol);

            DataGridViewColumn fournisseurCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(250996), global::aps.aicm(250920));
            fournisseurCol.HeaderText = Traduction.TradWord(global::aps.aicm(250984));
            fournisseurCol.DataPropertyName = global::aps.aicm(250974);
            dgv.Columns.Add(fournisseurCol);

            // This is the final column of the tracking layout. No search column is set afterwards.
            DataGridViewColumn notStockMngtInLevelCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(251062), global::aps.aicm(250920));
            notStockMngtInLevelCol.HeaderText = Traduction.TradWord(global::aps.aicm(251099));
            notStockMngtInLevelCol.DataPropertyName = global::aps.aicm(250667);
            dgv.Columns.Add(notStockMngtInLevelCol);
        }

        /// <summary>
        /// Appends article columns without clearing the grid or setting its Function. When called
        /// through BookingsFilter or CertificatesFilter, the grid has just been reset by that
        /// caller.
        /// </summary>
        internal static void StockArticleFilter(SP_DataGridView dgv, bool isProductManagementEnabled)
        {
            DataGridViewColumn articleDisplayCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(233974), global::aps.aicm(233982));
            articleDisplayCol.DataPropertyName = global::aps.aicm(233944);
            dgv.Columns.Add(articleDisplayCol);

            DataGridViewColumn typeArticleCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(233508), global::aps.aicm(233475));
            typeArticleCol.DataPropertyName = global::aps.aicm(233498);
            dgv.Columns.Add(typeArticleCol);

            DataGridViewColumn refArticleCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(233926), global::aps.aicm(233934));
            refArticleCol.DataPropertyName = global::aps.aicm(233484);
            dgv.Columns.Add(refArticleCol);

            // The product column appears only when product management is enabled, so the layout
            // has either three or four columns.
            if (isProductManagementEnabled)
            {
                DataGridViewColumn productCol = SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(233591), global::aps.aicm(233536));
                productCol.DataPropertyName = global::aps.aicm(233552);
                dgv.Columns.Add(productCol);
            }

            // The article display column is always the search column, whether or not the product
            // column was added.
            dgv.SetColumnRecherche(articleDisplayCol);
        }
    }
}
