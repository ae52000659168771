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
        /// Builds the stock bookings grid. Columns appear in the order they are added. The format
        /// and group columns depend on the product management flag and on the stock management
        /// mode.
        /// </summary>
        internal static void StockLevelsBookings(SP_DataGridView dgv
             , ImageList       ilCheckBoxImages
             , StockLevelManagement  stockLevelManagement
             , bool            isProductManagementEnabled
             , Unite displayUnit = Unite.Undefined
            )
        {
            DataGridViewCheckBoxXColumn colMarquage;


            dgv.Function = BuildStockColumns.GetStockLevelsBookingsFunction();
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;

            // The unit is normalised once, before it is assigned to both quantity columns. The
            // requested and reserved quantities are therefore always shown in the same unit.
            displayUnit = displayUnit.ConvertIfNotDefined();

            colMarquage = new DataGridViewCheckBoxXColumn();
            colMarquage.ThreeState = false;
            colMarquage.Checked = false;
            // Frozen, and added before every other column, so only the check column stays fixed
            // when the grid scrolls horizontally. Added later, it would also freeze the columns to
            // its left.
            colMarquage.Frozen = true;
            colMarquage.HeaderText = string.Empty;
            colMarquage.CheckBoxImageChecked = ilCheckBoxImages.Images["Intervenant_ok.gif"];
            colMarquage.CheckBoxImageUnChecked = ilCheckBoxImages.Images["saisie.ico"];
            colMarquage.CheckValueUnchecked = false;
            colMarquage.CheckState = CheckState.Unchecked;
            colMarquage.CheckValueChecked = true;
            colMarquage.Width = 24;
            // Name matches the bound property, so code can find the booking's done flag by
            // property name.
            colMarquage.DataPropertyName = nameof(EntityStockBooking.IsChecked);
            colMarquage.Name = nameof(EntityStockBooking.IsChecked);
            colMarquage.ToolTipText = Traduction.TradWord("Réservation terminée");
            colMarquage.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns.Add(colMarquage);

            var colTypeSource = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.BookingType), "RBookingType");
            colTypeSource.HeaderText = Traduction.TradWord("Type demande");
            colTypeSource.DataPropertyName = nameof(EntityStockBooking.BookingType);
            colTypeSource.Name = nameof(EntityStockBooking.BookingType);
            colTypeSource.Width = 75;
            dgv.Columns.Add(colTypeSource);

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

            var colQteDemande = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(EntityStockBooking.Quantity), "RBookingRequestQuantity");
            colQteDemande.HeaderText = Traduction.TradWord("Quantité");
            colQteDemande.Width = 75;
            colQteDemande.DataPropertyName = nameof(EntityStockBooking.Quantity);
            colQteDemande.Name = nameof(EntityStockBooking.Quantity);
            colQteDemande.AffichageUnite = true;
            colQteDemande.Unite = displayUnit;
            colQteDemande.Type = MeasurementType.QUANTITE;
            dgv.Columns.Add(colQteDemande);

            var colQteReservee = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(EntityStockBooking.QuantityReserved), "RBookingReservedQuantity");
            colQteReservee.HeaderText = Traduction.TradWord("Réservé");
            colQteReservee.Width = 75;
            colQteReservee.DataPropertyName = nameof(EntityStockBooking.QuantityReserved);
            colQteReservee.Name = nameof(EntityStockBooking.QuantityReserved);
            colQteReservee.AffichageUnite = true;
            colQteReservee.Unite = displayUnit;
            colQteReservee.Type = MeasurementType.QUANTITE;
            dgv.Columns.Add(colQteReservee);

            // Unlike the two quantity columns above, the manufactured quantity is a plain text
            // column. It therefore has no display unit or measurement type.
            var colQteFabriquee = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.QuantityManufactured), "RBookingManufacturedQuantity");
            colQteFabriquee.HeaderText = Traduction.TradWord("Fabriqué");
            colQteFabriquee.Name = nameof(EntityStockBooking.QuantityManufactured);
            colQteFabriquee.DataPropertyName = nameof(EntityStockBooking.QuantityManufactured);
            colQteFabriquee.Width = 75;
            dgv.Columns.Add(colQteFabriquee);

            // The format code column exists only when product management is enabled. Code that
            // reads columns by index must not count on it.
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

            var colLocaliser = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.Localiser), "RBookingLocation");
            colLocaliser.HeaderText = Traduction.TradWord("Localiser");
            colLocaliser.DataPropertyName = nameof(EntityStockBooking.Localiser);
            colLocaliser.Name = nameof(EntityStockBooking.Localiser);
            colLocaliser.Width = 150;
            dgv.Columns.Add(colLocaliser);

            // Only the two listed management modes add a group column. Any other mode adds
            // neither, so code must not assume a group column exists.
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
                // This binding uses a literal string instead of nameof. A rename of GroupName will
                // not update it, and the column will then bind to nothing.
                colGroupe.DataPropertyName = "GroupName";
                colGroupe.Name = nameof(EntityStockBooking.GroupName);
                dgv.Columns.Add(colGroupe);
            }

            var colProduit = SP_DataGridViewColumn.AddTextBoxColumn(nameof(EntityStockBooking.ProdName));
            colProduit.HeaderText = Traduction.TradWord("Produit");
            colProduit.DataPropertyName = nameof(EntityStockBooking.ProdName);
            colProduit.Name = nameof(EntityStockBooking.ProdName);
            colProduit.Width = 150;
            dgv.Columns.Add(colProduit);
        }

        /// <summary>
        /// Builds the read-only certificates grid. Every column is bound to a property of the row
        /// source by the name given here.
        /// </summary>
        internal static void Certificates(SP_DataGridView dgv, bool edmEnabled = false)
        {
            DataGridViewTextBoxColumn colEmployee;
            DateTimeInputColumn       colDateRTST;
            DataGridViewTextBoxColumn colNumAC;
            DateTimeInputColumn       colDateAcceptation;
            DataGridViewTextBoxColumn colHumanId;


            // The grid is read-only, so the date input columns below only display values.
            dgv.Function = Function.ReadOnlyFunction();

            if (edmEnabled == true)
            {
                var coleDocs = SP_DataGridViewColumn.AddImageColumn("AccessDoc", SP_ImageColumnType.CERTIFICATE, true);
                coleDocs.ToolTipText = Traduction.TradWord("Documents rattachés");
                // Added first, and only when documents are enabled, so it alone is frozen. The
                // remaining columns shift one place to the right when this flag is set.
                coleDocs.Frozen = true;
                dgv.Columns.Add(coleDocs);
            }

            var colNum = SP_DataGridViewColumn.AddTextBoxColumn("Num", "#");
            colNum.DataPropertyName = "Num";
            // Input is limited to 31 characters. On a read-only grid this limit does not apply to
            // values loaded from data.
            colNum.MaxInputLength = 31;
            dgv.Columns.Add(colNum);

            colHumanId = SP_DataGridViewColumn.AddTextBoxColumn("Code");
            colHumanId.DataPropertyName = "Code";
            colHumanId.Width = 150;
            dgv.Columns.Add(colHumanId);

            colDateRTST = SP_DataGridViewColumn.AddDateTimeInputColumn("Creat", "#", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Calendar);
            colDateRTST.HeaderText = Traduction.TradWord("Date création");
            colDateRTST.DataPropertyName = "Creat";
            dgv.Columns.Add(colDateRTST);

            colDateAcceptation = SP_DataGridViewColumn.AddDateTimeInputColumn(nameof(EntityCertificate.Date), "#", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Calendar);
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

            // The number column is the grid's search column, so searching matches against the
            // certificate number.
            dgv.SetColumnRecherche(colNum);
        }

        /// <summary>
        /// Builds the certificate tracking grid, which follows each acceptance certificate from
        /// stock entry to issue. Only existing rows can be modified here.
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
            DateTimeInputColumn       colStockReleaseDate;
            DataGridViewTextBoxColumn colBon;
            SPTextBoxMesureColumn     colIssueQty;
            DateTimeInputColumn       colIssueReleaseDate;
            DataGridViewTextBoxColumn colIssueNumber;
            DataGridViewTextBoxColumn colStockNumber;
            DataGridViewTextBoxColumn colStatus;


            // The function allows modification only, and the new button is hidden to match, so no
            // rows can be created from this grid.
            dgv.Function = BuildStockColumns.GetModificationOnlyFunction();
            dgv.EnableButtonNewInBar = false;
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;

            // The unit is normalised once, before it reaches both quantity columns, so stock and
            // issue quantities always share one display unit.
            displayUnit = displayUnit.ConvertIfNotDefined();

            colMarquage = new DataGridViewCheckBoxXColumn();
            colMarquage.ThreeState = false;
            colMarquage.Width = 24;
            colMarquage.DataPropertyName = nameof(EntityCertificateTracking.IsBulk);
            // Name matches the bound property, so code that looks up this column by property name
            // finds the bulk flag.
            colMarquage.Name = nameof(EntityCertificateTracking.IsBulk);
            colMarquage.Checked = false;
            colMarquage.CheckState = CheckState.Unchecked;
            colMarquage.CheckValueChecked = true;
            // The image list parameter defaults to null, but it is dereferenced here without a
            // check, so every caller must pass a list that contains both checkbox images or the
            // build fails with a NullReferenceException.
            colMarquage.CheckBoxImageChecked = ilCheckBoxImages.Images["vrac.gif"];
            colMarquage.CheckValueUnchecked = false;
            colMarquage.CheckBoxImageUnChecked = ilCheckBoxImages.Images["transparent24.gif"];
            // This column stays editable so the bulk flag can be toggled. The quantity columns
            // further on are explicitly read-only.
            colMarquage.ReadOnly = false;
            // This column is added first so that only it is frozen. In a DataGridView, freezing a
            // column also freezes every column to its left, so adding it later would lock the
            // columns before it as well.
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

            // This editor column is created directly rather than through the column helper, so it
            // gets no resource key. Its header text and width are set here.
            colHeats = new ElnoRa.Data.Alridex.Stock.HeatListEditor.HeatListEditorColumn();
            colHeats.HeaderText = Traduction.TradWord("N° Certificat matière");
            colHeats.DataPropertyName = nameof(EntityCertificateTracking.CodeHeats);
            colHeats.Width = 120;
            dgv.Columns.Add(colHeats);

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

            // As in the bookings grid, the stock format column is added only when product
            // management is enabled, so the positions of the status, quantity and date columns
            // depend on this flag.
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

            colStockQty = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(EntityCertificateTracking.StockQty), "RStockQuantity");
            colStockQty.HeaderText = Traduction.TradWord("Qté dans l'AC");
            // Zero quantities are still displayed as values. A certificate with nothing issued
            // shows zero instead of an empty cell.
            colStockQty.VideSiZero = false;
            colStockQty.AffichageUnite = true;
            colStockQty.ReadOnly = true;
            colStockQty.Unite = displayUnit;
            colStockQty.Type = MeasurementType.QUANTITE;
            colStockQty.Name = nameof(EntityCertificateTracking.StockQty);
            colStockQty.DataPropertyName = nameof(EntityCertificateTracking.StockQty);
            dgv.Columns.Add(colStockQty);

            colIssueQty = SP_DataGridViewColumn.AddTextBoxMesureColumn(nameof(EntityCertificateTracking.IssueQty), "RStockQuantity");
            colIssueQty.HeaderText = Traduction.TradWord("Qté sortie");
            colIssueQty.VideSiZero = false;
            colIssueQty.AffichageUnite = true;
            colIssueQty.ReadOnly = true;
            colIssueQty.Unite = displayUnit;
            colIssueQty.Type = MeasurementType.QUANTITE;
            colIssueQty.Name = nameof(EntityCertificateTracking.IssueQty);
            colIssueQty.DataPropertyName = nameof(EntityCertificateTracking.IssueQty);
            dgv.Columns.Add(colIssueQty);

            colStockReleaseDate = SP_DataGridViewColumn.AddDateTimeInputColumn(nameof(EntityCertificateTracking.StockReleaseDate), "RStockReleaseDate", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Calendar);
            colStockReleaseDate.HeaderText = Traduction.TradWord("Date mise en stock de l'AC");
            colStockReleaseDate.DataPropertyName = nameof(EntityCertificateTracking.StockReleaseDate);
            dgv.Columns.Add(colStockReleaseDate);

            colIssueReleaseDate = SP_DataGridViewColumn.AddDateTimeInputColumn(nameof(EntityCertificateTracking.IssueReleaseDate), "RStockReleaseDate", true, true, true, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Calendar);
            colIssueReleaseDate.HeaderText = Traduction.TradWord("Date mise en sortie de l'AC");
            colIssueReleaseDate.DataPropertyName = nameof(EntityCertificateTracking.IssueReleaseDate);
            dgv.Columns.Add(colIssueReleaseDate);
        }
    }
}
