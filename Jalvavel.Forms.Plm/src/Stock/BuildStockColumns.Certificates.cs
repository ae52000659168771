/*
 * Sets up the columns of two stock grids on an SP_DataGridView, binding each column to an entity
 * property through DataPropertyName. Certificates gives the grid a read-only function, adds an
 * attachment column only when edmEnabled is true, and makes the "#" number column the search
 * column. CertificateTrackings sets a modification-only function with the new button hidden, and
 * adds a frozen check box bound to IsBulk. It adds a material-certificate column using
 * HeatListEditorColumn and a stock format column only when product management is enabled. Two
 * quantity columns share one display unit resolved through GetDisplayUnit. Columns are added in
 * the order of the Add calls, so moving a block changes where its column sits in dgv.Columns.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;



namespace Jalvavel.Forms.Plm.Stock
{
    static partial class BuildStockColumns
    {
        /// <summary>
        /// Fills the grid with the certificate columns; several bindings ("Num", "Code", "Creat",
        /// "Name") are plain strings rather than nameof, so the compiler will not catch a renamed
        /// property behind them.
        /// </summary>
        internal static void Certificates(SP_DataGridView dgv, bool edmEnabled = false)
        {
            DataGridViewTextBoxColumn colEmployee;
            DataGridViewDateTimeInputColumn colDateRTST;
            DataGridViewTextBoxColumn colNumAC;
            DataGridViewDateTimeInputColumn colDateAcceptation;
            DataGridViewTextBoxColumn colHumanId;


            // The function is assigned before any column is added, so the grid's read-only
            // behaviour is set independently of which columns follow.
            dgv.Function = Function.ReadOnlyFunction();

            // With edmEnabled false no attachment column exists, so the first column becomes
            // colNum and any code looking up "AccessDoc" by name must allow for its absence.
            if (edmEnabled == true)
            {
                var coleDocs = SP_DataGridViewColumn.AddImageColumn("AccessDoc", SP_ImageColumnType.Attachment, true);
                coleDocs.ToolTipText = Traduction.TradWord("Documents rattachés");
                // Freezing the first added column keeps the attachment icon visible while the
                // other columns scroll horizontally.
                coleDocs.Frozen = true;
                dgv.Columns.Add(coleDocs);
            }

            var colNum = SP_DataGridViewColumn.AddTextBoxColumn("Num", "#");
            colNum.DataPropertyName = "Num";
            colNum.MaxInputLength = 31;
            dgv.Columns.Add(colNum);

            // No HeaderText is set here, so the header comes from whatever AddTextBoxColumn
            // derives from "Code".
            colHumanId = SP_DataGridViewColumn.AddTextBoxColumn("Code");
            colHumanId.DataPropertyName = "Code";
            colHumanId.Width = 150;
            dgv.Columns.Add(colHumanId);

            colDateRTST = SP_DataGridViewColumn.AddDateTimeInputColumn("Creat", "#", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
            colDateRTST.HeaderText = Traduction.TradWord("Date création");
            colDateRTST.DataPropertyName = "Creat";
            dgv.Columns.Add(colDateRTST);

            // The name and binding both use nameof(EntityCertificate.Date), so renaming that
            // property updates this column too.
            colDateAcceptation = SP_DataGridViewColumn.AddDateTimeInputColumn(nameof(EntityCertificate.Date), "#", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
            colDateAcceptation.HeaderText = Traduction.TradWord("Date action du RTST");
            colDateAcceptation.DataPropertyName = nameof(EntityCertificate.Date);
            dgv.Columns.Add(colDateAcceptation);

            colEmployee = SP_DataGridViewColumn.AddTextBoxColumn("Name", "#");
            colEmployee.HeaderText = Traduction.TradWord("Pilote");
            colEmployee.DataPropertyName = "Name";
            dgv.Columns.Add(colEmployee);

            colNumAC = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificate.SapCertificateNumber), "#");
            colNumAC.HeaderText = Traduction.TradWord("Numéro AC");
            colNumAC.DataPropertyName = nameof(EntityCertificate.SapCertificateNumber);
            dgv.Columns.Add(colNumAC);

            // Search is tied to the number column object itself, which was added to dgv.Columns
            // above.
            dgv.SetColumnRecherche(colNum);
        }

        /// <summary>
        /// Builds the certificate-tracking grid; ilCheckBoxImages defaults to null but is
        /// dereferenced unconditionally below, so callers must pass an image list holding
        /// "vrac.gif" and "transparent24.gif".
        /// </summary>
        internal static void CertificateTrackings(SP_DataGridView dgv, bool isProductManagementEnabled, Unite displayUnit = Unite.Undefined, ImageList ilCheckBoxImages = null)
        {
            DataGridViewCheckBoxXColumn colMarquage;
            DataGridViewTextBoxColumn colType;
            DataGridViewTextBoxColumn colAC;
            DataGridViewTextBoxColumn colCreate;
            ElnoRa.Data.Alridex.Stock.HeatListEditor.HeatListEditorColumn colHeats;
            DataGridViewTextBoxColumn colProduct;
            SPTextBoxMesureColumn     colStockQty;
            DataGridViewDateTimeInputColumn colStockReleaseDate;
            DataGridViewTextBoxColumn colBon;
            SPTextBoxMesureColumn     colIssueQty;
            DataGridViewDateTimeInputColumn colIssueReleaseDate;
            DataGridViewTextBoxColumn colIssueNumber;
            DataGridViewTextBoxColumn colStockNumber;
            DataGridViewTextBoxColumn colStatus;


            // New rows cannot be created from the bar, and editing is governed by the
            // modification-only function together with the EditGrid and CanEditGrid flags set
            // next.
            dgv.Function = BuildStockColumns.GetModificationOnlyFunction();
            dgv.EnableButtonNewInBar = false;
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;

            // The resolved unit is read once here and applied to both quantity columns, so the
            // stock and issue quantities are configured with the same unit.
            displayUnit = GetDisplayUnit(displayUnit);

            // Two-state check box bound to IsBulk: true shows the "vrac.gif" image and false shows
            // "transparent24.gif", so an unchecked cell shows only the transparent image.
            colMarquage = new DataGridViewCheckBoxXColumn();
            colMarquage.ThreeState = false;
            colMarquage.Width = 24;
            colMarquage.DataPropertyName = nameof(EntityCertificateTracking.IsBulk);
            colMarquage.Name = nameof(EntityCertificateTracking.IsBulk);
            colMarquage.Checked = false;
            colMarquage.CheckState = CheckState.Unchecked;
            colMarquage.CheckValueChecked = true;
            colMarquage.CheckBoxImageChecked = ilCheckBoxImages.Images["vrac.gif"];
            colMarquage.CheckValueUnchecked = false;
            colMarquage.CheckBoxImageUnChecked = ilCheckBoxImages.Images["transparent24.gif"];
            // This column is left editable and frozen, so the IsBulk flag stays reachable at the
            // left edge when the grid scrolls.
            colMarquage.ReadOnly = false;
            colMarquage.Frozen = true;
            colMarquage.HeaderText = string.Empty;
            colMarquage.ToolTipText = Traduction.TradWord("Trié en vrac");
            dgv.Columns.Add(colMarquage);

            colType = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.Type));
            colType.DataPropertyName = nameof(EntityCertificateTracking.Type);
            colType.MaxInputLength = 31;
            dgv.Columns.Add(colType);

            colAC = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.Title));
            colAC.HeaderText = Traduction.TradWord("Certificat d'acceptation");
            colAC.DataPropertyName = nameof(EntityCertificateTracking.Title);
            dgv.Columns.Add(colAC);

            colCreate = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.StringCreation));
            colCreate.HeaderText = Traduction.TradWord("Date création AC");
            colCreate.DataPropertyName = nameof(EntityCertificateTracking.StringCreation);
            dgv.Columns.Add(colCreate);

            // Material certificate numbers use HeatListEditorColumn rather than a text column,
            // bound to CodeHeats with a fixed width of 120.
            colHeats = new ElnoRa.Data.Alridex.Stock.HeatListEditor.HeatListEditorColumn();
            colHeats.HeaderText = Traduction.TradWord("N° Certificat matière");
            colHeats.DataPropertyName = nameof(EntityCertificateTracking.CodeHeats);
            colHeats.Width = 120;
            dgv.Columns.Add(colHeats);

            // colBon and colIssueNumber below are both bound to IssueNumber, so each shows the
            // same value under different headers.
            colBon = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.IssueNumber));
            colBon.HeaderText = Traduction.TradWord("N° bon sortie");
            colBon.DataPropertyName = nameof(EntityCertificateTracking.IssueNumber);
            colBon.Width = 90;
            dgv.Columns.Add(colBon);

            colProduct = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.CodeProductComplete), "RBooking");
            colProduct.DataPropertyName = nameof(EntityCertificateTracking.CodeProductComplete);
            dgv.Columns.Add(colProduct);

            colIssueNumber = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.IssueNumber));
            colIssueNumber.DataPropertyName = nameof(EntityCertificateTracking.IssueNumber);
            dgv.Columns.Add(colIssueNumber);

            colStockNumber = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.StockNumber));
            colStockNumber.DataPropertyName = nameof(EntityCertificateTracking.StockNumber);
            dgv.Columns.Add(colStockNumber);

            // Only with product management enabled does the stock format column exist, placed
            // between the stock number and the status; code reading columns by position must
            // account for this.
            if (isProductManagementEnabled)
            {
                var colStockFormatCode = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.StockFormat), "RStockConversionUniteCode");
                colStockFormatCode.DataPropertyName = nameof(EntityCertificateTracking.StockFormat);
                dgv.Columns.Add(colStockFormatCode);
            }

            colStatus = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityCertificateTracking.Status));
            colStatus.HeaderText = Traduction.TradWord("Statut AC");
            colStatus.DataPropertyName = nameof(EntityCertificateTracking.Status);
            dgv.Columns.Add(colStatus);

            // StockQty and IssueQty share one setup: read-only, unit displayed, unitary
            // measurement type, the shared displayUnit, and Name equal to the bound property so
            // each can be found by property name.
            colStockQty = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(EntityCertificateTracking.StockQty), "RStockQuantity");
            colStockQty.HeaderText = Traduction.TradWord("Qté dans l'AC");
            colStockQty.VideSiZero = false;
            colStockQty.AffichageUnite = true;
            colStockQty.ReadOnly = true;
            colStockQty.Unite = displayUnit;
            colStockQty.Type = MeasurementType.Unitaire;
            colStockQty.Name = nameof(EntityCertificateTracking.StockQty);
            colStockQty.DataPropertyName = nameof(EntityCertificateTracking.StockQty);
            dgv.Columns.Add(colStockQty);

            colIssueQty = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(EntityCertificateTracking.IssueQty), "RStockQuantity");
            colIssueQty.HeaderText = Traduction.TradWord("Qté sortie");
            colIssueQty.VideSiZero = false;
            colIssueQty.AffichageUnite = true;
            colIssueQty.ReadOnly = true;
            colIssueQty.Unite = displayUnit;
            colIssueQty.Type = MeasurementType.Unitaire;
            colIssueQty.Name = nameof(EntityCertificateTracking.IssueQty);
            colIssueQty.DataPropertyName = nameof(EntityCertificateTracking.IssueQty);
            dgv.Columns.Add(colIssueQty);

            // Both date columns pass "RStockReleaseDate" as their second argument and differ only
            // in name, header and bound property.
            colStockReleaseDate = SP_DataGridViewColumn.AddDateTimeInputColumn(nameof(EntityCertificateTracking.StockReleaseDate), "RStockReleaseDate", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
            colStockReleaseDate.HeaderText = Traduction.TradWord("Date mise en stock de l'AC");
            colStockReleaseDate.DataPropertyName = nameof(EntityCertificateTracking.StockReleaseDate);
            dgv.Columns.Add(colStockReleaseDate);

            colIssueReleaseDate = SP_DataGridViewColumn.AddDateTimeInputColumn(nameof(EntityCertificateTracking.IssueReleaseDate), "RStockReleaseDate", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector);
            colIssueReleaseDate.HeaderText = Traduction.TradWord("Date mise en sortie de l'AC");
            colIssueReleaseDate.DataPropertyName = nameof(EntityCertificateTracking.IssueReleaseDate);
            dgv.Columns.Add(colIssueReleaseDate);
        }
    }
}
