using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.SelectTextBox;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockInventoryEdit : Jalvavel.Forms.Data.FormEditBindingSource
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormStockInventoryEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDateInventory = new DevComponents.DotNetBar.LabelX();
            this.dtiDateInventory = new ValvoNia.UI.SpDateTimeInput();
            this.stbcLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.stbcStorage = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblStorage = new DevComponents.DotNetBar.LabelX();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.stbcTracking = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblTracability = new DevComponents.DotNetBar.LabelX();
            this.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.stbcPlateOffcut = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblPlateOffcut = new DevComponents.DotNetBar.LabelX();
            this.stbcUnit = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblUnit = new DevComponents.DotNetBar.LabelX();
            this.lblPrice = new DevComponents.DotNetBar.LabelX();
            this.tbmPrice = new ElnoRa.TexteBoxMesure();
            this.tbmAmount = new ElnoRa.TexteBoxMesure();
            this.lblAmount = new DevComponents.DotNetBar.LabelX();
            this.tbmWeight = new ElnoRa.TexteBoxMesure();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.tbxCertificateNumber = new ElnoRa.SPTextBox();
            this.lblCertificateNumber = new DevComponents.DotNetBar.LabelX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbxHeats = new ElnoRa.SPTextBox();
            this.lblSupplier = new DevComponents.DotNetBar.LabelX();
            this.stbcSupplier = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProduct = new DevComponents.DotNetBar.LabelX();
            this.lblErrorMessage = new DevComponents.DotNetBar.LabelX();
            this.stockArticleSelector = new Jalvavel.Forms.Plm.Stock.StockArticleSelector();
            this.tbxErrorMessage = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.Size = new System.Drawing.Size(800, 43);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblErrorMessage);
            this.pnlPrincipal.Controls.Add(this.tbxErrorMessage);
            this.pnlPrincipal.Controls.Add(this.stbcProduct);
            this.pnlPrincipal.Controls.Add(this.lblProduct);
            this.pnlPrincipal.Controls.Add(this.lblSupplier);
            this.pnlPrincipal.Controls.Add(this.stbcSupplier);
            this.pnlPrincipal.Controls.Add(this.tbxHeats);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.tbxCertificateNumber);
            this.pnlPrincipal.Controls.Add(this.lblCertificateNumber);
            this.pnlPrincipal.Controls.Add(this.panelEx3);
            this.pnlPrincipal.Controls.Add(this.tbmWeight);
            this.pnlPrincipal.Controls.Add(this.lblWeight);
            this.pnlPrincipal.Controls.Add(this.tbmAmount);
            this.pnlPrincipal.Controls.Add(this.lblAmount);
            this.pnlPrincipal.Controls.Add(this.lblPrice);
            this.pnlPrincipal.Controls.Add(this.tbmPrice);
            this.pnlPrincipal.Controls.Add(this.stbcUnit);
            this.pnlPrincipal.Controls.Add(this.lblUnit);
            this.pnlPrincipal.Controls.Add(this.stbcPlateOffcut);
            this.pnlPrincipal.Controls.Add(this.lblPlateOffcut);
            this.pnlPrincipal.Controls.Add(this.stbcTreatment);
            this.pnlPrincipal.Controls.Add(this.lblTreatment);
            this.pnlPrincipal.Controls.Add(this.stbcMaterial);
            this.pnlPrincipal.Controls.Add(this.lblMaterial);
            this.pnlPrincipal.Controls.Add(this.stbcProfile);
            this.pnlPrincipal.Controls.Add(this.lblProfile);
            this.pnlPrincipal.Controls.Add(this.stbcTracking);
            this.pnlPrincipal.Controls.Add(this.lblTracability);
            this.pnlPrincipal.Controls.Add(this.tbmWidth);
            this.pnlPrincipal.Controls.Add(this.lblWidth);
            this.pnlPrincipal.Controls.Add(this.lblLength);
            this.pnlPrincipal.Controls.Add(this.tbmLength);
            this.pnlPrincipal.Controls.Add(this.iiQuantity);
            this.pnlPrincipal.Controls.Add(this.lblQuantity);
            this.pnlPrincipal.Controls.Add(this.stbcLocation);
            this.pnlPrincipal.Controls.Add(this.lblLocation);
            this.pnlPrincipal.Controls.Add(this.stbcStorage);
            this.pnlPrincipal.Controls.Add(this.lblStorage);
            this.pnlPrincipal.Controls.Add(this.dtiDateInventory);
            this.pnlPrincipal.Controls.Add(this.lblDateInventory);
            this.pnlPrincipal.Controls.Add(this.stockArticleSelector);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(800, 455);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bar1
            // 
            this.bar1.Location = new System.Drawing.Point(0, 498);
            this.bar1.Size = new System.Drawing.Size(800, 26);
            // 
            // lblDateInventory
            // 
            this.lblDateInventory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDateInventory.Location = new System.Drawing.Point(16, 30);
            this.lblDateInventory.Name = "lblDateInventory";
            this.lblDateInventory.Size = new System.Drawing.Size(116, 22);
            this.lblDateInventory.TabIndex = 0;
            this.lblDateInventory.Text = "StockInventoryEdit.DateInventory";
            // 
            // dtiDateInventory
            // 
            this.dtiDateInventory.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDateInventory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiDateInventory.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDateInventory.ButtonDropDown.Visible = true;
            this.dtiDateInventory.CustomFormat = "";
            this.dtiDateInventory.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDateInventory.IsPopupCalendarOpen = false;
            this.dtiDateInventory.Location = new System.Drawing.Point(138, 31);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dtiDateInventory.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateInventory.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDateInventory.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiDateInventory.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDateInventory.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDateInventory.MonthCalendar.TodayButtonVisible = true;
            this.dtiDateInventory.Name = "dtiDateInventory";
            this.dtiDateInventory.Size = new System.Drawing.Size(207, 20);
            this.dtiDateInventory.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDateInventory.TabIndex = 1;
            // 
            // stbcLocation
            // 
            this.stbcLocation.BackColor = System.Drawing.Color.Transparent;
            this.stbcLocation.DisplayButton = true;
            this.stbcLocation.EnableButton = true;
            this.stbcLocation.ForbiddenChars = null;
            this.stbcLocation.Location = new System.Drawing.Point(138, 243);
            this.stbcLocation.ManageCompany = false;
            this.stbcLocation.MandatoryField = false;
            this.stbcLocation.Margin = new System.Windows.Forms.Padding(0);
            this.stbcLocation.MaxLength = 32767;
            this.stbcLocation.Name = "stbcLocation";
            this.stbcLocation.ReadOnly = false;
            this.stbcLocation.Size = new System.Drawing.Size(207, 22);
            this.stbcLocation.TabIndex = 8;
            this.stbcLocation.TitleTradKey = "StockInventoryEdit.Location";
            // 
            // lblLocation
            // 
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new System.Drawing.Point(16, 243);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(118, 22);
            this.lblLocation.TabIndex = 12;
            this.lblLocation.Text = "StockInventoryEdit.Location";
            // 
            // stbcStorage
            // 
            this.stbcStorage.BackColor = System.Drawing.Color.Transparent;
            this.stbcStorage.DisplayButton = true;
            this.stbcStorage.EnableButton = true;
            this.stbcStorage.ForbiddenChars = null;
            this.stbcStorage.Location = new System.Drawing.Point(138, 213);
            this.stbcStorage.ManageCompany = false;
            this.stbcStorage.MandatoryField = false;
            this.stbcStorage.Margin = new System.Windows.Forms.Padding(0);
            this.stbcStorage.MaxLength = 32767;
            this.stbcStorage.Name = "stbcStorage";
            this.stbcStorage.ReadOnly = false;
            this.stbcStorage.Size = new System.Drawing.Size(207, 22);
            this.stbcStorage.TabIndex = 7;
            this.stbcStorage.TitleTradKey = "StockInventoryEdit.Storage";
            // 
            // lblStorage
            // 
            this.lblStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStorage.Location = new System.Drawing.Point(16, 213);
            this.lblStorage.Name = "lblStorage";
            this.lblStorage.Size = new System.Drawing.Size(118, 22);
            this.lblStorage.TabIndex = 10;
            this.lblStorage.Text = "StockInventoryEdit.Storage";
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(577, 91);
            this.tbmWidth.MandatoryField = true;
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999D;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.Size = new System.Drawing.Size(133, 20);
            this.tbmWidth.TabIndex = 12;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(455, 90);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(75, 23);
            this.lblWidth.TabIndex = 20;
            this.lblWidth.Text = "StockInventoryEdit.Width";
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(455, 60);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(75, 23);
            this.lblLength.TabIndex = 18;
            this.lblLength.Text = "StockInventoryEdit.Length";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(577, 61);
            this.tbmLength.MandatoryField = true;
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MaximumValue = 99999D;
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 11;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // iiQuantity
            // 
            this.iiQuantity.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.Location = new System.Drawing.Point(577, 31);
            this.iiQuantity.LockUpdateCheckedObject = true;
            this.iiQuantity.MaxValue = 99999;
            // 
            // 
            // 
            this.iiQuantity.MinValue = 0;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(93, 20);
            this.iiQuantity.TabIndex = 10;
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(455, 30);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(89, 23);
            this.lblQuantity.TabIndex = 16;
            this.lblQuantity.Text = "GestionHoraire.Quantity";
            // 
            // stbcTracking
            // 
            this.stbcTracking.BackColor = System.Drawing.Color.Transparent;
            this.stbcTracking.DisplayButton = true;
            this.stbcTracking.EnableButton = true;
            this.stbcTracking.ForbiddenChars = null;
            this.stbcTracking.Location = new System.Drawing.Point(138, 183);
            this.stbcTracking.ManageCompany = false;
            this.stbcTracking.MandatoryField = false;
            this.stbcTracking.Margin = new System.Windows.Forms.Padding(0);
            this.stbcTracking.MaxLength = 32767;
            this.stbcTracking.Name = "stbcTracking";
            this.stbcTracking.ReadOnly = false;
            this.stbcTracking.Size = new System.Drawing.Size(207, 22);
            this.stbcTracking.TabIndex = 6;
            this.stbcTracking.TitleTradKey = "StockInventoryEdit.Tracking";
            // 
            // lblTracability
            // 
            this.lblTracability.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTracability.Location = new System.Drawing.Point(16, 183);
            this.lblTracability.Name = "lblTracability";
            this.lblTracability.Size = new System.Drawing.Size(118, 22);
            this.lblTracability.TabIndex = 8;
            this.lblTracability.Text = "StockInventoryEdit.Tracking";
            // 
            // stbcTreatment
            // 
            this.stbcTreatment.BackColor = System.Drawing.Color.Transparent;
            this.stbcTreatment.DisplayButton = true;
            this.stbcTreatment.EnableButton = true;
            this.stbcTreatment.ForbiddenChars = null;
            this.stbcTreatment.Location = new System.Drawing.Point(138, 153);
            this.stbcTreatment.ManageCompany = false;
            this.stbcTreatment.MandatoryField = false;
            this.stbcTreatment.Margin = new System.Windows.Forms.Padding(0);
            this.stbcTreatment.MaxLength = 32767;
            this.stbcTreatment.Name = "stbcTreatment";
            this.stbcTreatment.ReadOnly = false;
            this.stbcTreatment.Size = new System.Drawing.Size(207, 22);
            this.stbcTreatment.TabIndex = 5;
            this.stbcTreatment.TitleTradKey = "StockInventoryEdit.Treatment";
            // 
            // lblTreatment
            // 
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(16, 153);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(118, 23);
            this.lblTreatment.TabIndex = 6;
            this.lblTreatment.Text = "StockInventoryEdit.Treatment";
            // 
            // stbcMaterial
            // 
            this.stbcMaterial.BackColor = System.Drawing.Color.Transparent;
            this.stbcMaterial.DisplayButton = true;
            this.stbcMaterial.EnableButton = true;
            this.stbcMaterial.ForbiddenChars = null;
            this.stbcMaterial.Location = new System.Drawing.Point(138, 123);
            this.stbcMaterial.ManageCompany = false;
            this.stbcMaterial.MandatoryField = false;
            this.stbcMaterial.Margin = new System.Windows.Forms.Padding(0);
            this.stbcMaterial.MaxLength = 32767;
            this.stbcMaterial.Name = "stbcMaterial";
            this.stbcMaterial.ReadOnly = false;
            this.stbcMaterial.Size = new System.Drawing.Size(207, 22);
            this.stbcMaterial.TabIndex = 4;
            this.stbcMaterial.TitleTradKey = "StockInventoryEdit.Material";
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(16, 123);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(118, 23);
            this.lblMaterial.TabIndex = 4;
            this.lblMaterial.Text = "StockInventoryEdit.Material";
            // 
            // stbcProfile
            // 
            this.stbcProfile.BackColor = System.Drawing.Color.Transparent;
            this.stbcProfile.DisplayButton = true;
            this.stbcProfile.EnableButton = true;
            this.stbcProfile.ForbiddenChars = null;
            this.stbcProfile.Location = new System.Drawing.Point(138, 93);
            this.stbcProfile.ManageCompany = false;
            this.stbcProfile.MandatoryField = false;
            this.stbcProfile.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProfile.MaxLength = 32767;
            this.stbcProfile.Name = "stbcProfile";
            this.stbcProfile.ReadOnly = false;
            this.stbcProfile.Size = new System.Drawing.Size(207, 22);
            this.stbcProfile.TabIndex = 3;
            this.stbcProfile.TitleTradKey = "StockInventoryEdit.Profile";
            // 
            // lblProfile
            // 
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(16, 93);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(118, 23);
            this.lblProfile.TabIndex = 2;
            this.lblProfile.Text = "StockInventoryEdit.Profile";
            // 
            // stbcPlateOffcut
            // 
            this.stbcPlateOffcut.BackColor = System.Drawing.Color.Transparent;
            this.stbcPlateOffcut.DisplayButton = true;
            this.stbcPlateOffcut.EnableButton = true;
            this.stbcPlateOffcut.ForbiddenChars = null;
            this.stbcPlateOffcut.Location = new System.Drawing.Point(138, 273);
            this.stbcPlateOffcut.ManageCompany = false;
            this.stbcPlateOffcut.MandatoryField = false;
            this.stbcPlateOffcut.Margin = new System.Windows.Forms.Padding(0);
            this.stbcPlateOffcut.MaxLength = 32767;
            this.stbcPlateOffcut.Name = "stbcPlateOffcut";
            this.stbcPlateOffcut.ReadOnly = false;
            this.stbcPlateOffcut.Size = new System.Drawing.Size(207, 22);
            this.stbcPlateOffcut.TabIndex = 9;
            this.stbcPlateOffcut.TitleTradKey = "StockInventoryEdit.PlateOffcut";
            // 
            // lblPlateOffcut
            // 
            this.lblPlateOffcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlateOffcut.Location = new System.Drawing.Point(16, 273);
            this.lblPlateOffcut.Name = "lblPlateOffcut";
            this.lblPlateOffcut.Size = new System.Drawing.Size(118, 22);
            this.lblPlateOffcut.TabIndex = 14;
            this.lblPlateOffcut.Text = "StockInventoryEdit.PlateOffcut";
            // 
            // stbcUnit
            // 
            this.stbcUnit.BackColor = System.Drawing.Color.Transparent;
            this.stbcUnit.DisplayButton = true;
            this.stbcUnit.EnableButton = true;
            this.stbcUnit.ForbiddenChars = null;
            this.stbcUnit.Location = new System.Drawing.Point(577, 181);
            this.stbcUnit.ManageCompany = false;
            this.stbcUnit.MandatoryField = false;
            this.stbcUnit.Margin = new System.Windows.Forms.Padding(0);
            this.stbcUnit.MaxLength = 32767;
            this.stbcUnit.Name = "stbcUnit";
            this.stbcUnit.ReadOnly = false;
            this.stbcUnit.Size = new System.Drawing.Size(207, 22);
            this.stbcUnit.TabIndex = 15;
            this.stbcUnit.TitleTradKey = "StockInventoryEdit.Unit";
            // 
            // lblUnit
            // 
            this.lblUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnit.Location = new System.Drawing.Point(455, 180);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(118, 22);
            this.lblUnit.TabIndex = 26;
            this.lblUnit.Text = "StockInventoryEdit.Unit";
            // 
            // lblPrice
            // 
            this.lblPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrice.Location = new System.Drawing.Point(456, 150);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(75, 23);
            this.lblPrice.TabIndex = 24;
            this.lblPrice.Text = "StockInventoryEdit.Price";
            // 
            // tbmPrice
            // 
            this.tbmPrice.BackColor = System.Drawing.Color.Transparent;
            this.tbmPrice.Location = new System.Drawing.Point(577, 151);
            this.tbmPrice.MandatoryField = true;
            this.tbmPrice.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.tbmPrice.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmPrice.MaximumValue = 9999999999D;
            this.tbmPrice.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPrice.Name = "tbmPrice";
            this.tbmPrice.Size = new System.Drawing.Size(60, 20);
            this.tbmPrice.SP_Affichage_Unite = false;
            this.tbmPrice.TabIndex = 14;
            this.tbmPrice.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPrice.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmAmount
            // 
            this.tbmAmount.BackColor = System.Drawing.Color.Transparent;
            this.tbmAmount.Enabled = false;
            this.tbmAmount.Location = new System.Drawing.Point(578, 211);
            this.tbmAmount.MandatoryField = true;
            this.tbmAmount.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.tbmAmount.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmAmount.MaximumValue = 9999999999D;
            this.tbmAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmAmount.Name = "tbmAmount";
            this.tbmAmount.ReadOnly = true;
            this.tbmAmount.Size = new System.Drawing.Size(60, 20);
            this.tbmAmount.SP_Affichage_Unite = false;
            this.tbmAmount.TabIndex = 16;
            this.tbmAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmAmount.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblAmount
            // 
            this.lblAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAmount.Location = new System.Drawing.Point(456, 210);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(75, 23);
            this.lblAmount.TabIndex = 28;
            this.lblAmount.Text = "StockInventoryEdit.Amount";
            // 
            // tbmWeight
            // 
            this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmWeight.Enabled = false;
            this.tbmWeight.Location = new System.Drawing.Point(577, 121);
            this.tbmWeight.MandatoryField = true;
            this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWeight.MaximumValue = 99999D;
            this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWeight.Name = "tbmWeight";
            this.tbmWeight.ReadOnly = true;
            this.tbmWeight.Size = new System.Drawing.Size(134, 20);
            this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmWeight.SP_Type_Int = ((int)(ValvoNia.Base.Enums.MeasurementType.Poids));
            this.tbmWeight.TabIndex = 13;
            this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWeight
            // 
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(455, 120);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(75, 23);
            this.lblWeight.TabIndex = 22;
            this.lblWeight.Text = "StockInventoryEdit.Weight";
            // 
            // tbxCertificateNumber
            // 
            // 
            // 
            // 
            this.tbxCertificateNumber.Border.Class = "TextBoxBorder";
            this.tbxCertificateNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxCertificateNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxCertificateNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxCertificateNumber.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxCertificateNumber.FocusHighlightEnabled = true;
            this.tbxCertificateNumber.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxCertificateNumber.Location = new System.Drawing.Point(138, 356);
            this.tbxCertificateNumber.Name = "tbxCertificateNumber";
            this.tbxCertificateNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxCertificateNumber.TabIndex = 18;
            // 
            // lblCertificateNumber
            // 
            this.lblCertificateNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCertificateNumber.Location = new System.Drawing.Point(16, 355);
            this.lblCertificateNumber.Name = "lblCertificateNumber";
            this.lblCertificateNumber.Size = new System.Drawing.Size(118, 23);
            this.lblCertificateNumber.TabIndex = 30;
            this.lblCertificateNumber.Text = "StockInventoryEdit.CertificateNumber";
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Location = new System.Drawing.Point(15, 341);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(770, 3);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 33;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(16, 386);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 23);
            this.labelX1.TabIndex = 32;
            this.labelX1.Text = "StockInventoryEdit.Heats";
            // 
            // tbxHeats
            // 
            // 
            // 
            // 
            this.tbxHeats.Border.Class = "TextBoxBorder";
            this.tbxHeats.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxHeats.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxHeats.DisabledBackColor = System.Drawing.Color.White;
            this.tbxHeats.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxHeats.FocusHighlightEnabled = true;
            this.tbxHeats.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxHeats.Location = new System.Drawing.Point(138, 387);
            this.tbxHeats.Name = "tbxHeats";
            this.tbxHeats.Size = new System.Drawing.Size(207, 20);
            this.tbxHeats.TabIndex = 19;
            // 
            // lblSupplier
            // 
            this.lblSupplier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSupplier.Location = new System.Drawing.Point(16, 416);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(118, 23);
            this.lblSupplier.TabIndex = 34;
            this.lblSupplier.Text = "List.TitreFournisseur";
            // 
            // stbcSupplier
            // 
            this.stbcSupplier.BackColor = System.Drawing.Color.Transparent;
            this.stbcSupplier.DisplayButton = true;
            this.stbcSupplier.EnableButton = true;
            this.stbcSupplier.ForbiddenChars = null;
            this.stbcSupplier.Location = new System.Drawing.Point(138, 416);
            this.stbcSupplier.ManageCompany = false;
            this.stbcSupplier.MandatoryField = false;
            this.stbcSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.stbcSupplier.MaxLength = 32767;
            this.stbcSupplier.Name = "stbcSupplier";
            this.stbcSupplier.ReadOnly = false;
            this.stbcSupplier.Size = new System.Drawing.Size(207, 22);
            this.stbcSupplier.TabIndex = 20;
            this.stbcSupplier.TitleTradKey = "List.TitreFournisseur";
            // 
            // stbcProduct
            // 
            this.stbcProduct.BackColor = System.Drawing.Color.Transparent;
            this.stbcProduct.DisplayButton = true;
            this.stbcProduct.EnableButton = true;
            this.stbcProduct.ForbiddenChars = null;
            this.stbcProduct.Location = new System.Drawing.Point(138, 305);
            this.stbcProduct.ManageCompany = false;
            this.stbcProduct.MandatoryField = false;
            this.stbcProduct.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProduct.MaxLength = 32767;
            this.stbcProduct.Name = "stbcProduct";
            this.stbcProduct.ReadOnly = false;
            this.stbcProduct.Size = new System.Drawing.Size(207, 22);
            this.stbcProduct.TabIndex = 3;
            this.stbcProduct.TitleTradKey = "LINKED.Product";
            // 
            // lblProduct
            // 
            this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProduct.Location = new System.Drawing.Point(16, 305);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(116, 23);
            this.lblProduct.TabIndex = 39;
            this.lblProduct.Text = "LINKED.Product";
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblErrorMessage.Location = new System.Drawing.Point(456, 243);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(75, 23);
            this.lblErrorMessage.TabIndex = 48;
            this.lblErrorMessage.Text = "GestionHoraire.MessageErreur";
            // 
            // stockArticleSelector
            // 
            this.stockArticleSelector.Location = new System.Drawing.Point(0, 61);
            this.stockArticleSelector.Name = "stockArticleSelector";
            this.stockArticleSelector.SelectedMode = Jalvavel.Forms.Plm.Stock.StockArticleSelector.StockArticleSelectorModes.Profile;
            this.stockArticleSelector.Size = new System.Drawing.Size(380, 30);
            this.stockArticleSelector.TabIndex = 2;
            // 
            // tbxErrorMessage
            // 
            // 
            // 
            // 
            this.tbxErrorMessage.Border.Class = "TextBoxBorder";
            this.tbxErrorMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxErrorMessage.DisabledBackColor = System.Drawing.Color.White;
            this.tbxErrorMessage.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxErrorMessage.FocusHighlightEnabled = true;
            this.tbxErrorMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxErrorMessage.Location = new System.Drawing.Point(577, 243);
            this.tbxErrorMessage.Multiline = true;
            this.tbxErrorMessage.Name = "tbxErrorMessage";
            this.tbxErrorMessage.ReadOnly = true;
            this.tbxErrorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxErrorMessage.Size = new System.Drawing.Size(207, 84);
            this.tbxErrorMessage.TabIndex = 17;
            // 
            // FormStockInventoryEdit
            // 
            this.ClientSize = new System.Drawing.Size(800, 524);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(816, 563);
            this.Name = "FormStockInventoryEdit";
            this.Text = "StockInventoryEdit.Title";
            this.Controls.SetChildIndex(this.barButton, 0);
            this.Controls.SetChildIndex(this.bar1, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDateInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal LabelX lblDateInventory;
        internal ValvoNia.UI.SpDateTimeInput dtiDateInventory;
        internal SelectTextBoxControl stbcLocation;
        internal SelectTextBoxControl stbcStorage;
        internal ElnoRa.TexteBoxMesure tbmWidth;
        internal LabelX lblWidth;
        internal LabelX lblLength;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal ElnoRa.SpIntegerInput iiQuantity;
        internal LabelX lblQuantity;
        internal SelectTextBoxControl stbcTracking;
        internal SelectTextBoxControl stbcTreatment;
        internal SelectTextBoxControl stbcMaterial;
        internal SelectTextBoxControl stbcProfile;
        internal SelectTextBoxControl stbcPlateOffcut;
        internal SelectTextBoxControl stbcUnit;
        internal ElnoRa.TexteBoxMesure tbmAmount;
        internal LabelX lblAmount;
        internal LabelX lblPrice;
        internal ElnoRa.TexteBoxMesure tbmPrice;
        internal ElnoRa.TexteBoxMesure tbmWeight;
        internal LabelX lblWeight;
        internal LabelX lblUnit;
        internal ElnoRa.SPTextBox tbxCertificateNumber;
        private LabelX lblCertificateNumber;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        internal ElnoRa.SPTextBox tbxHeats;
        private LabelX labelX1;
        private LabelX lblSupplier;
        internal SelectTextBoxControl stbcSupplier;
        internal StockArticleSelector stockArticleSelector;
        internal SelectTextBoxControl stbcProduct;
        internal LabelX lblProduct;
        internal LabelX lblLocation;
        internal LabelX lblStorage;
        internal LabelX lblTracability;
        internal LabelX lblTreatment;
        internal LabelX lblMaterial;
        internal LabelX lblProfile;
        internal LabelX lblPlateOffcut;
        internal LabelX lblErrorMessage;
        internal ElnoRa.SPTextBox tbxErrorMessage;
    }
}
