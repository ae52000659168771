/*
 * Shows one stock output movement as a read-only record on top of FormStandardForApi, with the
 * search panel hidden. The constructor calls InitializeComponent, which creates the labels, text
 * boxes, measurement boxes, date and quantity inputs and a projects grid. It places them on the
 * base form's pnlPrincipal and resizes the base form's button bar, panels and dock sites to the
 * 1100 by 630 layout. Setup sits between BeginInit/SuspendLayout and EndInit/ResumeLayout so the
 * controls apply their settings together. Other code in the assembly fills the internal control
 * fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Kept out of the designer toolbox and component lists.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockMovementOutput : FormStandardForApi
    {

        #region Members

        private IContainer components;
        /// <summary>
        /// Internal so code elsewhere in the assembly can fill these controls. InitializeComponent
        /// sets every field to ReadOnly or disabled, so values come only from code, not the user.
        /// </summary>
        internal LabelX lblType;
        /// <summary>
        /// Like tbmWidth, tbmWeight and tbmPrice, this measurement box has MaximumValue 99999 and
        /// MandatoryField set; only tbmWeight sets SP_Type to Weight, and only tbmPrice turns
        /// SP_Affichage_Unite off.
        /// </summary>
        internal TexteBoxMesure tbmLength;
        internal SPTextBox tbxType;
        /// <summary>
        /// Private, unlike the other labels, so code outside this class cannot reach it.
        /// </summary>
        private LabelX lblItemCode;
        internal LabelX lblQuantity;
        internal LabelX lblWeight;
        internal TexteBoxMesure tbmWeight;
        internal LabelX lblWidth;
        internal TexteBoxMesure tbmWidth;
        internal LabelX lblLength;
        internal LabelX lblUnit;
        internal SPTextBox tbxUnit;
        internal LabelX lblTreatment;
        internal SPTextBox tbxTreatment;
        internal LabelX lblMaterial;
        internal SPTextBox tbxMaterial;
        internal LabelX lblProfile;
        internal SPTextBox tbxProfile;
        internal LabelX lblOrigin;
        internal SPTextBox tbxOrigin;
        /// <summary>
        /// Shows date and time to the second through the custom format dd/MM/yyyy HH:mm:ss; the
        /// value set in InitializeComponent stays shown until code replaces it.
        /// </summary>
        internal ValvoNia.UI.SpDateTimeInput dtiDate;
        internal LabelX lblLocation;
        internal SPTextBox tbxLocation;
        internal LabelX lblStorage;
        internal SPTextBox tbxStorage;
        internal LabelX lblTracability;
        internal SPTextBox tbxTracability;
        internal LabelX lblPrice;
        internal TexteBoxMesure tbmPrice;
        internal LabelX lblPlateOffcut;
        internal SPTextBox tbxPlateOffcut;
        internal LabelX lblUser;
        internal SPTextBox tbxUser;
        /// <summary>
        /// Limited to 0 through 99999 and disabled, so it only displays a quantity.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiQuantity;
        /// <summary>
        /// AutoGenerateColumns is false and DataSource starts null, so code must add columns before
        /// any rows show; anchoring on all four sides makes the grid grow with the form.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvProjects;
        internal LabelX lblProduct;
        internal SPTextBox tbxProduct;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public FormStockMovementOutput()
        {
            // Must run before any control field is used, since every field stays null until here.
            // It also restyles controls the base form creates, which already exist because the
            // base constructor runs first.
            InitializeComponent();
        }

        /// <summary>
        /// Releases unmanaged
        /// </summary>
        /// <param name="disposing">Indicates whether the objet attached to this extender
        /// should be destroyed or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) //If there are any components to dispose, dispose them
            {
                // InitializeComponent never assigns components, so it can be null here and the
                // check keeps Dispose from throwing.
                if (components != null) components.Dispose();
            }
            // Runs whether or not disposing is true so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblType = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.tbxType = new ElnoRa.SPTextBox();
            this.lblItemCode = new DevComponents.DotNetBar.LabelX();
            this.dtiDate = new ValvoNia.UI.SpDateTimeInput();
            this.tbxOrigin = new ElnoRa.SPTextBox();
            this.lblOrigin = new DevComponents.DotNetBar.LabelX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.tbxMaterial = new ElnoRa.SPTextBox();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.tbxProfile = new ElnoRa.SPTextBox();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.tbxTreatment = new ElnoRa.SPTextBox();
            this.lblUnit = new DevComponents.DotNetBar.LabelX();
            this.tbxUnit = new ElnoRa.SPTextBox();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.tbmWeight = new ElnoRa.TexteBoxMesure();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.lblPrice = new DevComponents.DotNetBar.LabelX();
            this.tbmPrice = new ElnoRa.TexteBoxMesure();
            this.lblTracability = new DevComponents.DotNetBar.LabelX();
            this.tbxTracability = new ElnoRa.SPTextBox();
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.tbxLocation = new ElnoRa.SPTextBox();
            this.lblStorage = new DevComponents.DotNetBar.LabelX();
            this.tbxStorage = new ElnoRa.SPTextBox();
            this.lblUser = new DevComponents.DotNetBar.LabelX();
            this.tbxUser = new ElnoRa.SPTextBox();
            this.lblPlateOffcut = new DevComponents.DotNetBar.LabelX();
            this.tbxPlateOffcut = new ElnoRa.SPTextBox();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.dgvProjects = new ElnoRa.SP_DataGridView();
            this.lblProduct = new DevComponents.DotNetBar.LabelX();
            this.tbxProduct = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjects)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1100, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblProduct);
            this.pnlPrincipal.Controls.Add(this.tbxProduct);
            this.pnlPrincipal.Controls.Add(this.dgvProjects);
            this.pnlPrincipal.Controls.Add(this.iiQuantity);
            this.pnlPrincipal.Controls.Add(this.lblPlateOffcut);
            this.pnlPrincipal.Controls.Add(this.tbxPlateOffcut);
            this.pnlPrincipal.Controls.Add(this.lblUser);
            this.pnlPrincipal.Controls.Add(this.tbxUser);
            this.pnlPrincipal.Controls.Add(this.lblLocation);
            this.pnlPrincipal.Controls.Add(this.tbxLocation);
            this.pnlPrincipal.Controls.Add(this.lblStorage);
            this.pnlPrincipal.Controls.Add(this.tbxStorage);
            this.pnlPrincipal.Controls.Add(this.lblTracability);
            this.pnlPrincipal.Controls.Add(this.tbxTracability);
            this.pnlPrincipal.Controls.Add(this.lblPrice);
            this.pnlPrincipal.Controls.Add(this.tbmPrice);
            this.pnlPrincipal.Controls.Add(this.lblQuantity);
            this.pnlPrincipal.Controls.Add(this.lblWeight);
            this.pnlPrincipal.Controls.Add(this.tbmWeight);
            this.pnlPrincipal.Controls.Add(this.lblWidth);
            this.pnlPrincipal.Controls.Add(this.tbmWidth);
            this.pnlPrincipal.Controls.Add(this.lblLength);
            this.pnlPrincipal.Controls.Add(this.lblUnit);
            this.pnlPrincipal.Controls.Add(this.tbxUnit);
            this.pnlPrincipal.Controls.Add(this.lblTreatment);
            this.pnlPrincipal.Controls.Add(this.tbxTreatment);
            this.pnlPrincipal.Controls.Add(this.lblMaterial);
            this.pnlPrincipal.Controls.Add(this.tbxMaterial);
            this.pnlPrincipal.Controls.Add(this.lblProfile);
            this.pnlPrincipal.Controls.Add(this.tbxProfile);
            this.pnlPrincipal.Controls.Add(this.lblOrigin);
            this.pnlPrincipal.Controls.Add(this.tbxOrigin);
            this.pnlPrincipal.Controls.Add(this.dtiDate);
            this.pnlPrincipal.Controls.Add(this.lblType);
            this.pnlPrincipal.Controls.Add(this.tbmLength);
            this.pnlPrincipal.Controls.Add(this.tbxType);
            this.pnlPrincipal.Controls.Add(this.lblItemCode);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(1100, 587);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "dgvProjects";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1100, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 630);
            this.dockSiteBottom.Size = new System.Drawing.Size(1100, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 630);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1100, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 630);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 630);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1100, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 630);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1100, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 630);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1100, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // lblType
            // 
            this.lblType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblType.Location = new System.Drawing.Point(20, 49);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(117, 23);
            this.lblType.TabIndex = 101;
            this.lblType.Text = "Sp_Base0_Type";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(902, 20);
            this.tbmLength.MandatoryField = true;
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MaximumValue = 99999D;
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.ReadOnly = true;
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 102;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbxType
            // 
            this.tbxType.Border.Class = "TextBoxBorder";
            this.tbxType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxType.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxType.DisabledBackColor = System.Drawing.Color.White;
            this.tbxType.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxType.FocusHighlightEnabled = true;
            this.tbxType.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxType.Location = new System.Drawing.Point(143, 50);
            this.tbxType.MaxLength = 80;
            this.tbxType.Name = "tbxType";
            this.tbxType.ReadOnly = true;
            this.tbxType.Size = new System.Drawing.Size(207, 20);
            this.tbxType.TabIndex = 99;
            // 
            // lblItemCode
            // 
            this.lblItemCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblItemCode.Location = new System.Drawing.Point(20, 19);
            this.lblItemCode.Name = "lblItemCode";
            this.lblItemCode.Size = new System.Drawing.Size(117, 23);
            this.lblItemCode.TabIndex = 100;
            this.lblItemCode.Text = "PriroBex_ItemCode";
            // 
            // dtiDate
            // 
            this.dtiDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDate.ButtonDropDown.Visible = true;
            this.dtiDate.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtiDate.Enabled = false;
            this.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDate.IsPopupCalendarOpen = false;
            this.dtiDate.Location = new System.Drawing.Point(143, 20);
            this.dtiDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDate.MonthCalendar.ClearButtonVisible = true;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSeparatorShade;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiDate.Name = "dtiDate";
            this.dtiDate.Size = new System.Drawing.Size(207, 20);
            this.dtiDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtiDate.TabIndex = 103;
            this.dtiDate.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
            // 
            // tbxOrigin
            // 
            this.tbxOrigin.Border.Class = "TextBoxBorder";
            this.tbxOrigin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxOrigin.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxOrigin.DisabledBackColor = System.Drawing.Color.White;
            this.tbxOrigin.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxOrigin.FocusHighlightEnabled = true;
            this.tbxOrigin.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxOrigin.Location = new System.Drawing.Point(143, 80);
            this.tbxOrigin.MaxLength = 80;
            this.tbxOrigin.Name = "tbxOrigin";
            this.tbxOrigin.ReadOnly = true;
            this.tbxOrigin.Size = new System.Drawing.Size(207, 20);
            this.tbxOrigin.TabIndex = 104;
            // 
            // lblOrigin
            // 
            this.lblOrigin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrigin.Location = new System.Drawing.Point(20, 79);
            this.lblOrigin.Name = "lblOrigin";
            this.lblOrigin.Size = new System.Drawing.Size(117, 23);
            this.lblOrigin.TabIndex = 105;
            this.lblOrigin.Text = "PriroBex_Origin";
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(402, 49);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(117, 23);
            this.lblMaterial.TabIndex = 109;
            this.lblMaterial.Text = "PriroBex_Material";
            // 
            // tbxMaterial
            // 
            this.tbxMaterial.Border.Class = "TextBoxBorder";
            this.tbxMaterial.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxMaterial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxMaterial.DisabledBackColor = System.Drawing.Color.White;
            this.tbxMaterial.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxMaterial.FocusHighlightEnabled = true;
            this.tbxMaterial.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxMaterial.Location = new System.Drawing.Point(525, 50);
            this.tbxMaterial.MaxLength = 80;
            this.tbxMaterial.Name = "tbxMaterial";
            this.tbxMaterial.ReadOnly = true;
            this.tbxMaterial.Size = new System.Drawing.Size(207, 20);
            this.tbxMaterial.TabIndex = 108;
            // 
            // lblProfile
            // 
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(402, 19);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(117, 23);
            this.lblProfile.TabIndex = 107;
            this.lblProfile.Text = "PriroBex_Profile";
            // 
            // tbxProfile
            // 
            this.tbxProfile.Border.Class = "TextBoxBorder";
            this.tbxProfile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxProfile.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxProfile.DisabledBackColor = System.Drawing.Color.White;
            this.tbxProfile.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxProfile.FocusHighlightEnabled = true;
            this.tbxProfile.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxProfile.Location = new System.Drawing.Point(525, 20);
            this.tbxProfile.MaxLength = 80;
            this.tbxProfile.Name = "tbxProfile";
            this.tbxProfile.ReadOnly = true;
            this.tbxProfile.Size = new System.Drawing.Size(207, 20);
            this.tbxProfile.TabIndex = 106;
            // 
            // lblTreatment
            // 
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(402, 79);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(117, 23);
            this.lblTreatment.TabIndex = 111;
            this.lblTreatment.Text = "PriroBex_Surface";
            // 
            // tbxTreatment
            // 
            this.tbxTreatment.Border.Class = "TextBoxBorder";
            this.tbxTreatment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxTreatment.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxTreatment.DisabledBackColor = System.Drawing.Color.White;
            this.tbxTreatment.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxTreatment.FocusHighlightEnabled = true;
            this.tbxTreatment.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxTreatment.Location = new System.Drawing.Point(525, 80);
            this.tbxTreatment.MaxLength = 80;
            this.tbxTreatment.Name = "tbxTreatment";
            this.tbxTreatment.ReadOnly = true;
            this.tbxTreatment.Size = new System.Drawing.Size(207, 20);
            this.tbxTreatment.TabIndex = 110;
            // 
            // lblUnit
            // 
            this.lblUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnit.Location = new System.Drawing.Point(402, 169);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(117, 23);
            this.lblUnit.TabIndex = 113;
            this.lblUnit.Text = "PriroBex_Unit";
            // 
            // tbxUnit
            // 
            this.tbxUnit.Border.Class = "TextBoxBorder";
            this.tbxUnit.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxUnit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxUnit.DisabledBackColor = System.Drawing.Color.White;
            this.tbxUnit.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxUnit.FocusHighlightEnabled = true;
            this.tbxUnit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxUnit.Location = new System.Drawing.Point(525, 170);
            this.tbxUnit.MaxLength = 80;
            this.tbxUnit.Name = "tbxUnit";
            this.tbxUnit.ReadOnly = true;
            this.tbxUnit.Size = new System.Drawing.Size(207, 20);
            this.tbxUnit.TabIndex = 112;
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(782, 19);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(117, 23);
            this.lblLength.TabIndex = 114;
            this.lblLength.Text = "PriroBex_Length";
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(782, 49);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(117, 23);
            this.lblWidth.TabIndex = 116;
            this.lblWidth.Text = "PriroBex_Width";
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(902, 50);
            this.tbmWidth.MandatoryField = true;
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999D;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.ReadOnly = true;
            this.tbmWidth.Size = new System.Drawing.Size(134, 20);
            this.tbmWidth.TabIndex = 115;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWeight
            // 
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(782, 79);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(117, 23);
            this.lblWeight.TabIndex = 118;
            this.lblWeight.Text = "Sp_Base0_Weight";
            // 
            // tbmWeight
            // 
            this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmWeight.Location = new System.Drawing.Point(902, 80);
            this.tbmWeight.MandatoryField = true;
            this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWeight.MaximumValue = 99999D;
            this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWeight.Name = "tbmWeight";
            this.tbmWeight.ReadOnly = true;
            this.tbmWeight.Size = new System.Drawing.Size(134, 20);
            this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmWeight.SP_Type_Int = 1;
            this.tbmWeight.TabIndex = 117;
            this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(782, 109);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(117, 23);
            this.lblQuantity.TabIndex = 120;
            this.lblQuantity.Text = "Sp_Quantity";
            // 
            // lblPrice
            // 
            this.lblPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrice.Location = new System.Drawing.Point(782, 139);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(117, 23);
            this.lblPrice.TabIndex = 122;
            this.lblPrice.Text = "PriroBex_Base_PurchasePrice";
            // 
            // tbmPrice
            // 
            this.tbmPrice.BackColor = System.Drawing.Color.Transparent;
            this.tbmPrice.Location = new System.Drawing.Point(902, 140);
            this.tbmPrice.MandatoryField = true;
            this.tbmPrice.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPrice.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmPrice.MaximumValue = 99999D;
            this.tbmPrice.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPrice.Name = "tbmPrice";
            this.tbmPrice.ReadOnly = true;
            this.tbmPrice.Size = new System.Drawing.Size(60, 20);
            this.tbmPrice.SP_Affichage_Unite = false;
            this.tbmPrice.TabIndex = 121;
            this.tbmPrice.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPrice.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblTracability
            // 
            this.lblTracability.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTracability.Location = new System.Drawing.Point(402, 109);
            this.lblTracability.Name = "lblTracability";
            this.lblTracability.Size = new System.Drawing.Size(117, 23);
            this.lblTracability.TabIndex = 124;
            this.lblTracability.Text = "Sp_Apli_Tracability";
            // 
            // tbxTracability
            // 
            this.tbxTracability.Border.Class = "TextBoxBorder";
            this.tbxTracability.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxTracability.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxTracability.DisabledBackColor = System.Drawing.Color.White;
            this.tbxTracability.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxTracability.FocusHighlightEnabled = true;
            this.tbxTracability.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxTracability.Location = new System.Drawing.Point(525, 110);
            this.tbxTracability.MaxLength = 80;
            this.tbxTracability.Name = "tbxTracability";
            this.tbxTracability.ReadOnly = true;
            this.tbxTracability.Size = new System.Drawing.Size(207, 20);
            this.tbxTracability.TabIndex = 123;
            // 
            // lblLocation
            // 
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new System.Drawing.Point(20, 169);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(117, 23);
            this.lblLocation.TabIndex = 128;
            this.lblLocation.Text = "PriroBex_Location";
            // 
            // tbxLocation
            // 
            this.tbxLocation.Border.Class = "TextBoxBorder";
            this.tbxLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxLocation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxLocation.DisabledBackColor = System.Drawing.Color.White;
            this.tbxLocation.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxLocation.FocusHighlightEnabled = true;
            this.tbxLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxLocation.Location = new System.Drawing.Point(143, 170);
            this.tbxLocation.MaxLength = 80;
            this.tbxLocation.Name = "tbxLocation";
            this.tbxLocation.ReadOnly = true;
            this.tbxLocation.Size = new System.Drawing.Size(207, 20);
            this.tbxLocation.TabIndex = 127;
            // 
            // lblStorage
            // 
            this.lblStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStorage.Location = new System.Drawing.Point(20, 139);
            this.lblStorage.Name = "lblStorage";
            this.lblStorage.Size = new System.Drawing.Size(117, 23);
            this.lblStorage.TabIndex = 126;
            this.lblStorage.Text = "PriroBex_StorageImplantation";
            // 
            // tbxStorage
            // 
            this.tbxStorage.Border.Class = "TextBoxBorder";
            this.tbxStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxStorage.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxStorage.DisabledBackColor = System.Drawing.Color.White;
            this.tbxStorage.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxStorage.FocusHighlightEnabled = true;
            this.tbxStorage.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxStorage.Location = new System.Drawing.Point(143, 140);
            this.tbxStorage.MaxLength = 80;
            this.tbxStorage.Name = "tbxStorage";
            this.tbxStorage.ReadOnly = true;
            this.tbxStorage.Size = new System.Drawing.Size(207, 20);
            this.tbxStorage.TabIndex = 125;
            // 
            // lblUser
            // 
            this.lblUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUser.Location = new System.Drawing.Point(20, 109);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(117, 23);
            this.lblUser.TabIndex = 130;
            this.lblUser.Text = "Sp_User";
            // 
            // tbxUser
            // 
            this.tbxUser.Border.Class = "TextBoxBorder";
            this.tbxUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxUser.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxUser.DisabledBackColor = System.Drawing.Color.White;
            this.tbxUser.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxUser.FocusHighlightEnabled = true;
            this.tbxUser.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxUser.Location = new System.Drawing.Point(143, 110);
            this.tbxUser.MaxLength = 80;
            this.tbxUser.Name = "tbxUser";
            this.tbxUser.ReadOnly = true;
            this.tbxUser.Size = new System.Drawing.Size(207, 20);
            this.tbxUser.TabIndex = 129;
            // 
            // lblPlateOffcut
            // 
            this.lblPlateOffcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlateOffcut.Location = new System.Drawing.Point(402, 139);
            this.lblPlateOffcut.Name = "lblPlateOffcut";
            this.lblPlateOffcut.Size = new System.Drawing.Size(117, 23);
            this.lblPlateOffcut.TabIndex = 132;
            this.lblPlateOffcut.Text = "PriroBex_ProvenAsOffcut";
            // 
            // tbxPlateOffcut
            // 
            this.tbxPlateOffcut.Border.Class = "TextBoxBorder";
            this.tbxPlateOffcut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPlateOffcut.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPlateOffcut.DisabledBackColor = System.Drawing.Color.White;
            this.tbxPlateOffcut.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxPlateOffcut.FocusHighlightEnabled = true;
            this.tbxPlateOffcut.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxPlateOffcut.Location = new System.Drawing.Point(525, 140);
            this.tbxPlateOffcut.MaxLength = 80;
            this.tbxPlateOffcut.Name = "tbxPlateOffcut";
            this.tbxPlateOffcut.ReadOnly = true;
            this.tbxPlateOffcut.Size = new System.Drawing.Size(207, 20);
            this.tbxPlateOffcut.TabIndex = 131;
            // 
            // iiQuantity
            // 
            this.iiQuantity.AllowEmptyState = false;
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.Enabled = false;
            this.iiQuantity.Location = new System.Drawing.Point(902, 110);
            this.iiQuantity.LockUpdateCheckedObject = true;
            this.iiQuantity.MaxValue = 99999;
            this.iiQuantity.MinValue = 0;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(83, 20);
            this.iiQuantity.TabIndex = 133;
            // 
            // dgvProjects
            // 
            this.dgvProjects.AllowExpandButtons = false;
            this.dgvProjects.AllowUserToAddRows = true;
            this.dgvProjects.AllowUserToChangeEditGrid = true;
            this.dgvProjects.AllowUserToDeleteRows = true;
            this.dgvProjects.AllowUserToResizeColumns = true;
            this.dgvProjects.AllowUserToResizeRows = true;
            this.dgvProjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dgvProjects.AutoGenerateColumns = false;
            this.dgvProjects.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvProjects.CanEditGrid = true;
            this.dgvProjects.CanShowToolBar = true;
            this.dgvProjects.ColumnHeaderVisible = true;
            this.dgvProjects.DataMember = "";
            this.dgvProjects.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProjects.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProjects.EditGrid = false;
            this.dgvProjects.EnableButtonNewInBar = true;
            this.dgvProjects.EnableButtonSupprInBar = true;
            this.dgvProjects.EnableWaitAnim = false;
            this.dgvProjects.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvProjects.Location = new System.Drawing.Point(20, 212);
            this.dgvProjects.ManualConfigMode = false;
            this.dgvProjects.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProjects.MultiSelect = true;
            this.dgvProjects.Name = "dgvProjects";
            this.dgvProjects.OverridedParent = null;
            this.dgvProjects.RowHeadersVisible = true;
            this.dgvProjects.SaveConfig = false;
            this.dgvProjects.ShowColumnContextMenu = false;
            this.dgvProjects.ShowToolBar = true;
            this.dgvProjects.Size = new System.Drawing.Size(1060, 355);
            this.dgvProjects.SortString = null;
            this.dgvProjects.StringAlphaNumeric = true;
            this.dgvProjects.SupportFiltering = false;
            this.dgvProjects.SupportMove = false;
            this.dgvProjects.TabIndex = 134;
            this.dgvProjects.TradContext = 0;
            this.dgvProjects.VirtualMode = false;
            // 
            // lblProduct
            // 
            this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProduct.Location = new System.Drawing.Point(402, -1);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(117, 23);
            this.lblProduct.TabIndex = 136;
            this.lblProduct.Text = "PriroBex_Product";
            // 
            // tbxProduct
            // 
            this.tbxProduct.Border.Class = "TextBoxBorder";
            this.tbxProduct.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxProduct.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxProduct.DisabledBackColor = System.Drawing.Color.White;
            this.tbxProduct.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxProduct.FocusHighlightEnabled = true;
            this.tbxProduct.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tbxProduct.Location = new System.Drawing.Point(525, 0);
            this.tbxProduct.MaxLength = 80;
            this.tbxProduct.Name = "tbxProduct";
            this.tbxProduct.ReadOnly = true;
            this.tbxProduct.Size = new System.Drawing.Size(207, 20);
            this.tbxProduct.TabIndex = 135;
            // 
            // FormStockMovementOutput
            // 
            this.ActiveKey2 = false;
            this.LabelKey1 = "dgvProjects";
            this.MinimumSize = new System.Drawing.Size(1100, 630);
            this.Name = "FormStockMovementOutput";
            this.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Hide;
            this.Size = new System.Drawing.Size(1100, 630);
            this.Title = "PriroBex_StockMovementsOutput";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjects)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Methods

    }
}
