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

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        #region PriceEnquiry
        /// <summary>
        /// Price enquiries start from the read-only rights and allow creation only, so modification
        /// and deletion stay off.
        /// </summary>
        internal static Function GetPriceEnquiriesFunction()
        {
            Function function = ReadOnlyFunction();
            function.bCreation = true;
            return function;
        }

        internal static void PriceEnquiries(SP_DataGridView dgv, StockLevelManagement stockLevelManagement)
        {
            dgv.Function = GetPriceEnquiriesFunction();

            // The status image column is added first, so it appears before the data columns.
            DataGridViewColumn colImage = SP_DataGridViewColumn.AddImageColumn(CDX, SP_ImageColumnType.ImageStatus, true);
            dgv.Columns.Add(colImage);
            var colRev = SP_DataGridViewColumn.AddTextBoxColumn(REV, E103_ReferenceClient);
            colRev.HeaderText = Traduction.TradWord(@"Révision");
            colRev.DataPropertyName = @"M188";
            dgv.Columns.Add(colRev);
            // Only Plate and Bar add a column here. Any other StockLevelManagement value gets
            // neither a weight column nor a length column, and the grid still builds.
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
            // Must run after colRev has been added to dgv, because the search column has to be one
            // of the grid's columns.
            dgv.SetColumnRecherche(colRev);

        }
        #endregion

        #region Filtre PriceEnquiry
        /// <summary>
        /// Rebuilds the filter grid from scratch. Clearing first keeps the columns from an earlier
        /// Project or Contract filter from stacking up. Any other filter value leaves an empty
        /// read-only grid.
        /// </summary>
        internal static void PriceEnquiriesFilter(SP_DataGridView dgv, PriceEnquiryFilter filter, DrawingStatusCollection drawingStatusCollec)
        {
            dgv.ClearColumns();
            dgv.Function = ReadOnlyFunction();
            if (filter == PriceEnquiryFilter.Project)
                ProjectFilter(dgv, drawingStatusCollec);
            else if (filter == PriceEnquiryFilter.Contract)
                ContractFilter(dgv);


        }
        #endregion

        #region PriceEnquiryDetail

        /// <summary>
        /// With readOnly true, the read-only rights come back unchanged. Otherwise creation,
        /// deletion and modification are all turned on.
        /// </summary>
        internal static Function GetPriceEnquiryDetailsFunction(bool readOnly = false)
        {
            Function function = ReadOnlyFunction();
            if (readOnly == false)
            {
                function.bCreation = function.bDelete = function.bModification = true;
            }
            return function;
        }
        internal static void PriceEnquiryDetails(SP_DataGridView dgv, bool readOnly, bool isProductManagementEnabled, Unite displayUnit = Unite.Undefined)
        {

            dgv.Function = GetPriceEnquiryDetailsFunction(readOnly);
            // This is set even when editing rights are granted, so rows are handled through the
            // Function rights and not by typing in the cells. The measure columns below are also
            // marked ReadOnly.
            dgv.CanEditGrid = false;
            // Resolved once so that length, width and weight all show in the same unit. When the
            // default Undefined is passed, ResolveDisplayUnit chooses the unit.
            displayUnit = ResolveDisplayUnit(displayUnit);

            var colImageMaterial = SP_DataGridViewColumn.AddImageColumn(M1575_ImageMaterial, SP_ImageColumnType.ImageMaterial, true);
            dgv.Columns.Add(colImageMaterial);

            var colItemDesignation = SP_DataGridViewColumn.AddTextBoxColumn(M252_ItemDesignation, E103_ReferenceClient);
            colItemDesignation.HeaderText = Traduction.TradWord(@"Désignation");
            colItemDesignation.DataPropertyName = M252_ItemDesignation;
            dgv.Columns.Add(colItemDesignation);

            var colRev = SP_DataGridViewColumn.AddTextBoxColumn(E102_Rev, CDX);
            colRev.DataPropertyName = @"M189";
            dgv.Columns.Add(colRev);

            var colCustomsCode = SP_DataGridViewColumn.AddTextBoxColumn(M85_CustomsCode, CDX);
            colCustomsCode.DataPropertyName = @"M7573";
            dgv.Columns.Add(colCustomsCode);

            var colMaterialDesignation = SP_DataGridViewColumn.AddTextBoxColumn(M216_MaterialDesignation, CDX);
            colMaterialDesignation.DataPropertyName = @"E502";
            dgv.Columns.Add(colMaterialDesignation);

            // The IPM column exists only when product management is on. Code that looks up IPM by
            // name must handle it being absent.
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

            var colBalnkLength = SP_DataGridViewColumn.AddTextBoxMesureColumn(M6897_BlankLength, E103_ReferenceClient);
            colBalnkLength.HeaderText = Traduction.TradWord(@"Longueur");
            // VideSiZero shows the cell as empty when the value is zero, so a missing length does
            // not read as 0.
            colBalnkLength.VideSiZero = true;
            colBalnkLength.DataPropertyName = @"M6897";
            // The column name equals its data property, so callers can find it by "M6897".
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
            // This column is named "Column1", not after its data property. A lookup by
            // M726_BlankWidth will not find it.
            colBlankWidth.Name = @"Column1";
            colBlankWidth.DataPropertyName = M726_BlankWidth;
            colBlankWidth.Width = 80;
            colBlankWidth.Unite = displayUnit;
            colBlankWidth.Type = MeasurementType.Length;
            dgv.Columns.Add((DataGridViewColumn)colBlankWidth);

            var colWeight = SP_DataGridViewColumn.AddTextBoxMesureColumn(M1923_Weight, E103_ReferenceClient);
            colWeight.HeaderText = Traduction.TradWord(@"Poids");
            colWeight.AffichageUnite = true;
            colWeight.ReadOnly = true;
            colWeight.VideSiZero = true;
            colWeight.Name = M1923_Weight;
            colWeight.DataPropertyName = M1923_Weight;
            colWeight.Width = 80;
            colWeight.Unite = displayUnit;
            // Weight is a Mass measure. It shares displayUnit with the two Length columns, so one
            // Unite value has to cover both measurement types.
            colWeight.Type = MeasurementType.Mass;
            dgv.Columns.Add((DataGridViewColumn)colWeight);

            var colQuantity = SP_DataGridViewColumn.AddTextBoxColumn(M933_QuantityNeeded, E103_ReferenceClient);
            colQuantity.HeaderText = Traduction.TradWord(@"Quantité");
            // The header says quantity, but the data comes from the NeedQty property.
            colQuantity.DataPropertyName = NeedQty;
            dgv.Columns.Add(colQuantity);

            var colPrice = SP_DataGridViewColumn.AddTextBoxColumn(M726_Price, E103_ReferenceClient);
            colPrice.HeaderText = Traduction.TradWord(@"Prix");
            colPrice.DataPropertyName = PriceH2O;
            dgv.Columns.Add(colPrice);


        }
        #endregion
    }
}
