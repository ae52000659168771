/*
 * Builds a tabbed carriage form whose tabs each show one panel, with fields bound to carriage,
 * address, vehicle and status data sources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    #region Class
    public partial class FormCarriage : FormStandard
    {
        #region InitializeComponent

        /// <summary>
        /// Layout is suspended before any control is configured and resumed only at the end, so
        /// docking is worked out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCarriage));
            this.gpMain = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlNotes = new DevComponents.DotNetBar.PanelEx();
            this.tbNotes = new ValvoNia.UI.SpTextBox();
            this.bsCarriage_Row = new System.Windows.Forms.BindingSource(this.components);
            this.pnlAddresses = new DevComponents.DotNetBar.PanelEx();
            this.gpBillingAddress = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.sP_Address2 = new ElnoRa.Data.SP_Address();
            this.bsAddress_Row2 = new System.Windows.Forms.BindingSource(this.components);
            this.lblBillingAddress = new DevComponents.DotNetBar.LabelX();
            this.dbstbBillingAddress = new ElnoRa.Data.DBSearchTextBox();
            this.gpShippingAddress = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.sP_Address1 = new ElnoRa.Data.SP_Address();
            this.bsAddress_Row = new System.Windows.Forms.BindingSource(this.components);
            this.lblShippingAddress = new DevComponents.DotNetBar.LabelX();
            this.dbstbShippingAddress = new ElnoRa.Data.DBSearchTextBox();
            this.gpDimensions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.lblCAR_NET_WG_COEFF = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_NET_WGT_COEFF = new ElnoRa.TexteBoxMesure();
            this.tbmCAR_GRS_WGT_COEFF = new ElnoRa.TexteBoxMesure();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.lblCAR_GRS_LEN = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_NET_LEN = new ElnoRa.TexteBoxMesure();
            this.lblCAR_NET_LEN = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_GRS_LEN = new ElnoRa.TexteBoxMesure();
            this.lblCAR_GRS_VOL = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_NET_VOL = new ElnoRa.TexteBoxMesure();
            this.lblCAR_NET_VOL = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_GRS_VOL = new ElnoRa.TexteBoxMesure();
            this.lblCAR_GRS_WGT = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_NET_WGT = new ElnoRa.TexteBoxMesure();
            this.lblCAR_NET_WGT = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_GRS_WGT = new ElnoRa.TexteBoxMesure();
            this.dlAttachments = new ElnoRa.Data.Documents.DocumentList();
            this.dgvVehicles = new ElnoRa.SP_DataGridView();
            this.bsCarriageVehicleTable = new System.Windows.Forms.BindingSource(this.components);
            this.pnlStatus = new DevComponents.DotNetBar.PanelEx();
            this.dgvStatus = new ElnoRa.SP_DataGridView();
            this.bsCarriageStatus_Table = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.spDateTimeInput1 = new ValvoNia.UI.SpDateTimeInput();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.chbIncoming = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblProjectCategory = new DevComponents.DotNetBar.LabelX();
            this.dbstbShipmentCategory = new ElnoRa.Data.DBSearchTextBox();
            this.tsiDurationTime = new ElnoRa.LongTimeSpanEdit();
            this.statusControlDelivered = new ShippingStatusControl();
            this.lblCAR_DST = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_DST = new ElnoRa.TexteBoxMesure();
            this.statusControlSent = new ShippingStatusControl();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbCAR_TRK = new ElnoRa.SPTextBox();
            this.lblCAR_WGT_REAL = new DevComponents.DotNetBar.LabelX();
            this.tbmCAR_WGT_REAL = new ElnoRa.TexteBoxMesure();
            this.lblCAR_DUR_FCAST = new DevComponents.DotNetBar.LabelX();
            this.tbCAR_DEP_FCAST = new ValvoNia.UI.SpDateTimeInput();
            this.lblDays = new DevComponents.DotNetBar.LabelX();
            this.statusControlChecked = new ShippingStatusControl();
            this.iiDurationDays = new ElnoRa.SpIntegerInput();
            this.lblCAR_DEP_FCAST = new DevComponents.DotNetBar.LabelX();
            this.tbCAR_IMM2 = new ElnoRa.SPTextBox();
            this.tbCAR_IMM = new ElnoRa.SPTextBox();
            this.lblCAR_IMM = new DevComponents.DotNetBar.LabelX();
            this.lblCAR_IMM2 = new DevComponents.DotNetBar.LabelX();
            this.dbstbVHC_CLS_ID = new ElnoRa.Data.DBSearchTextBox();
            this.lblVHC_ID = new DevComponents.DotNetBar.LabelX();
            this.dbstbVHC_ID = new ElnoRa.Data.DBSearchTextBox();
            this.label5 = new DevComponents.DotNetBar.LabelX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.tbCAR_DRV = new ElnoRa.SPTextBox();
            this.lblCAR_DRV = new DevComponents.DotNetBar.LabelX();
            this.tbCAR_NAM = new ElnoRa.SPTextBox();
            this.lblCAR_DES = new DevComponents.DotNetBar.LabelX();
            this.tbCAR_DES = new ElnoRa.SPTextBox();
            this.lblCAR_NAM = new DevComponents.DotNetBar.LabelX();
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.commentControl = new ElnoRa.CommentControl();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbstbUsrM = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbUsrC = new ElnoRa.Data.DBSearchTextBox();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.tbDatM = new ElnoRa.SPTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.tbDatC = new ElnoRa.SPTextBox();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDimensions = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiAddresses = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiStatus = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiVehicles = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDocuments = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiNotes = new DevComponents.DotNetBar.TabItem(this.components);
            this.bsCarriageStatusChecked = new System.Windows.Forms.BindingSource(this.components);
            this.bsCarriageStatusSent = new System.Windows.Forms.BindingSource(this.components);
            this.bsCarriageStatusDelivered = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpMain.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriage_Row)).BeginInit();
            this.pnlAddresses.SuspendLayout();
            this.gpBillingAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddress_Row2)).BeginInit();
            this.gpShippingAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddress_Row)).BeginInit();
            this.gpDimensions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVehicles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageVehicleTable)).BeginInit();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatus_Table)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDateTimeInput1)).BeginInit();
            this.statusControlDelivered.WorkingArea.SuspendLayout();
            this.statusControlSent.WorkingArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCAR_DEP_FCAST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDurationDays)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatusChecked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatusSent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatusDelivered)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(847, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(847, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpMain);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(847, 609);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Client";
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Voyages";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "CAR_NAM";
            this.ecCle1.ChampCle = "CAR_ID";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Requete = "";
            this.ecCle1.Table = "CAR";
            this.ecCle1.Titre = "Voyages";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(847, 0);
            this.dockSiteTop.TabIndex = 0;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 682);
            this.dockSiteBottom.Size = new System.Drawing.Size(847, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 682);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(847, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 682);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 682);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(847, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 682);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(847, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 682);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(847, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "ORD_NUM";
            this.ecCle0.ChampCle = "ORD_ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.TabIndex = 1;
            this.ecCle0.Table = "ORD";
            this.ecCle0.Titre = "Client";
            // 
            // gpMain
            // 
            this.gpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpMain.Controls.Add(this.pnlNotes);
            this.gpMain.Controls.Add(this.pnlAddresses);
            this.gpMain.Controls.Add(this.gpDimensions);
            this.gpMain.Controls.Add(this.dlAttachments);
            this.gpMain.Controls.Add(this.dgvVehicles);
            this.gpMain.Controls.Add(this.pnlStatus);
            this.gpMain.Controls.Add(this.pnlGeneral);
            this.gpMain.Controls.Add(this.pnlInfo);
            this.gpMain.Controls.Add(this.tsGeneral);
            this.gpMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpMain.Location = new System.Drawing.Point(20, 20);
            this.gpMain.Margin = new System.Windows.Forms.Padding(10);
            this.gpMain.Name = "gpMain";
            this.gpMain.Padding = new System.Windows.Forms.Padding(10);
            this.gpMain.Size = new System.Drawing.Size(807, 569);
            // 
            // 
            // 
            this.gpMain.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMain.Style.BackColorGradientAngle = 90;
            this.gpMain.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderBottomWidth = 1;
            this.gpMain.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderLeftWidth = 1;
            this.gpMain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderRightWidth = 1;
            this.gpMain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderTopWidth = 1;
            this.gpMain.Style.CornerDiameter = 4;
            this.gpMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMain.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMain.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMain.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpMain.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMain.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMain.TabIndex = 0;
            // 
            // pnlNotes
            // 
            this.pnlNotes.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlNotes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlNotes.Controls.Add(this.tbNotes);
            this.pnlNotes.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotes.Location = new System.Drawing.Point(10, 37);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Padding = new System.Windows.Forms.Padding(1);
            this.pnlNotes.Size = new System.Drawing.Size(781, 516);
            this.pnlNotes.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNotes.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNotes.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlNotes.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNotes.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlNotes.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNotes.Style.GradientAngle = 90;
            this.pnlNotes.TabIndex = 79;
            // 
            // tbNotes
            // 
            // 
            // 
            // 
            this.tbNotes.Border.BorderColor = System.Drawing.Color.Transparent;
            this.tbNotes.Border.Class = "TextBoxBorder";
            this.tbNotes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNotes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "CAR_NOTE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbNotes.DisabledBackColor = System.Drawing.Color.White;
            this.tbNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNotes.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbNotes.FocusHighlightEnabled = true;
            this.tbNotes.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNotes.Location = new System.Drawing.Point(1, 1);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.PreventEnterBeep = true;
            this.tbNotes.Size = new System.Drawing.Size(779, 514);
            this.tbNotes.TabIndex = 0;
            // 
            // bsCarriage_Row
            // 
            this.bsCarriage_Row.DataSource = typeof(NormeLin.Plm.Ship.Carriage.Carriage_Table);
            // 
            // pnlAddresses
            // 
            this.pnlAddresses.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAddresses.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlAddresses.Controls.Add(this.gpBillingAddress);
            this.pnlAddresses.Controls.Add(this.gpShippingAddress);
            this.pnlAddresses.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddresses.Location = new System.Drawing.Point(10, 37);
            this.pnlAddresses.Name = "pnlAddresses";
            this.pnlAddresses.Padding = new System.Windows.Forms.Padding(10);
            this.pnlAddresses.Size = new System.Drawing.Size(781, 516);
            this.pnlAddresses.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAddresses.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAddresses.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAddresses.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAddresses.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAddresses.Style.GradientAngle = 90;
            this.pnlAddresses.TabIndex = 58;
            // 
            // gpAddress2
            // 
            this.gpBillingAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpBillingAddress.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBillingAddress.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpBillingAddress.Controls.Add(this.sP_Address2);
            this.gpBillingAddress.Controls.Add(this.lblBillingAddress);
            this.gpBillingAddress.Controls.Add(this.dbstbBillingAddress);
            this.gpBillingAddress.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpBillingAddress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpBillingAddress.Location = new System.Drawing.Point(10, 268);
            this.gpBillingAddress.Name = "gpAddress2";
            this.gpBillingAddress.Size = new System.Drawing.Size(761, 238);
            // 
            // 
            // 
            this.gpBillingAddress.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBillingAddress.Style.BackColorGradientAngle = 90;
            this.gpBillingAddress.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBillingAddress.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBillingAddress.Style.BorderBottomWidth = 1;
            this.gpBillingAddress.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBillingAddress.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBillingAddress.Style.BorderLeftWidth = 1;
            this.gpBillingAddress.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBillingAddress.Style.BorderRightWidth = 1;
            this.gpBillingAddress.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBillingAddress.Style.BorderTopWidth = 1;
            this.gpBillingAddress.Style.CornerDiameter = 4;
            this.gpBillingAddress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBillingAddress.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpBillingAddress.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBillingAddress.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBillingAddress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBillingAddress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBillingAddress.TabIndex = 1;
            // 
            // sP_Address2
            // 
            this.sP_Address2.AddressType = 0;
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("Address1", this.bsAddress_Row2, "DBA_ADR1", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("Address2", this.bsAddress_Row2, "DBA_ADR2", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("Address3", this.bsAddress_Row2, "DBA_ADR3", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("ZipCode", this.bsAddress_Row2, "DBA_ZIP", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("City", this.bsAddress_Row2, "DBA_CTY", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("State", this.bsAddress_Row2, "DBA_STA", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("CountryId", this.bsAddress_Row2, "CNT_ID", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("Phone", this.bsAddress_Row2, "DBA_TEL", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("Fax", this.bsAddress_Row2, "DBA_FAX", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.DataBindings.Add(new System.Windows.Forms.Binding("Email", this.bsAddress_Row2, "DBA_EML", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address2.Location = new System.Drawing.Point(3, 31);
            this.sP_Address2.MinimumSize = new System.Drawing.Size(667, 189);
            this.sP_Address2.Name = "sP_Address2";
            this.sP_Address2.ReadOnly = true;
            this.sP_Address2.Size = new System.Drawing.Size(746, 193);
            this.sP_Address2.TabIndex = 1;
            // 
            // bsAddress_Row2
            // 
            this.bsAddress_Row2.DataSource = typeof(NormeLin.Base.Address.Address_Row);
            // 
            // label1
            // 
            this.lblBillingAddress.AutoSize = true;
            // 
            // 
            // 
            this.lblBillingAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBillingAddress.Location = new System.Drawing.Point(7, 5);
            this.lblBillingAddress.Name = "label1";
            this.lblBillingAddress.Size = new System.Drawing.Size(97, 15);
            this.lblBillingAddress.TabIndex = 38;
            this.lblBillingAddress.Text = "Adresse de facturation";
            // 
            // dbstbBillingAddress
            // 
            this.dbstbBillingAddress.AffichageIcone = true;
            this.dbstbBillingAddress.AllowDBNull = true;
            this.dbstbBillingAddress.AllowManualBackColor = false;
            this.dbstbBillingAddress.AutoCreation = false;
            this.dbstbBillingAddress.bConfirmeCreation = true;
            this.dbstbBillingAddress.Champ = "DBA_FULLADDRESS";
            this.dbstbBillingAddress.ChampCle = "DBA_ID";
            this.dbstbBillingAddress.ChampDefaultSort = null;
            this.dbstbBillingAddress.DataBindings.Add(new System.Windows.Forms.Binding("KeyValue", this.bsCarriage_Row, "CAR_BIL_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbBillingAddress.ForbiddenChar = null;
            this.dbstbBillingAddress.GetValRequete = false;
            this.dbstbBillingAddress.HasEmptyRow = false;
            this.dbstbBillingAddress.Location = new System.Drawing.Point(130, 4);
            this.dbstbBillingAddress.MandatoryField = false;
            this.dbstbBillingAddress.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbBillingAddress.MaxLength = 32767;
            this.dbstbBillingAddress.ModeRequete = false;
            this.dbstbBillingAddress.Name = "dbstbBillingAddress";
            this.dbstbBillingAddress.ReadOnly = false;
            this.dbstbBillingAddress.Requete = null;
            this.dbstbBillingAddress.SelectionLength = 0;
            this.dbstbBillingAddress.SelectionStart = 0;
            this.dbstbBillingAddress.SelectProfileAuto = true;
            this.dbstbBillingAddress.Size = new System.Drawing.Size(236, 20);
            this.dbstbBillingAddress.TabIndex = 0;
            this.dbstbBillingAddress.Table = "DBA";
            this.dbstbBillingAddress.Titre = "Adresse de facturation";
            // 
            // gpAddress1
            // 
            this.gpShippingAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpShippingAddress.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpShippingAddress.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpShippingAddress.Controls.Add(this.sP_Address1);
            this.gpShippingAddress.Controls.Add(this.lblShippingAddress);
            this.gpShippingAddress.Controls.Add(this.dbstbShippingAddress);
            this.gpShippingAddress.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpShippingAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpShippingAddress.Location = new System.Drawing.Point(10, 10);
            this.gpShippingAddress.Name = "gpAddress1";
            this.gpShippingAddress.Size = new System.Drawing.Size(761, 232);
            // 
            // 
            // 
            this.gpShippingAddress.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpShippingAddress.Style.BackColorGradientAngle = 90;
            this.gpShippingAddress.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpShippingAddress.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpShippingAddress.Style.BorderBottomWidth = 1;
            this.gpShippingAddress.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpShippingAddress.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpShippingAddress.Style.BorderLeftWidth = 1;
            this.gpShippingAddress.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpShippingAddress.Style.BorderRightWidth = 1;
            this.gpShippingAddress.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpShippingAddress.Style.BorderTopWidth = 1;
            this.gpShippingAddress.Style.CornerDiameter = 4;
            this.gpShippingAddress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpShippingAddress.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpShippingAddress.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpShippingAddress.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpShippingAddress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpShippingAddress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpShippingAddress.TabIndex = 0;
            // 
            // sP_Address1
            // 
            this.sP_Address1.AddressType = 0;
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("Address1", this.bsAddress_Row, "DBA_ADR1", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("Address2", this.bsAddress_Row, "DBA_ADR2", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("Address3", this.bsAddress_Row, "DBA_ADR3", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("ZipCode", this.bsAddress_Row, "DBA_ZIP", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("City", this.bsAddress_Row, "DBA_CTY", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("State", this.bsAddress_Row, "DBA_STA", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("CountryId", this.bsAddress_Row, "CNT_ID", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("Phone", this.bsAddress_Row, "DBA_TEL", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("Fax", this.bsAddress_Row, "DBA_FAX", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.DataBindings.Add(new System.Windows.Forms.Binding("Email", this.bsAddress_Row, "DBA_EML", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.sP_Address1.Location = new System.Drawing.Point(3, 31);
            this.sP_Address1.MinimumSize = new System.Drawing.Size(667, 189);
            this.sP_Address1.Name = "sP_Address1";
            this.sP_Address1.ReadOnly = true;
            this.sP_Address1.Size = new System.Drawing.Size(746, 189);
            this.sP_Address1.TabIndex = 1;
            // 
            // bsAddress_Row
            // 
            this.bsAddress_Row.DataSource = typeof(NormeLin.Base.Address.Address_Row);
            // 
            // label65
            // 
            this.lblShippingAddress.AutoSize = true;
            // 
            // 
            // 
            this.lblShippingAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShippingAddress.Location = new System.Drawing.Point(7, 5);
            this.lblShippingAddress.Name = "label65";
            this.lblShippingAddress.Size = new System.Drawing.Size(96, 15);
            this.lblShippingAddress.TabIndex = 38;
            this.lblShippingAddress.Text = "Adresse d'expédition";
            // 
            // dbstbShippingAddress
            // 
            this.dbstbShippingAddress.AffichageIcone = true;
            this.dbstbShippingAddress.AllowDBNull = true;
            this.dbstbShippingAddress.AllowManualBackColor = false;
            this.dbstbShippingAddress.AutoCreation = false;
            this.dbstbShippingAddress.bConfirmeCreation = true;
            this.dbstbShippingAddress.Champ = "DBA_FULLADDRESS";
            this.dbstbShippingAddress.ChampCle = "DBA_ID";
            this.dbstbShippingAddress.ChampDefaultSort = null;
            this.dbstbShippingAddress.DataBindings.Add(new System.Windows.Forms.Binding("KeyValue", this.bsCarriage_Row, "DBA_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbShippingAddress.ForbiddenChar = null;
            this.dbstbShippingAddress.GetValRequete = false;
            this.dbstbShippingAddress.HasEmptyRow = false;
            this.dbstbShippingAddress.Location = new System.Drawing.Point(130, 4);
            this.dbstbShippingAddress.MandatoryField = false;
            this.dbstbShippingAddress.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbShippingAddress.MaxLength = 32767;
            this.dbstbShippingAddress.ModeRequete = false;
            this.dbstbShippingAddress.Name = "dbstbShippingAddress";
            this.dbstbShippingAddress.ReadOnly = false;
            this.dbstbShippingAddress.Requete = null;
            this.dbstbShippingAddress.SelectionLength = 0;
            this.dbstbShippingAddress.SelectionStart = 0;
            this.dbstbShippingAddress.SelectProfileAuto = true;
            this.dbstbShippingAddress.Size = new System.Drawing.Size(236, 20);
            this.dbstbShippingAddress.TabIndex = 0;
            this.dbstbShippingAddress.Table = "DBA";
            this.dbstbShippingAddress.Titre = "Adresse d'expédition";
            // 
            // gpDimensions
            // 
            this.gpDimensions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpDimensions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDimensions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpDimensions.Controls.Add(this.panelEx5);
            this.gpDimensions.Controls.Add(this.lblCAR_NET_WG_COEFF);
            this.gpDimensions.Controls.Add(this.labelX1);
            this.gpDimensions.Controls.Add(this.tbmCAR_NET_WGT_COEFF);
            this.gpDimensions.Controls.Add(this.tbmCAR_GRS_WGT_COEFF);
            this.gpDimensions.Controls.Add(this.labelX3);
            this.gpDimensions.Controls.Add(this.panelEx3);
            this.gpDimensions.Controls.Add(this.panelEx4);
            this.gpDimensions.Controls.Add(this.lblCAR_GRS_LEN);
            this.gpDimensions.Controls.Add(this.tbmCAR_NET_LEN);
            this.gpDimensions.Controls.Add(this.lblCAR_NET_LEN);
            this.gpDimensions.Controls.Add(this.tbmCAR_GRS_LEN);
            this.gpDimensions.Controls.Add(this.lblCAR_GRS_VOL);
            this.gpDimensions.Controls.Add(this.tbmCAR_NET_VOL);
            this.gpDimensions.Controls.Add(this.lblCAR_NET_VOL);
            this.gpDimensions.Controls.Add(this.tbmCAR_GRS_VOL);
            this.gpDimensions.Controls.Add(this.lblCAR_GRS_WGT);
            this.gpDimensions.Controls.Add(this.tbmCAR_NET_WGT);
            this.gpDimensions.Controls.Add(this.lblCAR_NET_WGT);
            this.gpDimensions.Controls.Add(this.tbmCAR_GRS_WGT);
            this.gpDimensions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDimensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpDimensions.Location = new System.Drawing.Point(10, 37);
            this.gpDimensions.Name = "gpDimensions";
            this.gpDimensions.Size = new System.Drawing.Size(781, 516);
            // 
            // 
            // 
            this.gpDimensions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDimensions.Style.BackColorGradientAngle = 90;
            this.gpDimensions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDimensions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDimensions.Style.BorderBottomWidth = 1;
            this.gpDimensions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDimensions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDimensions.Style.BorderLeftWidth = 1;
            this.gpDimensions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDimensions.Style.BorderRightWidth = 1;
            this.gpDimensions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDimensions.Style.BorderTopWidth = 1;
            this.gpDimensions.Style.CornerDiameter = 4;
            this.gpDimensions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDimensions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDimensions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDimensions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDimensions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDimensions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDimensions.TabIndex = 48;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Location = new System.Drawing.Point(11, 287);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(755, 3);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 52;
            // 
            // lblCAR_NET_WG_COEFF
            // 
            this.lblCAR_NET_WG_COEFF.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_NET_WG_COEFF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_NET_WG_COEFF.Location = new System.Drawing.Point(261, 75);
            this.lblCAR_NET_WG_COEFF.Name = "label28";
            this.lblCAR_NET_WG_COEFF.Size = new System.Drawing.Size(48, 15);
            this.lblCAR_NET_WG_COEFF.TabIndex = 46;
            this.lblCAR_NET_WG_COEFF.Text = "Net  (kg)";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(261, 47);
            this.labelX1.Name = "label20";
            this.labelX1.Size = new System.Drawing.Size(52, 15);
            this.labelX1.TabIndex = 47;
            this.labelX1.Text = "Brut (kg)";
            // 
            // tbmCAR_NET_WGT_COEFF
            // 
            this.tbmCAR_NET_WGT_COEFF.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_NET_WGT_COEFF.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "NET_WGT_COEFF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_NET_WGT_COEFF.Enabled = false;
            this.tbmCAR_NET_WGT_COEFF.Location = new System.Drawing.Point(379, 72);
            this.tbmCAR_NET_WGT_COEFF.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_NET_WGT_COEFF.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_NET_WGT_COEFF.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_NET_WGT_COEFF.Name = "tbmCAR_NET_WGT_COEFF";
            this.tbmCAR_NET_WGT_COEFF.ReadOnly = true;
            this.tbmCAR_NET_WGT_COEFF.Size = new System.Drawing.Size(120, 20);
            this.tbmCAR_NET_WGT_COEFF.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmCAR_NET_WGT_COEFF.SP_Type_Int = 1;
            this.tbmCAR_NET_WGT_COEFF.TabIndex = 3;
            this.tbmCAR_NET_WGT_COEFF.TabStop = false;
            this.tbmCAR_NET_WGT_COEFF.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_NET_WGT_COEFF.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmCAR_GRS_WGT_COEFF
            // 
            this.tbmCAR_GRS_WGT_COEFF.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_GRS_WGT_COEFF.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "GRS_WGT_COEFF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_GRS_WGT_COEFF.Enabled = false;
            this.tbmCAR_GRS_WGT_COEFF.Location = new System.Drawing.Point(379, 44);
            this.tbmCAR_GRS_WGT_COEFF.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_GRS_WGT_COEFF.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_GRS_WGT_COEFF.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_GRS_WGT_COEFF.Name = "tbmCAR_GRS_WGT_COEFF";
            this.tbmCAR_GRS_WGT_COEFF.ReadOnly = true;
            this.tbmCAR_GRS_WGT_COEFF.Size = new System.Drawing.Size(120, 20);
            this.tbmCAR_GRS_WGT_COEFF.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmCAR_GRS_WGT_COEFF.SP_Type_Int = 1;
            this.tbmCAR_GRS_WGT_COEFF.TabIndex = 2;
            this.tbmCAR_GRS_WGT_COEFF.TabStop = false;
            this.tbmCAR_GRS_WGT_COEFF.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_GRS_WGT_COEFF.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(261, 18);
            this.labelX3.Name = "label27";
            this.labelX3.Size = new System.Drawing.Size(80, 15);
            this.labelX3.TabIndex = 48;
            this.labelX3.Text = "Coefficient poids";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Location = new System.Drawing.Point(11, 197);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(755, 3);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 21;
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Location = new System.Drawing.Point(11, 107);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(755, 3);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 17;
            // 
            // lblCAR_GRS_LEN
            // 
            this.lblCAR_GRS_LEN.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_GRS_LEN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_GRS_LEN.Location = new System.Drawing.Point(11, 136);
            this.lblCAR_GRS_LEN.Name = "label30";
            this.lblCAR_GRS_LEN.Size = new System.Drawing.Size(77, 15);
            this.lblCAR_GRS_LEN.TabIndex = 8;
            this.lblCAR_GRS_LEN.Text = "Dimensions net";
            // 
            // tbmCAR_NET_LEN
            // 
            this.tbmCAR_NET_LEN.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_NET_LEN.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "NET_LEN", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_NET_LEN.Enabled = false;
            this.tbmCAR_NET_LEN.Location = new System.Drawing.Point(134, 161);
            this.tbmCAR_NET_LEN.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_NET_LEN.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_NET_LEN.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_NET_LEN.Name = "tbmCAR_NET_LEN";
            this.tbmCAR_NET_LEN.ReadOnly = true;
            this.tbmCAR_NET_LEN.Size = new System.Drawing.Size(122, 20);
            this.tbmCAR_NET_LEN.TabIndex = 5;
            this.tbmCAR_NET_LEN.TabStop = false;
            this.tbmCAR_NET_LEN.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_NET_LEN.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCAR_NET_LEN
            // 
            this.lblCAR_NET_LEN.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_NET_LEN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_NET_LEN.Location = new System.Drawing.Point(11, 164);
            this.lblCAR_NET_LEN.Name = "label32";
            this.lblCAR_NET_LEN.Size = new System.Drawing.Size(76, 15);
            this.lblCAR_NET_LEN.TabIndex = 10;
            this.lblCAR_NET_LEN.Text = "L x l x H (m)";
            // 
            // tbmCAR_GRS_LEN
            // 
            this.tbmCAR_GRS_LEN.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_GRS_LEN.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "CAR_LEN", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_GRS_LEN.Enabled = false;
            this.tbmCAR_GRS_LEN.Location = new System.Drawing.Point(134, 133);
            this.tbmCAR_GRS_LEN.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_GRS_LEN.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_GRS_LEN.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_GRS_LEN.Name = "tbmCAR_GRS_LEN";
            this.tbmCAR_GRS_LEN.ReadOnly = true;
            this.tbmCAR_GRS_LEN.Size = new System.Drawing.Size(122, 20);
            this.tbmCAR_GRS_LEN.TabIndex = 4;
            this.tbmCAR_GRS_LEN.TabStop = false;
            this.tbmCAR_GRS_LEN.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_GRS_LEN.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCAR_GRS_VOL
            // 
            this.lblCAR_GRS_VOL.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_GRS_VOL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_GRS_VOL.Location = new System.Drawing.Point(11, 226);
            this.lblCAR_GRS_VOL.Name = "label31";
            this.lblCAR_GRS_VOL.Size = new System.Drawing.Size(62, 15);
            this.lblCAR_GRS_VOL.TabIndex = 4;
            this.lblCAR_GRS_VOL.Text = "Volume (m3)";
            // 
            // tbmCAR_NET_VOL
            // 
            this.tbmCAR_NET_VOL.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_NET_VOL.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "NET_VOL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_NET_VOL.Enabled = false;
            this.tbmCAR_NET_VOL.Location = new System.Drawing.Point(134, 251);
            this.tbmCAR_NET_VOL.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_NET_VOL.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_NET_VOL.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_NET_VOL.Name = "tbmCAR_NET_VOL";
            this.tbmCAR_NET_VOL.ReadOnly = true;
            this.tbmCAR_NET_VOL.Size = new System.Drawing.Size(122, 20);
            this.tbmCAR_NET_VOL.SP_Type = ValvoNia.Base.Enums.MeasurementType.Volume;
            this.tbmCAR_NET_VOL.SP_Type_Int = 6;
            this.tbmCAR_NET_VOL.TabIndex = 7;
            this.tbmCAR_NET_VOL.TabStop = false;
            this.tbmCAR_NET_VOL.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_NET_VOL.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCAR_NET_VOL
            // 
            this.lblCAR_NET_VOL.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_NET_VOL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_NET_VOL.Location = new System.Drawing.Point(11, 254);
            this.lblCAR_NET_VOL.Name = "label33";
            this.lblCAR_NET_VOL.Size = new System.Drawing.Size(58, 15);
            this.lblCAR_NET_VOL.TabIndex = 6;
            this.lblCAR_NET_VOL.Text = "Net (m3)";
            // 
            // tbmCAR_GRS_VOL
            // 
            this.tbmCAR_GRS_VOL.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_GRS_VOL.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "CAR_VOL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_GRS_VOL.Enabled = false;
            this.tbmCAR_GRS_VOL.Location = new System.Drawing.Point(134, 223);
            this.tbmCAR_GRS_VOL.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_GRS_VOL.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_GRS_VOL.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_GRS_VOL.Name = "tbmCAR_GRS_VOL";
            this.tbmCAR_GRS_VOL.ReadOnly = true;
            this.tbmCAR_GRS_VOL.Size = new System.Drawing.Size(122, 20);
            this.tbmCAR_GRS_VOL.SP_Type = ValvoNia.Base.Enums.MeasurementType.Volume;
            this.tbmCAR_GRS_VOL.SP_Type_Int = 6;
            this.tbmCAR_GRS_VOL.TabIndex = 6;
            this.tbmCAR_GRS_VOL.TabStop = false;
            this.tbmCAR_GRS_VOL.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_GRS_VOL.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCAR_GRS_WGT
            // 
            this.lblCAR_GRS_WGT.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_GRS_WGT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_GRS_WGT.Location = new System.Drawing.Point(11, 47);
            this.lblCAR_GRS_WGT.Name = "label34";
            this.lblCAR_GRS_WGT.Size = new System.Drawing.Size(52, 15);
            this.lblCAR_GRS_WGT.TabIndex = 0;
            this.lblCAR_GRS_WGT.Text = "Brut (kg)";
            // 
            // tbmCAR_NET_WGT
            // 
            this.tbmCAR_NET_WGT.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_NET_WGT.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "TOTAL_WGT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_NET_WGT.Enabled = false;
            this.tbmCAR_NET_WGT.Location = new System.Drawing.Point(134, 72);
            this.tbmCAR_NET_WGT.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_NET_WGT.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_NET_WGT.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_NET_WGT.Name = "tbmCAR_NET_WGT";
            this.tbmCAR_NET_WGT.ReadOnly = true;
            this.tbmCAR_NET_WGT.Size = new System.Drawing.Size(122, 20);
            this.tbmCAR_NET_WGT.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmCAR_NET_WGT.SP_Type_Int = 1;
            this.tbmCAR_NET_WGT.TabIndex = 1;
            this.tbmCAR_NET_WGT.TabStop = false;
            this.tbmCAR_NET_WGT.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_NET_WGT.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCAR_NET_WGT
            // 
            this.lblCAR_NET_WGT.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_NET_WGT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_NET_WGT.Location = new System.Drawing.Point(11, 75);
            this.lblCAR_NET_WGT.Name = "label29";
            this.lblCAR_NET_WGT.Size = new System.Drawing.Size(48, 15);
            this.lblCAR_NET_WGT.TabIndex = 2;
            this.lblCAR_NET_WGT.Text = "Net  (kg)";
            // 
            // tbmCAR_GRS_WGT
            // 
            this.tbmCAR_GRS_WGT.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_GRS_WGT.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "CAR_WGT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_GRS_WGT.Enabled = false;
            this.tbmCAR_GRS_WGT.Location = new System.Drawing.Point(134, 44);
            this.tbmCAR_GRS_WGT.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_GRS_WGT.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_GRS_WGT.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_GRS_WGT.Name = "tbmCAR_GRS_WGT";
            this.tbmCAR_GRS_WGT.ReadOnly = true;
            this.tbmCAR_GRS_WGT.Size = new System.Drawing.Size(122, 20);
            this.tbmCAR_GRS_WGT.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmCAR_GRS_WGT.SP_Type_Int = 1;
            this.tbmCAR_GRS_WGT.TabIndex = 0;
            this.tbmCAR_GRS_WGT.TabStop = false;
            this.tbmCAR_GRS_WGT.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_GRS_WGT.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // dlAttachments
            // 
            this.dlAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlAttachments.DocLinkTable = null;
            this.dlAttachments.Location = new System.Drawing.Point(10, 37);
            this.dlAttachments.Name = "gpDocuments";
            this.dlAttachments.SimpleMode = true;
            this.dlAttachments.Size = new System.Drawing.Size(781, 516);
            this.dlAttachments.TabIndex = 36;
            this.dlAttachments.ViewOnly = false;
            // 
            // dgvVehicles
            // 
            this.dgvVehicles.AllowExpandButtons = false;
            this.dgvVehicles.AllowUserToAddRows = true;
            this.dgvVehicles.AllowUserToChangeEditGrid = true;
            this.dgvVehicles.AllowUserToDeleteRows = true;
            this.dgvVehicles.AllowUserToResizeColumns = true;
            this.dgvVehicles.AllowUserToResizeRows = false;
            this.dgvVehicles.AutoGenerateColumns = false;
            this.dgvVehicles.BackgroundColor = System.Drawing.Color.White;
            this.dgvVehicles.CanEditGrid = true;
            this.dgvVehicles.CanShowToolBar = true;
            this.dgvVehicles.ColumnHeaderVisible = true;
            this.dgvVehicles.DataMember = "";
            this.dgvVehicles.DataSource = this.bsCarriageVehicleTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVehicles.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvVehicles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVehicles.EditGrid = false;
            this.dgvVehicles.EnableButtonNewInBar = true;
            this.dgvVehicles.EnableButtonSupprInBar = true;
            this.dgvVehicles.EnableWaitAnim = false;
            this.dgvVehicles.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvVehicles.Location = new System.Drawing.Point(10, 37);
            this.dgvVehicles.ManualConfigMode = false;
            this.dgvVehicles.Margin = new System.Windows.Forms.Padding(4);
            this.dgvVehicles.MultiSelect = true;
            this.dgvVehicles.Name = "gpVehicles";
            this.dgvVehicles.OverridedParent = null;
            this.dgvVehicles.RowHeadersVisible = true;
            this.dgvVehicles.SaveConfig = true;
            this.dgvVehicles.ShowColumnContextMenu = true;
            this.dgvVehicles.ShowToolBar = true;
            this.dgvVehicles.Size = new System.Drawing.Size(781, 516);
            this.dgvVehicles.SortString = null;
            this.dgvVehicles.StringAlphaNumeric = true;
            this.dgvVehicles.SupportFiltering = false;
            this.dgvVehicles.SupportMove = false;
            this.dgvVehicles.TabIndex = 0;
            this.dgvVehicles.TradContext = 0;
            this.dgvVehicles.VirtualMode = false;
            // 
            // bsCarriageVehicleTable
            // 
            this.bsCarriageVehicleTable.DataSource = typeof(NormeLin.Plm.Ship.CarriageVehicle.CarriageVehicle_Table);
            // 
            // gpStatus
            // 
            this.pnlStatus.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlStatus.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlStatus.Controls.Add(this.dgvStatus);
            this.pnlStatus.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStatus.Location = new System.Drawing.Point(10, 37);
            this.pnlStatus.Name = "gpStatus";
            this.pnlStatus.Size = new System.Drawing.Size(781, 516);
            this.pnlStatus.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlStatus.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlStatus.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlStatus.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlStatus.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlStatus.Style.GradientAngle = 90;
            this.pnlStatus.TabIndex = 38;
            // 
            // dgvStatus
            // 
            this.dgvStatus.AllowExpandButtons = false;
            this.dgvStatus.AllowUserToAddRows = false;
            this.dgvStatus.AllowUserToChangeEditGrid = true;
            this.dgvStatus.AllowUserToDeleteRows = false;
            this.dgvStatus.AllowUserToResizeColumns = true;
            this.dgvStatus.AllowUserToResizeRows = false;
            this.dgvStatus.AutoGenerateColumns = false;
            this.dgvStatus.BackgroundColor = System.Drawing.Color.White;
            this.dgvStatus.CanEditGrid = false;
            this.dgvStatus.CanShowToolBar = false;
            this.dgvStatus.ColumnHeaderVisible = true;
            this.dgvStatus.DataMember = "";
            this.dgvStatus.DataSource = this.bsCarriageStatus_Table;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStatus.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStatus.EditGrid = false;
            this.dgvStatus.EnableButtonNewInBar = true;
            this.dgvStatus.EnableButtonSupprInBar = true;
            this.dgvStatus.EnableWaitAnim = false;
            this.dgvStatus.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvStatus.Location = new System.Drawing.Point(0, 0);
            this.dgvStatus.ManualConfigMode = false;
            this.dgvStatus.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStatus.MultiSelect = false;
            this.dgvStatus.Name = "dataGridView";
            this.dgvStatus.OverridedParent = null;
            this.dgvStatus.RowHeadersVisible = true;
            this.dgvStatus.SaveConfig = false;
            this.dgvStatus.ShowColumnContextMenu = true;
            this.dgvStatus.ShowToolBar = true;
            this.dgvStatus.Size = new System.Drawing.Size(781, 516);
            this.dgvStatus.SortString = null;
            this.dgvStatus.StringAlphaNumeric = true;
            this.dgvStatus.SupportFiltering = false;
            this.dgvStatus.SupportMove = false;
            this.dgvStatus.TabIndex = 0;
            this.dgvStatus.TradContext = 0;
            this.dgvStatus.VirtualMode = false;
            // 
            // bsCarriageStatus_Table
            // 
            this.bsCarriageStatus_Table.DataSource = typeof(NormeLin.Plm.Ship.CarriageStatus.CarriageStatus_Table);
            // 
            // gpGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.spDateTimeInput1);
            this.pnlGeneral.Controls.Add(this.labelX7);
            this.pnlGeneral.Controls.Add(this.labelX6);
            this.pnlGeneral.Controls.Add(this.chbIncoming);
            this.pnlGeneral.Controls.Add(this.lblProjectCategory);
            this.pnlGeneral.Controls.Add(this.dbstbShipmentCategory);
            this.pnlGeneral.Controls.Add(this.tsiDurationTime);
            this.pnlGeneral.Controls.Add(this.statusControlDelivered);
            this.pnlGeneral.Controls.Add(this.statusControlSent);
            this.pnlGeneral.Controls.Add(this.lblCAR_DUR_FCAST);
            this.pnlGeneral.Controls.Add(this.tbCAR_DEP_FCAST);
            this.pnlGeneral.Controls.Add(this.lblDays);
            this.pnlGeneral.Controls.Add(this.statusControlChecked);
            this.pnlGeneral.Controls.Add(this.iiDurationDays);
            this.pnlGeneral.Controls.Add(this.lblCAR_DEP_FCAST);
            this.pnlGeneral.Controls.Add(this.tbCAR_IMM2);
            this.pnlGeneral.Controls.Add(this.tbCAR_IMM);
            this.pnlGeneral.Controls.Add(this.lblCAR_IMM);
            this.pnlGeneral.Controls.Add(this.lblCAR_IMM2);
            this.pnlGeneral.Controls.Add(this.dbstbVHC_CLS_ID);
            this.pnlGeneral.Controls.Add(this.lblVHC_ID);
            this.pnlGeneral.Controls.Add(this.dbstbVHC_ID);
            this.pnlGeneral.Controls.Add(this.label5);
            this.pnlGeneral.Controls.Add(this.panelEx2);
            this.pnlGeneral.Controls.Add(this.tbCAR_DRV);
            this.pnlGeneral.Controls.Add(this.lblCAR_DRV);
            this.pnlGeneral.Controls.Add(this.tbCAR_NAM);
            this.pnlGeneral.Controls.Add(this.lblCAR_DES);
            this.pnlGeneral.Controls.Add(this.tbCAR_DES);
            this.pnlGeneral.Controls.Add(this.lblCAR_NAM);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(10, 37);
            this.pnlGeneral.Name = "gpGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(781, 516);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 0;
            // 
            // spDateTimeInput1
            // 
            // 
            // 
            // 
            this.spDateTimeInput1.BackgroundStyle.Class = "TextBoxBorder";
            this.spDateTimeInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.spDateTimeInput1.ButtonDropDown.Visible = true;
            this.spDateTimeInput1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsCarriage_Row, "CAR_DEP_FCAST_HOUR", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDateTimeInput1.IsPopupCalendarOpen = false;
            this.spDateTimeInput1.Location = new System.Drawing.Point(122, 102);
            // 
            // 
            // 
            this.spDateTimeInput1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.spDateTimeInput1.MonthCalendar.ClearButtonVisible = true;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.spDateTimeInput1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.TodayButtonVisible = true;
            this.spDateTimeInput1.Name = "spDateTimeInput1";
            this.spDateTimeInput1.Size = new System.Drawing.Size(76, 20);
            this.spDateTimeInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spDateTimeInput1.TabIndex = 3;
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(13, 104);
            this.labelX7.Name = "label45";
            this.labelX7.Size = new System.Drawing.Size(95, 15);
            this.labelX7.TabIndex = 39;
            this.labelX7.Text = "Hrs départ prévues";
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(13, 160);
            this.labelX6.Name = "label46";
            this.labelX6.Size = new System.Drawing.Size(38, 15);
            this.labelX6.TabIndex = 35;
            this.labelX6.Text = "A.R";
            // 
            // chbIncoming
            // 
            // 
            // 
            // 
            this.chbIncoming.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbIncoming.Checked = true;
            this.chbIncoming.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIncoming.CheckValue = "Y";
            this.chbIncoming.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsCarriage_Row, "IS_INCOMING", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbIncoming.Location = new System.Drawing.Point(150, 158);
            this.chbIncoming.Name = "chbIncoming";
            this.chbIncoming.Size = new System.Drawing.Size(45, 23);
            this.chbIncoming.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbIncoming.TabIndex = 7;
            // 
            // lblProjectCategory
            // 
            this.lblProjectCategory.AutoSize = true;
            // 
            // 
            // 
            this.lblProjectCategory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProjectCategory.Location = new System.Drawing.Point(409, 131);
            this.lblProjectCategory.Name = "label36";
            this.lblProjectCategory.Size = new System.Drawing.Size(50, 15);
            this.lblProjectCategory.TabIndex = 30;
            this.lblProjectCategory.Text = "Catégorie";
            // 
            // dbstbShipmentCategory
            // 
            this.dbstbShipmentCategory.AffichageIcone = true;
            this.dbstbShipmentCategory.AllowDBNull = true;
            this.dbstbShipmentCategory.AllowManualBackColor = false;
            this.dbstbShipmentCategory.AutoCreation = false;
            this.dbstbShipmentCategory.bConfirmeCreation = true;
            this.dbstbShipmentCategory.Champ = "SHP_CAT_NAM";
            this.dbstbShipmentCategory.ChampCle = "SHP_CAT_ID";
            this.dbstbShipmentCategory.ChampDefaultSort = null;
            this.dbstbShipmentCategory.DataBindings.Add(new System.Windows.Forms.Binding("KeyValue", this.bsCarriage_Row, "SHP_CAT_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbShipmentCategory.ForbiddenChar = null;
            this.dbstbShipmentCategory.GetValRequete = false;
            this.dbstbShipmentCategory.HasEmptyRow = false;
            this.dbstbShipmentCategory.Location = new System.Drawing.Point(540, 131);
            this.dbstbShipmentCategory.MandatoryField = false;
            this.dbstbShipmentCategory.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbShipmentCategory.MaxLength = 32767;
            this.dbstbShipmentCategory.ModeRequete = false;
            this.dbstbShipmentCategory.Name = "dbstbShipmentCategory";
            this.dbstbShipmentCategory.ReadOnly = false;
            this.dbstbShipmentCategory.Requete = null;
            this.dbstbShipmentCategory.SelectionLength = 0;
            this.dbstbShipmentCategory.SelectionStart = 0;
            this.dbstbShipmentCategory.SelectProfileAuto = false;
            this.dbstbShipmentCategory.Size = new System.Drawing.Size(220, 20);
            this.dbstbShipmentCategory.TabIndex = 12;
            this.dbstbShipmentCategory.Table = "SHP_CAT";
            this.dbstbShipmentCategory.Titre = "Catégorie";
            // 
            // tsiDurationTime
            // 
            // 
            // 
            // 
            this.tsiDurationTime.Border.Class = "TextBoxBorder";
            this.tsiDurationTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tsiDurationTime.DisabledBackColor = System.Drawing.Color.White;
            this.tsiDurationTime.EditSecond = false;
            this.tsiDurationTime.ErrorInvalid = false;
            this.tsiDurationTime.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tsiDurationTime.FocusHighlightEnabled = true;
            this.tsiDurationTime.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsiDurationTime.InputChar = '_';
            this.tsiDurationTime.Location = new System.Drawing.Point(272, 131);
            this.tsiDurationTime.MaxLength = 7;
            this.tsiDurationTime.Name = "tsiDurationTime";
            this.tsiDurationTime.PreventEnterBeep = true;
            this.tsiDurationTime.Size = new System.Drawing.Size(98, 20);
            this.tsiDurationTime.TabIndex = 6;
            this.tsiDurationTime.ValueType = ElnoRa.ValueType.Minutes;
            // 
            // statusControlDelivered
            // 
            this.statusControlDelivered.DateLabel = "delivered";
            this.statusControlDelivered.Location = new System.Drawing.Point(13, 407);
            this.statusControlDelivered.MinimumSize = new System.Drawing.Size(468, 101);
            this.statusControlDelivered.Name = "statusControlDelivered";
            this.statusControlDelivered.Size = new System.Drawing.Size(752, 106);
            this.statusControlDelivered.Status = ShippingStatusControl.ShippingStatus.Delivered;
            this.statusControlDelivered.TabIndex = 22;
            // 
            // statusControlDelivered.WorkingArea
            // 
            this.statusControlDelivered.WorkingArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.statusControlDelivered.WorkingArea.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusControlDelivered.WorkingArea.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusControlDelivered.WorkingArea.Controls.Add(this.lblCAR_DST);
            this.statusControlDelivered.WorkingArea.Controls.Add(this.tbmCAR_DST);
            this.statusControlDelivered.WorkingArea.DisabledBackColor = System.Drawing.Color.Empty;
            this.statusControlDelivered.WorkingArea.Name = "workingArea";
            this.statusControlDelivered.WorkingArea.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusControlDelivered.WorkingArea.Style.BackColorGradientAngle = 90;
            this.statusControlDelivered.WorkingArea.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusControlDelivered.WorkingArea.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlDelivered.WorkingArea.Style.BorderBottomWidth = 1;
            this.statusControlDelivered.WorkingArea.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusControlDelivered.WorkingArea.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlDelivered.WorkingArea.Style.BorderLeftWidth = 1;
            this.statusControlDelivered.WorkingArea.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlDelivered.WorkingArea.Style.BorderRightWidth = 1;
            this.statusControlDelivered.WorkingArea.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlDelivered.WorkingArea.Style.BorderTopWidth = 1;
            this.statusControlDelivered.WorkingArea.Style.CornerDiameter = 4;
            this.statusControlDelivered.WorkingArea.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.statusControlDelivered.WorkingArea.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.statusControlDelivered.WorkingArea.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusControlDelivered.WorkingArea.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.statusControlDelivered.WorkingArea.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusControlDelivered.WorkingArea.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusControlDelivered.WorkingArea.TabIndex = 0;
            this.statusControlDelivered.WorkingArea.TabStop = true;
            this.statusControlDelivered.WorkingArea.Text = "Delivered";
            // 
            // lblCAR_DST
            // 
            this.lblCAR_DST.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_DST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_DST.Location = new System.Drawing.Point(360, 42);
            this.lblCAR_DST.Name = "label52";
            this.lblCAR_DST.Size = new System.Drawing.Size(98, 15);
            this.lblCAR_DST.TabIndex = 3;
            this.lblCAR_DST.Text = "Distance parcourue";
            // 
            // tbmCAR_DST
            // 
            this.tbmCAR_DST.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_DST.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "DST", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_DST.Location = new System.Drawing.Point(494, 39);
            this.tbmCAR_DST.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_DST.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_DST.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_DST.Name = "tbmCAR_DST";
            this.tbmCAR_DST.Size = new System.Drawing.Size(163, 20);
            this.tbmCAR_DST.SP_Nb_Decimale = 0;
            this.tbmCAR_DST.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            this.tbmCAR_DST.SP_Type_Int = 12;
            this.tbmCAR_DST.TabIndex = 3;
            this.tbmCAR_DST.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_DST.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // statusControlSent
            // 
            this.statusControlSent.DateLabel = "sent";
            this.statusControlSent.Location = new System.Drawing.Point(13, 298);
            this.statusControlSent.MinimumSize = new System.Drawing.Size(468, 101);
            this.statusControlSent.Name = "statusControlSent";
            this.statusControlSent.Size = new System.Drawing.Size(752, 106);
            this.statusControlSent.Status = ShippingStatusControl.ShippingStatus.Sent;
            this.statusControlSent.TabIndex = 21;
            // 
            // statusControlSent.WorkingArea
            // 
            this.statusControlSent.WorkingArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.statusControlSent.WorkingArea.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusControlSent.WorkingArea.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusControlSent.WorkingArea.Controls.Add(this.labelX4);
            this.statusControlSent.WorkingArea.Controls.Add(this.tbCAR_TRK);
            this.statusControlSent.WorkingArea.Controls.Add(this.lblCAR_WGT_REAL);
            this.statusControlSent.WorkingArea.Controls.Add(this.tbmCAR_WGT_REAL);
            this.statusControlSent.WorkingArea.DisabledBackColor = System.Drawing.Color.Empty;
            this.statusControlSent.WorkingArea.Name = "workingArea";
            this.statusControlSent.WorkingArea.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusControlSent.WorkingArea.Style.BackColorGradientAngle = 90;
            this.statusControlSent.WorkingArea.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusControlSent.WorkingArea.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlSent.WorkingArea.Style.BorderBottomWidth = 1;
            this.statusControlSent.WorkingArea.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusControlSent.WorkingArea.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlSent.WorkingArea.Style.BorderLeftWidth = 1;
            this.statusControlSent.WorkingArea.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlSent.WorkingArea.Style.BorderRightWidth = 1;
            this.statusControlSent.WorkingArea.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlSent.WorkingArea.Style.BorderTopWidth = 1;
            this.statusControlSent.WorkingArea.Style.CornerDiameter = 4;
            this.statusControlSent.WorkingArea.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.statusControlSent.WorkingArea.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.statusControlSent.WorkingArea.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusControlSent.WorkingArea.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.statusControlSent.WorkingArea.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusControlSent.WorkingArea.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusControlSent.WorkingArea.TabIndex = 0;
            this.statusControlSent.WorkingArea.TabStop = true;
            this.statusControlSent.WorkingArea.Text = "Sent";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(360, 16);
            this.labelX4.Name = "label25";
            this.labelX4.Size = new System.Drawing.Size(82, 15);
            this.labelX4.TabIndex = 4;
            this.labelX4.Text = "Suivi";
            // 
            // tbCAR_TRK
            // 
            // 
            // 
            // 
            this.tbCAR_TRK.Border.Class = "TextBoxBorder";
            this.tbCAR_TRK.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_TRK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "CAR_TRK", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCAR_TRK.DisabledBackColor = System.Drawing.Color.White;
            this.tbCAR_TRK.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCAR_TRK.FocusHighlightEnabled = true;
            this.tbCAR_TRK.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCAR_TRK.Location = new System.Drawing.Point(494, 16);
            this.tbCAR_TRK.Name = "tbN_CDV_CLI";
            this.tbCAR_TRK.Size = new System.Drawing.Size(137, 20);
            this.tbCAR_TRK.TabIndex = 5;
            // 
            // lblCAR_WGT_REAL
            // 
            this.lblCAR_WGT_REAL.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_WGT_REAL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_WGT_REAL.Location = new System.Drawing.Point(360, 44);
            this.lblCAR_WGT_REAL.Name = "label44";
            this.lblCAR_WGT_REAL.Size = new System.Drawing.Size(51, 15);
            this.lblCAR_WGT_REAL.TabIndex = 1;
            this.lblCAR_WGT_REAL.Text = "Poids réel";
            // 
            // tbmCAR_WGT_REAL
            // 
            this.tbmCAR_WGT_REAL.BackColor = System.Drawing.Color.Transparent;
            this.tbmCAR_WGT_REAL.DataBindings.Add(new System.Windows.Forms.Binding("MesureText", this.bsCarriage_Row, "CAR_WGT_REAL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCAR_WGT_REAL.Location = new System.Drawing.Point(494, 41);
            this.tbmCAR_WGT_REAL.Margin = new System.Windows.Forms.Padding(0);
            this.tbmCAR_WGT_REAL.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmCAR_WGT_REAL.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmCAR_WGT_REAL.Name = "tbmCAR_WGT_REAL";
            this.tbmCAR_WGT_REAL.Size = new System.Drawing.Size(163, 20);
            this.tbmCAR_WGT_REAL.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmCAR_WGT_REAL.SP_Type_Int = 1;
            this.tbmCAR_WGT_REAL.TabIndex = 1;
            this.tbmCAR_WGT_REAL.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmCAR_WGT_REAL.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCAR_DUR_FCAST
            // 
            this.lblCAR_DUR_FCAST.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_DUR_FCAST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_DUR_FCAST.Location = new System.Drawing.Point(13, 131);
            this.lblCAR_DUR_FCAST.Name = "lblCAR_DUR_FCAST";
            this.lblCAR_DUR_FCAST.Size = new System.Drawing.Size(69, 15);
            this.lblCAR_DUR_FCAST.TabIndex = 8;
            this.lblCAR_DUR_FCAST.Text = "Durée Prévue";
            // 
            // tbCAR_DEP_FCAST
            // 
            // 
            // 
            // 
            this.tbCAR_DEP_FCAST.BackgroundStyle.Class = "TextBoxBorder";
            this.tbCAR_DEP_FCAST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_DEP_FCAST.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.tbCAR_DEP_FCAST.ButtonDropDown.Visible = true;
            this.tbCAR_DEP_FCAST.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsCarriage_Row, "CAR_DEP_FCAST", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCAR_DEP_FCAST.IsPopupCalendarOpen = false;
            this.tbCAR_DEP_FCAST.Location = new System.Drawing.Point(327, 102);
            // 
            // 
            // 
            this.tbCAR_DEP_FCAST.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_DEP_FCAST.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.tbCAR_DEP_FCAST.MonthCalendar.ClearButtonVisible = true;
            this.tbCAR_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.tbCAR_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.tbCAR_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.tbCAR_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tbCAR_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.tbCAR_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.tbCAR_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_DEP_FCAST.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.tbCAR_DEP_FCAST.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.tbCAR_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.tbCAR_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.tbCAR_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tbCAR_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_DEP_FCAST.MonthCalendar.TodayButtonVisible = true;
            this.tbCAR_DEP_FCAST.Name = "tbCAR_DEP_FCAST";
            this.tbCAR_DEP_FCAST.Size = new System.Drawing.Size(76, 20);
            this.tbCAR_DEP_FCAST.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tbCAR_DEP_FCAST.TabIndex = 4;
            // 
            // lblDays
            // 
            // 
            // 
            // 
            this.lblDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDays.Location = new System.Drawing.Point(215, 135);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(67, 15);
            this.lblDays.TabIndex = 10;
            this.lblDays.Text = "j (hh:mm)";
            // 
            // statusControlChecked
            // 
            this.statusControlChecked.DateLabel = "checked";
            this.statusControlChecked.Location = new System.Drawing.Point(13, 192);
            this.statusControlChecked.MinimumSize = new System.Drawing.Size(468, 101);
            this.statusControlChecked.Name = "statusControlChecked";
            this.statusControlChecked.Size = new System.Drawing.Size(752, 106);
            this.statusControlChecked.TabIndex = 20;
            // 
            // statusControlChecked.WorkingArea
            // 
            this.statusControlChecked.WorkingArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.statusControlChecked.WorkingArea.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusControlChecked.WorkingArea.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusControlChecked.WorkingArea.DisabledBackColor = System.Drawing.Color.Empty;
            this.statusControlChecked.WorkingArea.Name = "workingArea";
            this.statusControlChecked.WorkingArea.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusControlChecked.WorkingArea.Style.BackColorGradientAngle = 90;
            this.statusControlChecked.WorkingArea.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusControlChecked.WorkingArea.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlChecked.WorkingArea.Style.BorderBottomWidth = 1;
            this.statusControlChecked.WorkingArea.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusControlChecked.WorkingArea.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlChecked.WorkingArea.Style.BorderLeftWidth = 1;
            this.statusControlChecked.WorkingArea.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlChecked.WorkingArea.Style.BorderRightWidth = 1;
            this.statusControlChecked.WorkingArea.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.statusControlChecked.WorkingArea.Style.BorderTopWidth = 1;
            this.statusControlChecked.WorkingArea.Style.CornerDiameter = 4;
            this.statusControlChecked.WorkingArea.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.statusControlChecked.WorkingArea.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.statusControlChecked.WorkingArea.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusControlChecked.WorkingArea.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.statusControlChecked.WorkingArea.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusControlChecked.WorkingArea.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusControlChecked.WorkingArea.TabIndex = 0;
            this.statusControlChecked.WorkingArea.TabStop = true;
            this.statusControlChecked.WorkingArea.Text = "Checked";
            // 
            // iiDurationDays
            // 
            // 
            // 
            // 
            this.iiDurationDays.BackgroundStyle.Class = "TextBoxBorder";
            this.iiDurationDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDurationDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDurationDays.Location = new System.Drawing.Point(150, 131);
            this.iiDurationDays.LockUpdateCheckedObject = true;
            this.iiDurationDays.MaxValue = 999;
            this.iiDurationDays.MinValue = 0;
            this.iiDurationDays.Name = "iiDurationDays";
            this.iiDurationDays.ShowUpDown = true;
            this.iiDurationDays.Size = new System.Drawing.Size(59, 20);
            this.iiDurationDays.TabIndex = 5;
            // 
            // lblCAR_DEP_FCAST
            // 
            // 
            // 
            // 
            this.lblCAR_DEP_FCAST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_DEP_FCAST.Location = new System.Drawing.Point(204, 104);
            this.lblCAR_DEP_FCAST.Name = "lblCAR_DEP_FCAST";
            this.lblCAR_DEP_FCAST.Size = new System.Drawing.Size(117, 15);
            this.lblCAR_DEP_FCAST.TabIndex = 6;
            this.lblCAR_DEP_FCAST.Text = "Jour départ prévu (*)";
            // 
            // tbCAR_IMM2
            // 
            // 
            // 
            // 
            this.tbCAR_IMM2.Border.Class = "TextBoxBorder";
            this.tbCAR_IMM2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_IMM2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCAR_IMM2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "CAR_IMM2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCAR_IMM2.DisabledBackColor = System.Drawing.Color.White;
            this.tbCAR_IMM2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCAR_IMM2.FocusHighlightEnabled = true;
            this.tbCAR_IMM2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCAR_IMM2.Location = new System.Drawing.Point(540, 102);
            this.tbCAR_IMM2.Name = "tbCAR_IMM2";
            this.tbCAR_IMM2.Size = new System.Drawing.Size(220, 20);
            this.tbCAR_IMM2.TabIndex = 11;
            // 
            // tbCAR_IMM
            // 
            // 
            // 
            // 
            this.tbCAR_IMM.Border.Class = "TextBoxBorder";
            this.tbCAR_IMM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_IMM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCAR_IMM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "CAR_IMM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCAR_IMM.DisabledBackColor = System.Drawing.Color.White;
            this.tbCAR_IMM.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCAR_IMM.FocusHighlightEnabled = true;
            this.tbCAR_IMM.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCAR_IMM.Location = new System.Drawing.Point(540, 73);
            this.tbCAR_IMM.Name = "tbCAR_IMM";
            this.tbCAR_IMM.Size = new System.Drawing.Size(220, 20);
            this.tbCAR_IMM.TabIndex = 10;
            // 
            // lblCAR_IMM
            // 
            this.lblCAR_IMM.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_IMM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_IMM.Location = new System.Drawing.Point(409, 73);
            this.lblCAR_IMM.Name = "lblCAR_IMM";
            this.lblCAR_IMM.Size = new System.Drawing.Size(77, 15);
            this.lblCAR_IMM.TabIndex = 16;
            this.lblCAR_IMM.Text = "Immatriculation";
            // 
            // lblCAR_IMM2
            // 
            this.lblCAR_IMM2.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_IMM2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_IMM2.Location = new System.Drawing.Point(409, 102);
            this.lblCAR_IMM2.Name = "lblCAR_IMM2";
            this.lblCAR_IMM2.Size = new System.Drawing.Size(123, 15);
            this.lblCAR_IMM2.TabIndex = 18;
            this.lblCAR_IMM2.Text = "Immatriculation 2ème Rem";
            // 
            // dbstbVHC_CLS_ID
            // 
            this.dbstbVHC_CLS_ID.AffichageIcone = true;
            this.dbstbVHC_CLS_ID.AllowDBNull = true;
            this.dbstbVHC_CLS_ID.AllowManualBackColor = false;
            this.dbstbVHC_CLS_ID.AutoCreation = false;
            this.dbstbVHC_CLS_ID.bConfirmeCreation = true;
            this.dbstbVHC_CLS_ID.Champ = "VHC_CLS_NAM";
            this.dbstbVHC_CLS_ID.ChampCle = "VHC_CLS_ID";
            this.dbstbVHC_CLS_ID.ChampDefaultSort = null;
            this.dbstbVHC_CLS_ID.DataBindings.Add(new System.Windows.Forms.Binding("KeyValue", this.bsCarriage_Row, "VHC_CLS_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbVHC_CLS_ID.ForbiddenChar = null;
            this.dbstbVHC_CLS_ID.GetValRequete = false;
            this.dbstbVHC_CLS_ID.HasEmptyRow = false;
            this.dbstbVHC_CLS_ID.Location = new System.Drawing.Point(540, 44);
            this.dbstbVHC_CLS_ID.MandatoryField = false;
            this.dbstbVHC_CLS_ID.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbVHC_CLS_ID.MaxLength = 32767;
            this.dbstbVHC_CLS_ID.ModeRequete = false;
            this.dbstbVHC_CLS_ID.Name = "dbstbVHC_CLS_ID";
            this.dbstbVHC_CLS_ID.ReadOnly = false;
            this.dbstbVHC_CLS_ID.Requete = null;
            this.dbstbVHC_CLS_ID.SelectionLength = 0;
            this.dbstbVHC_CLS_ID.SelectionStart = 0;
            this.dbstbVHC_CLS_ID.SelectProfileAuto = false;
            this.dbstbVHC_CLS_ID.Size = new System.Drawing.Size(220, 20);
            this.dbstbVHC_CLS_ID.TabIndex = 9;
            this.dbstbVHC_CLS_ID.Table = "VHC_CLS";
            this.dbstbVHC_CLS_ID.Titre = "Type de transporteur";
            // 
            // lblVHC_ID
            // 
            this.lblVHC_ID.AutoSize = true;
            // 
            // 
            // 
            this.lblVHC_ID.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVHC_ID.Location = new System.Drawing.Point(409, 44);
            this.lblVHC_ID.Name = "lblVHC_ID";
            this.lblVHC_ID.Size = new System.Drawing.Size(81, 15);
            this.lblVHC_ID.TabIndex = 14;
            this.lblVHC_ID.Text = "Type de transporteur";
            // 
            // dbstbVHC_ID
            // 
            this.dbstbVHC_ID.AffichageIcone = true;
            this.dbstbVHC_ID.AllowDBNull = true;
            this.dbstbVHC_ID.AllowManualBackColor = false;
            this.dbstbVHC_ID.AutoCreation = false;
            this.dbstbVHC_ID.bConfirmeCreation = true;
            this.dbstbVHC_ID.Champ = "VHC_NAM";
            this.dbstbVHC_ID.ChampCle = "VHC_ID";
            this.dbstbVHC_ID.ChampDefaultSort = null;
            this.dbstbVHC_ID.DataBindings.Add(new System.Windows.Forms.Binding("KeyValue", this.bsCarriage_Row, "VHC_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbVHC_ID.ForbiddenChar = null;
            this.dbstbVHC_ID.GetValRequete = false;
            this.dbstbVHC_ID.HasEmptyRow = false;
            this.dbstbVHC_ID.Location = new System.Drawing.Point(540, 15);
            this.dbstbVHC_ID.MandatoryField = false;
            this.dbstbVHC_ID.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbVHC_ID.MaxLength = 32767;
            this.dbstbVHC_ID.ModeRequete = true;
            this.dbstbVHC_ID.Name = "dbstbVHC_ID";
            this.dbstbVHC_ID.ReadOnly = false;
            this.dbstbVHC_ID.Requete = null;
            this.dbstbVHC_ID.SelectionLength = 0;
            this.dbstbVHC_ID.SelectionStart = 0;
            this.dbstbVHC_ID.SelectProfileAuto = false;
            this.dbstbVHC_ID.Size = new System.Drawing.Size(220, 20);
            this.dbstbVHC_ID.TabIndex = 8;
            this.dbstbVHC_ID.Table = "VHC";
            this.dbstbVHC_ID.Titre = "Transporteur";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            // 
            // 
            // 
            this.label5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label5.Location = new System.Drawing.Point(409, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 15);
            this.label5.TabIndex = 12;
            this.label5.Text = "Transporteur";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(10, 184);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(755, 3);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 13;
            // 
            // tbCAR_DRV
            // 
            // 
            // 
            // 
            this.tbCAR_DRV.Border.Class = "TextBoxBorder";
            this.tbCAR_DRV.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_DRV.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCAR_DRV.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "CAR_DRV", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCAR_DRV.DisabledBackColor = System.Drawing.Color.White;
            this.tbCAR_DRV.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCAR_DRV.FocusHighlightEnabled = true;
            this.tbCAR_DRV.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCAR_DRV.Location = new System.Drawing.Point(150, 73);
            this.tbCAR_DRV.Name = "tbCAR_DRV";
            this.tbCAR_DRV.Size = new System.Drawing.Size(220, 20);
            this.tbCAR_DRV.TabIndex = 2;
            // 
            // lblCAR_DRV
            // 
            this.lblCAR_DRV.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_DRV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_DRV.Location = new System.Drawing.Point(13, 73);
            this.lblCAR_DRV.Name = "lblCAR_DRV";
            this.lblCAR_DRV.Size = new System.Drawing.Size(51, 15);
            this.lblCAR_DRV.TabIndex = 4;
            this.lblCAR_DRV.Text = "Conducteur";
            // 
            // tbCAR_NAM
            // 
            // 
            // 
            // 
            this.tbCAR_NAM.Border.Class = "TextBoxBorder";
            this.tbCAR_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_NAM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCAR_NAM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "CAR_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCAR_NAM.DisabledBackColor = System.Drawing.Color.White;
            this.tbCAR_NAM.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCAR_NAM.FocusHighlightEnabled = true;
            this.tbCAR_NAM.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCAR_NAM.Location = new System.Drawing.Point(150, 15);
            this.tbCAR_NAM.Name = "tbCAR_NAM";
            this.tbCAR_NAM.Size = new System.Drawing.Size(220, 20);
            this.tbCAR_NAM.TabIndex = 0;
            // 
            // lblCAR_DES
            // 
            this.lblCAR_DES.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_DES.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_DES.Location = new System.Drawing.Point(13, 44);
            this.lblCAR_DES.Name = "lblCAR_DES";
            this.lblCAR_DES.Size = new System.Drawing.Size(54, 15);
            this.lblCAR_DES.TabIndex = 2;
            this.lblCAR_DES.Text = "CAR_DES";
            // 
            // tbCAR_DES
            // 
            // 
            // 
            // 
            this.tbCAR_DES.Border.Class = "TextBoxBorder";
            this.tbCAR_DES.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCAR_DES.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "CAR_DES", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCAR_DES.DisabledBackColor = System.Drawing.Color.White;
            this.tbCAR_DES.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCAR_DES.FocusHighlightEnabled = true;
            this.tbCAR_DES.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCAR_DES.Location = new System.Drawing.Point(150, 44);
            this.tbCAR_DES.Name = "tbCAR_DES";
            this.tbCAR_DES.Size = new System.Drawing.Size(220, 20);
            this.tbCAR_DES.TabIndex = 1;
            // 
            // lblCAR_NAM
            // 
            this.lblCAR_NAM.AutoSize = true;
            // 
            // 
            // 
            this.lblCAR_NAM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_NAM.Location = new System.Drawing.Point(13, 15);
            this.lblCAR_NAM.Name = "lblCAR_NAM";
            this.lblCAR_NAM.Size = new System.Drawing.Size(72, 15);
            this.lblCAR_NAM.TabIndex = 0;
            this.lblCAR_NAM.Text = "Référence";
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.commentControl);
            this.pnlInfo.Controls.Add(this.groupPanel3);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(10, 37);
            this.pnlInfo.Name = "gpInfo";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(15);
            this.pnlInfo.Size = new System.Drawing.Size(781, 516);
            this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 37;
            // 
            // commentControl1
            // 
            this.commentControl.BackColor = System.Drawing.Color.White;
            this.commentControl.Comment1Caption = "CMT1";
            this.commentControl.Comment2Caption = "CMT2";
            this.commentControl.Comment3Caption = "CMT3";
            this.commentControl.Comment4Visible = false;
            this.commentControl.DataBindings.Add(new System.Windows.Forms.Binding("Comment1", this.bsCarriage_Row, "CMT1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.DataBindings.Add(new System.Windows.Forms.Binding("Comment2", this.bsCarriage_Row, "CMT2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.DataBindings.Add(new System.Windows.Forms.Binding("Comment3", this.bsCarriage_Row, "CMT3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.Location = new System.Drawing.Point(13, 4);
            this.commentControl.MinimumSize = new System.Drawing.Size(100, 52);
            this.commentControl.Name = "comments";
            this.commentControl.Size = new System.Drawing.Size(761, 89);
            this.commentControl.TabIndex = 1;
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel3.Controls.Add(this.labelX13);
            this.groupPanel3.Controls.Add(this.labelX5);
            this.groupPanel3.Controls.Add(this.dbstbUsrM);
            this.groupPanel3.Controls.Add(this.dbstbUsrC);
            this.groupPanel3.Controls.Add(this.labelX14);
            this.groupPanel3.Controls.Add(this.tbDatM);
            this.groupPanel3.Controls.Add(this.labelX12);
            this.groupPanel3.Controls.Add(this.tbDatC);
            this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel3.Location = new System.Drawing.Point(13, 101);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(761, 62);
            // 
            // 
            // 
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 2;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(345, 28);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(75, 23);
            this.labelX13.TabIndex = 48;
            this.labelX13.Text = "Modifié le / par";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(345, 2);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 47;
            this.labelX5.Text = "Modifié le / par";
            // 
            // dbstbUsrM
            // 
            this.dbstbUsrM.AffichageIcone = true;
            this.dbstbUsrM.AllowDBNull = true;
            this.dbstbUsrM.AllowManualBackColor = false;
            this.dbstbUsrM.AutoCreation = false;
            this.dbstbUsrM.bConfirmeCreation = true;
            this.dbstbUsrM.Champ = "USR_NAM";
            this.dbstbUsrM.ChampCle = "USR_ID";
            this.dbstbUsrM.ChampDefaultSort = null;
            this.dbstbUsrM.DataBindings.Add(new System.Windows.Forms.Binding("KeyValue", this.bsCarriage_Row, "USR_M_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrM.ForbiddenChar = null;
            this.dbstbUsrM.GetValRequete = false;
            this.dbstbUsrM.HasEmptyRow = false;
            this.dbstbUsrM.Location = new System.Drawing.Point(423, 31);
            this.dbstbUsrM.MandatoryField = false;
            this.dbstbUsrM.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrM.MaxLength = 32767;
            this.dbstbUsrM.ModeRequete = false;
            this.dbstbUsrM.Name = "dbstbUsrM";
            this.dbstbUsrM.ReadOnly = true;
            this.dbstbUsrM.Requete = null;
            this.dbstbUsrM.SelectionLength = 0;
            this.dbstbUsrM.SelectionStart = 0;
            this.dbstbUsrM.SelectProfileAuto = false;
            this.dbstbUsrM.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrM.TabIndex = 3;
            this.dbstbUsrM.Table = "USR";
            this.dbstbUsrM.Titre = "USR";
            // 
            // dbstbUsrC
            // 
            this.dbstbUsrC.AffichageIcone = true;
            this.dbstbUsrC.AllowDBNull = true;
            this.dbstbUsrC.AllowManualBackColor = false;
            this.dbstbUsrC.AutoCreation = false;
            this.dbstbUsrC.bConfirmeCreation = true;
            this.dbstbUsrC.Champ = "USR_NAM";
            this.dbstbUsrC.ChampCle = "USR_ID";
            this.dbstbUsrC.ChampDefaultSort = null;
            this.dbstbUsrC.DataBindings.Add(new System.Windows.Forms.Binding("KeyValue", this.bsCarriage_Row, "USR_C_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrC.ForbiddenChar = null;
            this.dbstbUsrC.GetValRequete = false;
            this.dbstbUsrC.HasEmptyRow = false;
            this.dbstbUsrC.Location = new System.Drawing.Point(423, 5);
            this.dbstbUsrC.MandatoryField = false;
            this.dbstbUsrC.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrC.MaxLength = 32767;
            this.dbstbUsrC.ModeRequete = false;
            this.dbstbUsrC.Name = "dbstbUsrC";
            this.dbstbUsrC.ReadOnly = true;
            this.dbstbUsrC.Requete = null;
            this.dbstbUsrC.SelectionLength = 0;
            this.dbstbUsrC.SelectionStart = 0;
            this.dbstbUsrC.SelectProfileAuto = false;
            this.dbstbUsrC.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrC.TabIndex = 2;
            this.dbstbUsrC.Table = "USR";
            this.dbstbUsrC.Titre = "USR";
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(7, 28);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(121, 23);
            this.labelX14.TabIndex = 43;
            this.labelX14.Text = "Date + heure modif.";
            // 
            // tbDatM
            // 
            // 
            // 
            // 
            this.tbDatM.Border.Class = "TextBoxBorder";
            this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "DAT_M", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatM.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatM.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatM.FocusHighlightEnabled = true;
            this.tbDatM.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatM.Location = new System.Drawing.Point(130, 31);
            this.tbDatM.Name = "tbDatM";
            this.tbDatM.ReadOnly = true;
            this.tbDatM.Size = new System.Drawing.Size(209, 20);
            this.tbDatM.TabIndex = 1;
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(7, 2);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(121, 23);
            this.labelX12.TabIndex = 37;
            this.labelX12.Text = "Date + heure création";
            // 
            // tbDatC
            // 
            // 
            // 
            // 
            this.tbDatC.Border.Class = "TextBoxBorder";
            this.tbDatC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsCarriage_Row, "DAT_C", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatC.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatC.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatC.FocusHighlightEnabled = true;
            this.tbDatC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatC.Location = new System.Drawing.Point(130, 5);
            this.tbDatC.Name = "tbDatC";
            this.tbDatC.ReadOnly = true;
            this.tbDatC.Size = new System.Drawing.Size(209, 20);
            this.tbDatC.TabIndex = 0;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(10, 10);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(781, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010BackstageBlue;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiDimensions);
            this.tsGeneral.Tabs.Add(this.tiInfo);
            this.tsGeneral.Tabs.Add(this.tiAddresses);
            this.tsGeneral.Tabs.Add(this.tiStatus);
            this.tsGeneral.Tabs.Add(this.tiVehicles);
            this.tsGeneral.Tabs.Add(this.tiDocuments);
            this.tsGeneral.Tabs.Add(this.tiNotes);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // tiDimensions
            // 
            this.tiDimensions.AttachedControl = this.gpDimensions;
            this.tiDimensions.Name = "tiDimensions";
            this.tiDimensions.Text = "Poids et dimensions";
            // 
            // tiInfo
            // 
            this.tiInfo.AttachedControl = this.pnlInfo;
            this.tiInfo.Name = "tiInfo";
            this.tiInfo.Text = "Transporteur()";
            // 
            // tiAddresses
            // 
            this.tiAddresses.AttachedControl = this.pnlAddresses;
            this.tiAddresses.Name = "tiAddresses";
            this.tiAddresses.Text = "Adresse de livraison et de facturation";
            // 
            // tiStatus
            // 
            this.tiStatus.AttachedControl = this.pnlStatus;
            this.tiStatus.Name = "tiStatus";
            this.tiStatus.Text = "Statuts";
            // 
            // tiVehicles
            // 
            this.tiVehicles.AttachedControl = this.dgvVehicles;
            this.tiVehicles.Name = "tiVehicles";
            this.tiVehicles.Text = "Moyens de transport";
            // 
            // tiDocuments
            // 
            this.tiDocuments.AttachedControl = this.dlAttachments;
            this.tiDocuments.Name = "tiDocuments";
            this.tiDocuments.Text = "Documents";
            // 
            // tiNotes
            // 
            this.tiNotes.AttachedControl = this.pnlNotes;
            this.tiNotes.Name = "tiNotes";
            this.tiNotes.Text = "Notes";
            // 
            // bsCarriageStatusChecked
            // 
            this.bsCarriageStatusChecked.AllowNew = false;
            this.bsCarriageStatusChecked.DataSource = this.tbDatC.Border.BackColorBlend;
            // 
            // bsCarriageStatusSent
            // 
            this.bsCarriageStatusSent.AllowNew = false;
            this.bsCarriageStatusSent.DataSource = this.tbDatC.Border.BackColorBlend;
            // 
            // bsCarriageStatusDelivered
            // 
            this.bsCarriageStatusDelivered.AllowNew = false;
            this.bsCarriageStatusDelivered.DataSource = this.tbDatC.Border.BackColorBlend;
            // 
            // FormCarriage
            // 
            this.HelpId = 113;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Client";
            this.LabelKey2 = "Voyages";
            this.MinimumSize = new System.Drawing.Size(847, 682);
            this.Name = "FrmCarrier";
            this.Size = new System.Drawing.Size(847, 682);
            this.Titre = "Voyages";
            this.UseToolsMenu = false;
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
            this.gpMain.ResumeLayout(false);
            this.pnlNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriage_Row)).EndInit();
            this.pnlAddresses.ResumeLayout(false);
            this.gpBillingAddress.ResumeLayout(false);
            this.gpBillingAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddress_Row2)).EndInit();
            this.gpShippingAddress.ResumeLayout(false);
            this.gpShippingAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddress_Row)).EndInit();
            this.gpDimensions.ResumeLayout(false);
            this.gpDimensions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVehicles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageVehicleTable)).EndInit();
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatus_Table)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDateTimeInput1)).EndInit();
            this.statusControlDelivered.WorkingArea.ResumeLayout(false);
            this.statusControlDelivered.WorkingArea.PerformLayout();
            this.statusControlSent.WorkingArea.ResumeLayout(false);
            this.statusControlSent.WorkingArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCAR_DEP_FCAST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDurationDays)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatusChecked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatusSent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageStatusDelivered)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

    #endregion
}
