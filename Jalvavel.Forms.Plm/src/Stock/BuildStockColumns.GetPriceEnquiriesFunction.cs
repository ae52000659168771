/*
 * Builds the columns of a price enquiry grid and of its filter grid. PriceEnquiries gives the grid
 * the function from GetPriceEnquiriesFunction, then adds the columns in a fixed order. One extra
 * column depends on the stock level management mode, and the revision column becomes the search
 * column. PriceEnquiriesFilter empties the grid first, then passes the column building to
 * ProjectFilter or ContractFilter according to the filter.
 */
using System;
using ValvoNia.Base.Collections;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Windows.Forms;
using ZalneBex.Enums.Stock;
using ElnoRa.Data;
using static ValvoNia.Base.Function;
using Jalvavel.Forms.Plm.Nesting;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        #region PriceEnquiry
        /// <summary>
        /// Starts from ReadOnlyFunction and only switches bCreation on, so the result differs from
        /// the plain read-only function by that one flag.
        /// </summary>
        internal static Function GetPriceEnquiriesFunction()
        {
            Function function = ReadOnlyFunction();
            function.bCreation = true;
            return function;
        }

        internal static void PriceEnquiries(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            // The function is set before any column is added to the grid.
            dgv.Function = GetPriceEnquiriesFunction();

            DataGridViewColumn colImage = SP_DataGridViewColumn.AddImageColumn(CDX, SP_ImageColumnType.Status, true);
            dgv.Columns.Add(colImage);
            var colRev = SP_DataGridViewColumn.AddTextBoxColumn(REV, E103_ReferenceClient);
            colRev.HeaderText = Traduction.TradWord(@"Révision");
            colRev.DataPropertyName = @"M188";
            dgv.Columns.Add(colRev);
            // Plate adds a weight column and Bar adds a length column. Any other mode adds
            // neither, so the validity date column then follows the revision column directly.
            if (stockLevelManagement == StockLevelManagement.Plate)
            {
                var colWeight = SP_DataGridViewColumn.AddTextBoxColumn(M253_Weight, MillyM);
                colWeight.DataPropertyName = Weight;
                dgv.Columns.Add(colWeight);

            }
            else if (stockLevelManagement == StockLevelManagement.Bar)
            {
                var colLength = SP_DataGridViewColumn.AddTextBoxColumn(@"Length", @"Double");
                colLength.DataPropertyName = @"Length";
                dgv.Columns.Add(colLength);
            }

            DataGridViewColumn colValidityDate = SP_DataGridViewColumn.AddDateTimeColumn(M270_ValidityDate, E103_ReferenceClient);
            colValidityDate.HeaderText = Traduction.TradWord(@"Date de validité");
            colValidityDate.DataPropertyName = M270_ValidityDate;
            dgv.Columns.Add(colValidityDate);

            DataGridViewTextBoxColumn colProject = SP_DataGridViewColumn.AddTextBoxColumn(M663_Project, E103_ReferenceClient);
            colProject.HeaderText = Traduction.TradWord(@"Projet");
            colProject.DataPropertyName = M663_Project;
            colProject.Width = 400;
            dgv.Columns.Add(colProject);

            DataGridViewTextBoxColumn colCurrency = SP_DataGridViewColumn.AddTextBoxColumn(M253_Devise, E103_ReferenceClient);
            colCurrency.HeaderText = Traduction.TradWord(@"Devise");
            colCurrency.DataPropertyName = M253_Devise;
            colCurrency.Width = 100;
            dgv.Columns.Add(colCurrency);

            DataGridViewColumn colCreationDate = SP_DataGridViewColumn.AddDateTimeColumn(CreationDate, E103_ReferenceClient);
            colCreationDate.HeaderText = Traduction.TradWord(@"Date de création");
            colCreationDate.DataPropertyName = CreationDate;
            dgv.Columns.Add(colCreationDate);
            // Runs after every column is in the grid, and colRev has already been added by this
            // point.
            dgv.SetColumnRecherche(colRev);

        }
        #endregion

        #region Filtre PriceEnquiry
        internal static void PriceEnquiriesFilter(SP_DataGridView dgv, PriceEnquiryFilter filter, DrawingStatusCollection drawingStatusCollec)
        {
            // Clearing first lets the same grid be rebuilt for another filter without keeping the
            // previous filter's columns.
            dgv.ClearColumns();
            // The filter grid gets ReadOnlyFunction without bCreation set, unlike the enquiry
            // grid.
            dgv.Function = ReadOnlyFunction();
            // A filter value other than Project or Contract leaves the grid with no columns at
            // all.
            if (filter == PriceEnquiryFilter.Project)
                ProjectFilter(dgv, drawingStatusCollec);
            else if (filter == PriceEnquiryFilter.Contract)
                ContractFilter(dgv);


        }
        #endregion
    }
}
