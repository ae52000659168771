/*
 * Defines a supplier editing form built on FormStandard, with five tabs: infos, addresses,
 * contacts, tooling, and the companies the supplier subcontracts for. InitializeComponent creates
 * every control and binds the info fields to bsSupplierRow columns. Those bindings use
 * OnPropertyChanged, so edits reach the row as they are typed. The constructor then adds the unit
 * combo binding. Dispose releases the component container before the base class tears down the
 * controls.
 */
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Address;
using NormeLin.Base.Supplier;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Processes;
using ElnoRa.Graphics;
using Jalvavel.Forms;
using ValvoNia.Base;
using System.Collections.Generic;
using ValvoNia.UI;
using System.Drawing;

namespace Jalvavel.Forms.Base
{
  /// <summary>
  /// Keeps this form out of the designer toolbox.
  /// </summary>
  [DesignTimeVisible(false)]
  public class FormSupplier : FormStandard
  {
    
    #region constructeur
    /// <summary>
    /// Designer layout is built first; the unit binding is attached afterwards.
    /// </summary>
    public FormSupplier()
      : base()
    {
      // This call also creates bsSupplierRow, which the binding below uses as its source. Calling
      // it any later would leave cboUnit and bsSupplierRow null, and the Add on the next line
      // would throw.
      InitializeComponent();
      // Added here rather than in the designer block because cboUnit only exists once
      // InitializeComponent has run. The column name comes from nameof(Supplier_Row.SUP_UNIT) instead of a
      // literal. OnPropertyChanged writes the selected unit code into the row as soon as the
      // selection changes, not only when focus leaves.
      cboUnit.DataBindings.Add(new Binding("Value", bsSupplierRow, nameof(Supplier_Row.SUP_UNIT), true, DataSourceUpdateMode.OnPropertyChanged));
    }

    /// <summary>
    /// It is called with disposing true from an explicit Dispose and with false from the finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Managed children are released only on an explicit Dispose. The finalizer path skips them
      // and goes straight to the base.
      if (disposing)
      {
        // components holds bsSupplierRow and the tab items, so disposing it also releases the
        // binding source.
        if (this.components != null)
          this.components.Dispose();
      }
      // The base class disposes the child controls and the inherited panels.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out every tab: infos, addresses, contacts, tooling and the companies this
    /// supplier subcontracts for.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Base.FormSupplier));
      this.pnlGen = new DevComponents.DotNetBar.PanelEx();
      this.gpSubcontractor = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.chbFbkDet = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.bsSupplierRow = new System.Windows.Forms.BindingSource(this.components);
      this.chbSubcontractInter = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.lblFbkDet = new DevComponents.DotNetBar.LabelX();
      this.dbstbSubcontractorCompany = new ElnoRa.Data.DBSearchTextBox();
      this.lblSubcontractInter = new DevComponents.DotNetBar.LabelX();
      this.lblSubcontractorCompany = new DevComponents.DotNetBar.LabelX();
      this.pg = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.tbSUP_COD = new ElnoRa.SPTextBox();
      this.cboUnit = new ElnoRa.SpComboBox();
      this.lblUnit = new DevComponents.DotNetBar.LabelX();
      this.chbFbkAuto = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.lblFbkAuto = new DevComponents.DotNetBar.LabelX();
      this.ph = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.tbSUP_CMT2 = new ElnoRa.SPTextBox();
      this.tbSUP_CMT1 = new ElnoRa.SPTextBox();
      this.tbSUP_NAM = new ElnoRa.SPTextBox();
      this.labelX3 = new DevComponents.DotNetBar.LabelX();
      this.tbSUP_DES = new ElnoRa.SPTextBox();
      this.labelX14 = new DevComponents.DotNetBar.LabelX();
      this.tsCustomer = new DevComponents.DotNetBar.TabStrip();
      this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
      this.tiAddresses = new DevComponents.DotNetBar.TabItem(this.components);
      this.addressEditor = new ElnoRa.Data.AddressEditor();
      this.tiContacts = new DevComponents.DotNetBar.TabItem(this.components);
      this.pnlContacts = new DevComponents.DotNetBar.PanelEx();
      this.contactEditor = new ElnoRa.Data.ContactEditor();
      this.tiTooling = new DevComponents.DotNetBar.TabItem(this.components);
      this.pnlTooling = new DevComponents.DotNetBar.PanelEx();
      this.gpTooling = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.pnlWorkstationToolingList = new DevComponents.DotNetBar.PanelEx();
      this.lvSubcontractingTooling = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.bar2 = new DevComponents.DotNetBar.Bar();
      this.lblDest = new DevComponents.DotNetBar.LabelX();
      this.pi = new DevComponents.DotNetBar.ControlContainerItem();
      this.pnlToolingList = new DevComponents.DotNetBar.PanelEx();
      this.lvTooling = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.bar1 = new DevComponents.DotNetBar.Bar();
      this.labelX2 = new DevComponents.DotNetBar.LabelX();
      this.pk = new DevComponents.DotNetBar.ControlContainerItem();
      this.btnToolingRemove = new DevComponents.DotNetBar.ButtonX();
      this.btnToolingInsert = new DevComponents.DotNetBar.ButtonX();
      this.tiCompany = new DevComponents.DotNetBar.TabItem(this.components);
      this.pnlCompany = new DevComponents.DotNetBar.PanelEx();
      this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
      this.lvSubcontractingCompany = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
      this.lvCompany = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.btnCompanyRemove = new DevComponents.DotNetBar.ButtonX();
      this.btnCompanyInsert = new DevComponents.DotNetBar.ButtonX();
      ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
      this.pnlRecherche.SuspendLayout();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
      this.pnlGen.SuspendLayout();
      this.gpSubcontractor.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsSupplierRow)).BeginInit();
      this.pg.SuspendLayout();
      this.ph.SuspendLayout();
      this.pnlContacts.SuspendLayout();
      this.pnlTooling.SuspendLayout();
      this.gpTooling.SuspendLayout();
      this.pnlWorkstationToolingList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
      this.bar2.SuspendLayout();
      this.pnlToolingList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
      this.bar1.SuspendLayout();
      this.pnlCompany.SuspendLayout();
      this.groupPanel2.SuspendLayout();
      this.panelEx2.SuspendLayout();
      this.panelEx3.SuspendLayout();
      this.SuspendLayout();
      // 
      // tsButtonBar
      // 
      this.tsButtonBar.Size = new System.Drawing.Size(987, 43);
      // 
      // pnlRecherche
      // 
      this.pnlRecherche.Size = new System.Drawing.Size(987, 30);
      this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlRecherche.Style.GradientAngle = 90;
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add(this.pnlCompany);
      this.pnlPrincipal.Controls.Add(this.pnlTooling);
      this.pnlPrincipal.Controls.Add(this.pnlContacts);
      this.pnlPrincipal.Controls.Add(this.addressEditor);
      this.pnlPrincipal.Controls.Add(this.tsCustomer);
      this.pnlPrincipal.Controls.Add(this.pnlGen);
      this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlPrincipal.Size = new System.Drawing.Size(920, 512);
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // lblCle0
      // 
      this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblCle0.Text = "Créer un nouveau fournisseur ?";
      // 
      // lblCle1
      // 
      this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // dockSiteTop
      // 
      this.dockSiteTop.Size = new System.Drawing.Size(987, 0);
      // 
      // dockSiteBottom
      // 
      this.dockSiteBottom.Location = new System.Drawing.Point(0, 585);
      this.dockSiteBottom.Size = new System.Drawing.Size(987, 0);
      // 
      // dockSiteLeft
      // 
      this.dockSiteLeft.Size = new System.Drawing.Size(0, 585);
      // 
      // dockSiteRight
      // 
      this.dockSiteRight.Location = new System.Drawing.Point(987, 0);
      this.dockSiteRight.Size = new System.Drawing.Size(0, 585);
      // 
      // toolBarDockSiteLeft
      // 
      this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 585);
      // 
      // toolBarDockSiteRight
      // 
      this.toolBarDockSiteRight.Location = new System.Drawing.Point(987, 0);
      this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 585);
      // 
      // toolBarDockSiteTop
      // 
      this.toolBarDockSiteTop.Size = new System.Drawing.Size(987, 0);
      // 
      // toolBarDockSiteBottom
      // 
      this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 585);
      this.toolBarDockSiteBottom.Size = new System.Drawing.Size(987, 0);
      // 
      // ecCle0
      // 
      this.ecCle0.AutoCreation = true;
      this.ecCle0.Champ = "SUP_NAM";
      this.ecCle0.ChampCle = "SUP_COD";
      this.ecCle0.Table = "TTSUP_000451";
      // 
      // pnlGen
      // 
      this.pnlGen.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlGen.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlGen.Controls.Add(this.gpSubcontractor);
      this.pnlGen.Controls.Add(this.pg);
      this.pnlGen.DisabledBackColor = System.Drawing.Color.Empty;
      this.pnlGen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGen.Location = new System.Drawing.Point(1, 1);
      this.pnlGen.Name = "pnlGen";
      this.pnlGen.Size = new System.Drawing.Size(918, 510);
      this.pnlGen.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlGen.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlGen.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlGen.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlGen.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlGen.Style.GradientAngle = 90;
      this.pnlGen.TabIndex = 5;
      // 
      // gpSubcontractor
      // 
      this.gpSubcontractor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.gpSubcontractor.CanvasColor = System.Drawing.SystemColors.Control;
      this.gpSubcontractor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.gpSubcontractor.Controls.Add(this.chbFbkDet);
      this.gpSubcontractor.Controls.Add(this.chbSubcontractInter);
      this.gpSubcontractor.Controls.Add(this.lblFbkDet);
      this.gpSubcontractor.Controls.Add(this.dbstbSubcontractorCompany);
      this.gpSubcontractor.Controls.Add(this.lblSubcontractInter);
      this.gpSubcontractor.Controls.Add(this.lblSubcontractorCompany);
      this.gpSubcontractor.DisabledBackColor = System.Drawing.Color.Empty;
      this.gpSubcontractor.Location = new System.Drawing.Point(16, 187);
      this.gpSubcontractor.Name = "gpSubcontractor";
      this.gpSubcontractor.Size = new System.Drawing.Size(404, 93);
      this.gpSubcontractor.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpSubcontractor.Style.BackColorGradientAngle = 90;
      this.gpSubcontractor.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpSubcontractor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpSubcontractor.Style.BorderBottomWidth = 1;
      this.gpSubcontractor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpSubcontractor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpSubcontractor.Style.BorderLeftWidth = 1;
      this.gpSubcontractor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpSubcontractor.Style.BorderRightWidth = 1;
      this.gpSubcontractor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpSubcontractor.Style.BorderTopWidth = 1;
      this.gpSubcontractor.Style.CornerDiameter = 4;
      this.gpSubcontractor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpSubcontractor.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.gpSubcontractor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpSubcontractor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpSubcontractor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpSubcontractor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpSubcontractor.TabIndex = 3;
      // 
      // chbFbkDet
      // 
      this.chbFbkDet.BackColor = System.Drawing.Color.Transparent;
      this.chbFbkDet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbFbkDet.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsSupplierRow, "SUP_CSD_DET", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.chbFbkDet.Location = new System.Drawing.Point(153, 58);
      this.chbFbkDet.Name = "chbFbkDet";
      this.chbFbkDet.Size = new System.Drawing.Size(19, 23);
      this.chbFbkDet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chbFbkDet.TabIndex = 7;
      // 
      // bsSupplierRow
      // 
      this.bsSupplierRow.DataSource = typeof(NormeLin.Base.Supplier.Supplier_Row);
      // 
      // chbSubcontractInter
      // 
      this.chbSubcontractInter.BackColor = System.Drawing.Color.Transparent;
      this.chbSubcontractInter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbSubcontractInter.Location = new System.Drawing.Point(153, 6);
      this.chbSubcontractInter.Name = "chbSubcontractInter";
      this.chbSubcontractInter.Size = new System.Drawing.Size(19, 23);
      this.chbSubcontractInter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chbSubcontractInter.TabIndex = 5;
      // 
      // lblFbkDet
      // 
      this.lblFbkDet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFbkDet.Location = new System.Drawing.Point(12, 58);
      this.lblFbkDet.Name = "lblFbkDet";
      this.lblFbkDet.Size = new System.Drawing.Size(135, 23);
      this.lblFbkDet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.lblFbkDet.TabIndex = 6;
      this.lblFbkDet.Text = "FBK détaillé sur facture";
      // 
      // dbstbSubcontractorCompany
      // 
      this.dbstbSubcontractorCompany.AffichageIcone = true;
      this.dbstbSubcontractorCompany.AllowDBNull = true;
      this.dbstbSubcontractorCompany.AllowManualBackColor = false;
      this.dbstbSubcontractorCompany.AutoCreation = false;
      this.dbstbSubcontractorCompany.bConfirmeCreation = true;
      this.dbstbSubcontractorCompany.Champ = "SUP_NAMS";
      this.dbstbSubcontractorCompany.ChampCle = "SUP_CODS";
      this.dbstbSubcontractorCompany.ChampDefaultSort = null;
      this.dbstbSubcontractorCompany.DataBindings.Add(new System.Windows.Forms.Binding("ChampCleValue", this.bsSupplierRow, "SUP_CODS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.dbstbSubcontractorCompany.ForbiddenChar = null;
      this.dbstbSubcontractorCompany.GetValRequete = false;
      this.dbstbSubcontractorCompany.HasEmptyRow = false;
      this.dbstbSubcontractorCompany.Location = new System.Drawing.Point(153, 33);
      this.dbstbSubcontractorCompany.MandatoryField = false;
      this.dbstbSubcontractorCompany.Margin = new System.Windows.Forms.Padding(0);
      this.dbstbSubcontractorCompany.MaxLength = 32767;
      this.dbstbSubcontractorCompany.ModeRequete = true;
      this.dbstbSubcontractorCompany.Name = "dbstbSubcontractorCompany";
      this.dbstbSubcontractorCompany.ReadOnly = false;
      this.dbstbSubcontractorCompany.Requete = null;
      this.dbstbSubcontractorCompany.SelectionLength = 0;
      this.dbstbSubcontractorCompany.SelectionStart = 0;
      this.dbstbSubcontractorCompany.SelectProfileAuto = false;
      this.dbstbSubcontractorCompany.Size = new System.Drawing.Size(209, 20);
      this.dbstbSubcontractorCompany.TabIndex = 6;
      this.dbstbSubcontractorCompany.Table = "TTSUP_000451";
      this.dbstbSubcontractorCompany.Titre = "Sous-traitant pour";
      // 
      // lblSubcontractInter
      // 
      this.lblSubcontractInter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblSubcontractInter.Location = new System.Drawing.Point(12, 6);
      this.lblSubcontractInter.Name = "lblSubcontractInter";
      this.lblSubcontractInter.Size = new System.Drawing.Size(135, 23);
      this.lblSubcontractInter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.lblSubcontractInter.TabIndex = 6;
      this.lblSubcontractInter.Text = "Sous-traitant intermédiaire";
      // 
      // lblSubcontractorCompany
      // 
      this.lblSubcontractorCompany.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblSubcontractorCompany.Location = new System.Drawing.Point(12, 32);
      this.lblSubcontractorCompany.Name = "lblSubcontractorCompany";
      this.lblSubcontractorCompany.Size = new System.Drawing.Size(135, 23);
      this.lblSubcontractorCompany.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.lblSubcontractorCompany.TabIndex = 6;
      this.lblSubcontractorCompany.Text = "Sous-traitant pour";
      // 
      // pg
      // 
      this.pg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.pg.CanvasColor = System.Drawing.SystemColors.Control;
      this.pg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pg.Controls.Add(this.labelX1);
      this.pg.Controls.Add(this.tbSUP_COD);
      this.pg.Controls.Add(this.cboUnit);
      this.pg.Controls.Add(this.lblUnit);
      this.pg.Controls.Add(this.chbFbkAuto);
      this.pg.Controls.Add(this.lblFbkAuto);
      this.pg.Controls.Add(this.ph);
      this.pg.Controls.Add(this.tbSUP_NAM);
      this.pg.Controls.Add(this.labelX3);
      this.pg.Controls.Add(this.tbSUP_DES);
      this.pg.Controls.Add(this.labelX14);
      this.pg.DisabledBackColor = System.Drawing.Color.Empty;
      this.pg.Location = new System.Drawing.Point(16, 28);
      this.pg.Name = "pg";
      this.pg.Size = new System.Drawing.Size(792, 153);
      this.pg.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pg.Style.BackColorGradientAngle = 90;
      this.pg.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pg.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.pg.Style.BorderBottomWidth = 1;
      this.pg.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pg.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.pg.Style.BorderLeftWidth = 1;
      this.pg.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.pg.Style.BorderRightWidth = 1;
      this.pg.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.pg.Style.BorderTopWidth = 1;
      this.pg.Style.CornerDiameter = 4;
      this.pg.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.pg.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.pg.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pg.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.pg.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.pg.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.pg.TabIndex = 0;
      // 
      // labelX1
      // 
      this.labelX1.BackColor = System.Drawing.Color.Transparent;
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX1.Location = new System.Drawing.Point(11, 63);
      this.labelX1.Name = "labelX1";
      this.labelX1.Size = new System.Drawing.Size(121, 23);
      this.labelX1.TabIndex = 42;
      this.labelX1.Text = "Nom signature";
      // 
      // tbSUP_COD
      // 
      this.tbSUP_COD.Border.Class = "SPTextBoxBorder";
      this.tbSUP_COD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbSUP_COD.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSupplierRow, "SUP_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbSUP_COD.DisabledBackColor = System.Drawing.Color.White;
      this.tbSUP_COD.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbSUP_COD.FocusHighlightEnabled = true;
      this.tbSUP_COD.Font = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbSUP_COD.Location = new System.Drawing.Point(134, 66);
      this.tbSUP_COD.Name = "tbSUP_COD";
      this.tbSUP_COD.Size = new System.Drawing.Size(209, 20);
      this.tbSUP_COD.TabIndex = 41;
      // 
      // cboUnit
      // 
      this.cboUnit.DisplayMember = "UNC_NAM";
      this.cboUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboUnit.ForeColor = System.Drawing.Color.Black;
      this.cboUnit.FormattingEnabled = true;
      this.cboUnit.ItemHeight = 14;
      this.cboUnit.Location = new System.Drawing.Point(134, 117);
      this.cboUnit.Name = "cboUnit";
      this.cboUnit.Size = new System.Drawing.Size(209, 20);
      this.cboUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cboUnit.TabIndex = 40;
      this.cboUnit.ValueMember = "UNC_COD";
      // 
      // lblUnit
      // 
      this.lblUnit.BackColor = System.Drawing.Color.Transparent;
      this.lblUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblUnit.Location = new System.Drawing.Point(11, 114);
      this.lblUnit.Name = "lblUnit";
      this.lblUnit.Size = new System.Drawing.Size(121, 23);
      this.lblUnit.TabIndex = 9;
      this.lblUnit.Text = "Unité commerciale";
      // 
      // chbFbkAuto
      // 
      this.chbFbkAuto.BackColor = System.Drawing.Color.Transparent;
      this.chbFbkAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chbFbkAuto.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsSupplierRow, "SUP_CSD_AUT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.chbFbkAuto.Location = new System.Drawing.Point(152, 90);
      this.chbFbkAuto.Name = "chbFbkAuto";
      this.chbFbkAuto.Size = new System.Drawing.Size(19, 23);
      this.chbFbkAuto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chbFbkAuto.TabIndex = 2;
      // 
      // lblFbkAuto
      // 
      this.lblFbkAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFbkAuto.Location = new System.Drawing.Point(11, 90);
      this.lblFbkAuto.Name = "lblFbkAuto";
      this.lblFbkAuto.Size = new System.Drawing.Size(135, 23);
      this.lblFbkAuto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.lblFbkAuto.TabIndex = 8;
      this.lblFbkAuto.Text = "FBK automatique";
      // 
      // ph
      // 
      this.ph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.ph.CanvasColor = System.Drawing.SystemColors.Control;
      this.ph.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.ph.Controls.Add(this.tbSUP_CMT2);
      this.ph.Controls.Add(this.tbSUP_CMT1);
      this.ph.DisabledBackColor = System.Drawing.Color.Empty;
      this.ph.Location = new System.Drawing.Point(426, 7);
      this.ph.Name = "ph";
      this.ph.Size = new System.Drawing.Size(342, 100);
      this.ph.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.ph.Style.BackColorGradientAngle = 90;
      this.ph.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.ph.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.ph.Style.BorderBottomWidth = 1;
      this.ph.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.ph.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.ph.Style.BorderLeftWidth = 1;
      this.ph.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.ph.Style.BorderRightWidth = 1;
      this.ph.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.ph.Style.BorderTopWidth = 1;
      this.ph.Style.CornerDiameter = 4;
      this.ph.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.ph.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.ph.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.ph.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.ph.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.ph.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.ph.TabIndex = 4;
      this.ph.Text = "Commentaire";
      // 
      // tbSUP_CMT2
      // 
      this.tbSUP_CMT2.Border.Class = "SPTextBoxBorder";
      this.tbSUP_CMT2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbSUP_CMT2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSupplierRow, "SUP_CMT2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbSUP_CMT2.DisabledBackColor = System.Drawing.Color.White;
      this.tbSUP_CMT2.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbSUP_CMT2.FocusHighlightEnabled = true;
      this.tbSUP_CMT2.Font = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbSUP_CMT2.Location = new System.Drawing.Point(8, 42);
      this.tbSUP_CMT2.Name = "tbSUP_CMT2";
      this.tbSUP_CMT2.Size = new System.Drawing.Size(322, 20);
      this.tbSUP_CMT2.TabIndex = 4;
      // 
      // tbSUP_CMT1
      // 
      this.tbSUP_CMT1.Border.Class = "SPTextBoxBorder";
      this.tbSUP_CMT1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbSUP_CMT1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSupplierRow, "SUP_CMT1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbSUP_CMT1.DisabledBackColor = System.Drawing.Color.White;
      this.tbSUP_CMT1.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbSUP_CMT1.FocusHighlightEnabled = true;
      this.tbSUP_CMT1.Font = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbSUP_CMT1.Location = new System.Drawing.Point(8, 13);
      this.tbSUP_CMT1.Name = "tbSUP_CMT1";
      this.tbSUP_CMT1.Size = new System.Drawing.Size(322, 20);
      this.tbSUP_CMT1.TabIndex = 3;
      // 
      // tbSUP_NAM
      // 
      this.tbSUP_NAM.Border.Class = "SPTextBoxBorder";
      this.tbSUP_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbSUP_NAM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbSUP_NAM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSupplierRow, "SUP_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbSUP_NAM.DisabledBackColor = System.Drawing.Color.White;
      this.tbSUP_NAM.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbSUP_NAM.FocusHighlightEnabled = true;
      this.tbSUP_NAM.Font = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbSUP_NAM.Location = new System.Drawing.Point(134, 9);
      this.tbSUP_NAM.Name = "tbSUP_NAM";
      this.tbSUP_NAM.Size = new System.Drawing.Size(209, 20);
      this.tbSUP_NAM.TabIndex = 0;
      // 
      // labelX3
      // 
      this.labelX3.BackColor = System.Drawing.Color.Transparent;
      this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX3.Location = new System.Drawing.Point(11, 35);
      this.labelX3.Name = "labelX3";
      this.labelX3.Size = new System.Drawing.Size(121, 23);
      this.labelX3.TabIndex = 2;
      this.labelX3.Text = "Description";
      // 
      // tbSUP_DES
      // 
      this.tbSUP_DES.Border.Class = "SPTextBoxBorder";
      this.tbSUP_DES.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbSUP_DES.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSupplierRow, "SUP_DES", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbSUP_DES.DisabledBackColor = System.Drawing.Color.White;
      this.tbSUP_DES.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbSUP_DES.FocusHighlightEnabled = true;
      this.tbSUP_DES.Font = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tbSUP_DES.Location = new System.Drawing.Point(134, 38);
      this.tbSUP_DES.Name = "tbSUP_DES";
      this.tbSUP_DES.Size = new System.Drawing.Size(209, 20);
      this.tbSUP_DES.TabIndex = 1;
      // 
      // labelX14
      // 
      this.labelX14.BackColor = System.Drawing.Color.Transparent;
      this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX14.Location = new System.Drawing.Point(11, 6);
      this.labelX14.Name = "labelX14";
      this.labelX14.Size = new System.Drawing.Size(121, 23);
      this.labelX14.TabIndex = 0;
      this.labelX14.Text = "Créer un nouveau fournisseur ?";
      // 
      // tsCustomer
      // 
      this.tsCustomer.AutoSelectAttachedControl = true;
      this.tsCustomer.CanReorderTabs = false;
      this.tsCustomer.CloseButtonVisible = false;
      this.tsCustomer.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
      this.tsCustomer.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
      this.tsCustomer.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
      this.tsCustomer.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
      this.tsCustomer.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
      this.tsCustomer.Dock = System.Windows.Forms.DockStyle.Top;
      this.tsCustomer.ForeColor = System.Drawing.Color.Black;
      this.tsCustomer.Location = new System.Drawing.Point(1, 1);
      this.tsCustomer.Name = "tsCustomer";
      this.tsCustomer.SelectedTab = this.tiInfo;
      this.tsCustomer.SelectedTabFont = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Bold);
      this.tsCustomer.Size = new System.Drawing.Size(918, 27);
      this.tsCustomer.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
      this.tsCustomer.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
      this.tsCustomer.TabIndex = 6;
      this.tsCustomer.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineWithNavigationBox;
      this.tsCustomer.Tabs.Add(this.tiInfo);
      this.tsCustomer.Tabs.Add(this.tiAddresses);
      this.tsCustomer.Tabs.Add(this.tiContacts);
      this.tsCustomer.Tabs.Add(this.tiTooling);
      this.tsCustomer.Tabs.Add(this.tiCompany);
      this.tsCustomer.Text = "tabStrip1";
      // 
      // tiInfo
      // 
      this.tiInfo.AttachedControl = this.pnlGen;
      this.tiInfo.Name = "tiInfo";
      this.tiInfo.Text = "Infos";
      // 
      // tiAddresses
      // 
      this.tiAddresses.AttachedControl = this.addressEditor;
      this.tiAddresses.Name = "tiAddresses";
      this.tiAddresses.Text = "Adresses";
      // 
      // addressEditor
      // 
      this.addressEditor.DataSource = null;
      this.addressEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.addressEditor.Location = new System.Drawing.Point(1, 28);
      this.addressEditor.Name = "addressEditor";
      this.addressEditor.Size = new System.Drawing.Size(918, 483);
      this.addressEditor.TabIndex = 7;
      // 
      // tiContacts
      // 
      this.tiContacts.AttachedControl = this.pnlContacts;
      this.tiContacts.Name = "tiContacts";
      this.tiContacts.Text = "Contacts";
      // 
      // pnlContacts
      // 
      this.pnlContacts.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlContacts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlContacts.Controls.Add(this.contactEditor);
      this.pnlContacts.DisabledBackColor = System.Drawing.Color.Empty;
      this.pnlContacts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlContacts.Location = new System.Drawing.Point(1, 28);
      this.pnlContacts.Name = "pnlContacts";
      this.pnlContacts.Size = new System.Drawing.Size(918, 483);
      this.pnlContacts.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlContacts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlContacts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlContacts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlContacts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlContacts.Style.GradientAngle = 90;
      this.pnlContacts.TabIndex = 8;
      // 
      // contactEditor
      // 
      this.contactEditor.DataSource = null;
      this.contactEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.contactEditor.Location = new System.Drawing.Point(0, 0);
      this.contactEditor.Name = "contactEditor";
      this.contactEditor.Size = new System.Drawing.Size(918, 483);
      this.contactEditor.TabIndex = 0;
      // 
      // tiTooling
      // 
      this.tiTooling.AttachedControl = this.pnlTooling;
      this.tiTooling.Name = "tiTooling";
      this.tiTooling.Text = "Outillage";
      // 
      // pnlTooling
      // 
      this.pnlTooling.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlTooling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlTooling.Controls.Add(this.gpTooling);
      this.pnlTooling.DisabledBackColor = System.Drawing.Color.Empty;
      this.pnlTooling.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTooling.Location = new System.Drawing.Point(1, 28);
      this.pnlTooling.Name = "pnlTooling";
      this.pnlTooling.Size = new System.Drawing.Size(918, 483);
      this.pnlTooling.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlTooling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlTooling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlTooling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlTooling.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.pnlTooling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlTooling.Style.GradientAngle = 90;
      this.pnlTooling.TabIndex = 22;
      // 
      // gpTooling
      // 
      this.gpTooling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.gpTooling.CanvasColor = System.Drawing.SystemColors.Control;
      this.gpTooling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.gpTooling.Controls.Add(this.pnlWorkstationToolingList);
      this.gpTooling.Controls.Add(this.pnlToolingList);
      this.gpTooling.Controls.Add(this.btnToolingRemove);
      this.gpTooling.Controls.Add(this.btnToolingInsert);
      this.gpTooling.DisabledBackColor = System.Drawing.Color.Empty;
      this.gpTooling.Location = new System.Drawing.Point(15, 15);
      this.gpTooling.Name = "gpTooling";
      this.gpTooling.Size = new System.Drawing.Size(660, 230);
      this.gpTooling.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.gpTooling.Style.BackColorGradientAngle = 90;
      this.gpTooling.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.gpTooling.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpTooling.Style.BorderBottomWidth = 1;
      this.gpTooling.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.gpTooling.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpTooling.Style.BorderLeftWidth = 1;
      this.gpTooling.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpTooling.Style.BorderRightWidth = 1;
      this.gpTooling.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.gpTooling.Style.BorderTopWidth = 1;
      this.gpTooling.Style.CornerDiameter = 4;
      this.gpTooling.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.gpTooling.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.gpTooling.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.gpTooling.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.gpTooling.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpTooling.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.gpTooling.TabIndex = 16;
      // 
      // pnlWorkstationToolingList
      // 
      this.pnlWorkstationToolingList.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlWorkstationToolingList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlWorkstationToolingList.Controls.Add(this.lvSubcontractingTooling);
      this.pnlWorkstationToolingList.Controls.Add(this.bar2);
      this.pnlWorkstationToolingList.DisabledBackColor = System.Drawing.Color.Empty;
      this.pnlWorkstationToolingList.Location = new System.Drawing.Point(379, 8);
      this.pnlWorkstationToolingList.Name = "pnlWorkstationToolingList";
      this.pnlWorkstationToolingList.Size = new System.Drawing.Size(268, 209);
      this.pnlWorkstationToolingList.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlWorkstationToolingList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlWorkstationToolingList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlWorkstationToolingList.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlWorkstationToolingList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlWorkstationToolingList.Style.GradientAngle = 90;
      this.pnlWorkstationToolingList.TabIndex = 17;
      // 
      // lvSubcontractingTooling
      // 
      this.lvSubcontractingTooling.AllowDrop = true;
      this.lvSubcontractingTooling.BackColor = System.Drawing.Color.White;
      this.lvSubcontractingTooling.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingTooling.Border.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.lvSubcontractingTooling.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingTooling.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingTooling.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingTooling.Border.Class = "ListViewBorder";
      this.lvSubcontractingTooling.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lvSubcontractingTooling.DisabledBackColor = System.Drawing.Color.Empty;
      this.lvSubcontractingTooling.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvSubcontractingTooling.ForeColor = System.Drawing.Color.Black;
      this.lvSubcontractingTooling.HideSelection = false;
      this.lvSubcontractingTooling.Location = new System.Drawing.Point(0, 34);
      this.lvSubcontractingTooling.Name = "lvSubcontractingTooling";
      this.lvSubcontractingTooling.Size = new System.Drawing.Size(268, 175);
      this.lvSubcontractingTooling.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.lvSubcontractingTooling.TabIndex = 1;
      this.lvSubcontractingTooling.UseCompatibleStateImageBehavior = false;
      this.lvSubcontractingTooling.View = System.Windows.Forms.View.List;
      // 
      // bar2
      // 
      this.bar2.AntiAlias = true;
      this.bar2.BackColor = System.Drawing.Color.Transparent;
      this.bar2.Controls.Add(this.lblDest);
      this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
      this.bar2.DockedBorderStyle = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.bar2.Font = new System.Drawing.Font("MS PGothic", 9F);
      this.bar2.IsMaximized = false;
      this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.pi});
      this.bar2.ItemSpacing = 3;
      this.bar2.Location = new System.Drawing.Point(0, 0);
      this.bar2.Margin = new System.Windows.Forms.Padding(0);
      this.bar2.MinimumSize = new System.Drawing.Size(0, 25);
      this.bar2.Name = "bar2";
      this.bar2.PaddingBottom = 0;
      this.bar2.PaddingRight = 2;
      this.bar2.PaddingTop = 2;
      this.bar2.RoundCorners = false;
      this.bar2.Size = new System.Drawing.Size(268, 34);
      this.bar2.Stretch = true;
      this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bar2.TabIndex = 0;
      this.bar2.TabStop = false;
      this.bar2.Text = "bar2";
      // 
      // lblDest
      // 
      this.lblDest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblDest.Location = new System.Drawing.Point(6, 6);
      this.lblDest.Name = "lblDest";
      this.lblDest.Size = new System.Drawing.Size(183, 23);
      this.lblDest.TabIndex = 0;
      this.lblDest.Text = "Outillage d\'un sous-traitant";
      // 
      // pi
      // 
      this.pi.AllowItemResize = false;
      this.pi.Control = this.lblDest;
      this.pi.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
      this.pi.Name = "pi";
      // 
      // pnlToolingList
      // 
      this.pnlToolingList.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlToolingList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlToolingList.Controls.Add(this.lvTooling);
      this.pnlToolingList.Controls.Add(this.bar1);
      this.pnlToolingList.DisabledBackColor = System.Drawing.Color.Empty;
      this.pnlToolingList.Location = new System.Drawing.Point(9, 7);
      this.pnlToolingList.Name = "pnlToolingList";
      this.pnlToolingList.Size = new System.Drawing.Size(272, 209);
      this.pnlToolingList.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlToolingList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlToolingList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlToolingList.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlToolingList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlToolingList.Style.GradientAngle = 90;
      this.pnlToolingList.TabIndex = 16;
      // 
      // lvTooling
      // 
      this.lvTooling.AllowDrop = true;
      this.lvTooling.BackColor = System.Drawing.Color.White;
      this.lvTooling.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvTooling.Border.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.lvTooling.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvTooling.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvTooling.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvTooling.Border.Class = "ListViewBorder";
      this.lvTooling.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lvTooling.DisabledBackColor = System.Drawing.Color.Empty;
      this.lvTooling.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvTooling.ForeColor = System.Drawing.Color.Black;
      this.lvTooling.HideSelection = false;
      this.lvTooling.Location = new System.Drawing.Point(0, 34);
      this.lvTooling.Name = "lvTooling";
      this.lvTooling.Size = new System.Drawing.Size(272, 175);
      this.lvTooling.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.lvTooling.TabIndex = 0;
      this.lvTooling.UseCompatibleStateImageBehavior = false;
      this.lvTooling.View = System.Windows.Forms.View.List;
      // 
      // bar1
      // 
      this.bar1.AccessibleDescription = "DotNetBar Bar (bar4)";
      this.bar1.AccessibleName = "bar1";
      this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.bar1.AntiAlias = true;
      this.bar1.BackColor = System.Drawing.Color.Transparent;
      this.bar1.Controls.Add(this.labelX2);
      this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.bar1.DockedBorderStyle = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.bar1.Font = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bar1.IsMaximized = false;
      this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.pk});
      this.bar1.Location = new System.Drawing.Point(0, 0);
      this.bar1.MinimumSize = new System.Drawing.Size(0, 25);
      this.bar1.Name = "bar1";
      this.bar1.PaddingBottom = 0;
      this.bar1.PaddingTop = 2;
      this.bar1.RoundCorners = false;
      this.bar1.Size = new System.Drawing.Size(272, 34);
      this.bar1.Stretch = true;
      this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bar1.TabIndex = 0;
      this.bar1.TabStop = false;
      this.bar1.Text = "bar1";
      // 
      // labelX2
      // 
      this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX2.Location = new System.Drawing.Point(6, 6);
      this.labelX2.Name = "labelX2";
      this.labelX2.Size = new System.Drawing.Size(127, 23);
      this.labelX2.TabIndex = 0;
      this.labelX2.Text = "Outillage";
      // 
      // pk
      // 
      this.pk.AllowItemResize = false;
      this.pk.Control = this.labelX2;
      this.pk.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
      this.pk.Name = "pk";
      // 
      // btnToolingRemove
      // 
      this.btnToolingRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnToolingRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.btnToolingRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.btnToolingRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnToolingRemove.Image")));
      this.btnToolingRemove.Location = new System.Drawing.Point(309, 129);
      this.btnToolingRemove.Name = "btnToolingRemove";
      this.btnToolingRemove.Size = new System.Drawing.Size(45, 45);
      this.btnToolingRemove.TabIndex = 10;
      this.btnToolingRemove.TabStop = false;
      // 
      // btnToolingInsert
      // 
      this.btnToolingInsert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnToolingInsert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.btnToolingInsert.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.btnToolingInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnToolingInsert.Image")));
      this.btnToolingInsert.Location = new System.Drawing.Point(309, 78);
      this.btnToolingInsert.Name = "btnToolingInsert";
      this.btnToolingInsert.Size = new System.Drawing.Size(45, 45);
      this.btnToolingInsert.TabIndex = 9;
      this.btnToolingInsert.TabStop = false;
      // 
      // tiCompany
      // 
      this.tiCompany.AttachedControl = this.pnlCompany;
      this.tiCompany.Name = "tiCompany";
      this.tiCompany.Text = "Sous-traitant pour";
      // 
      // pnlCompany
      // 
      this.pnlCompany.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlCompany.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlCompany.Controls.Add(this.groupPanel2);
      this.pnlCompany.DisabledBackColor = System.Drawing.Color.Empty;
      this.pnlCompany.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlCompany.Location = new System.Drawing.Point(1, 28);
      this.pnlCompany.Name = "pnlCompany";
      this.pnlCompany.Size = new System.Drawing.Size(918, 483);
      this.pnlCompany.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlCompany.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlCompany.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlCompany.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlCompany.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
      this.pnlCompany.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlCompany.Style.GradientAngle = 90;
      this.pnlCompany.TabIndex = 35;
      // 
      // groupPanel2
      // 
      this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.groupPanel2.Controls.Add(this.panelEx2);
      this.groupPanel2.Controls.Add(this.panelEx3);
      this.groupPanel2.Controls.Add(this.btnCompanyRemove);
      this.groupPanel2.Controls.Add(this.btnCompanyInsert);
      this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
      this.groupPanel2.Location = new System.Drawing.Point(15, 15);
      this.groupPanel2.Name = "groupPanel2";
      this.groupPanel2.Size = new System.Drawing.Size(660, 352);
      this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groupPanel2.Style.BackColorGradientAngle = 90;
      this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderBottomWidth = 1;
      this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderLeftWidth = 1;
      this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderRightWidth = 1;
      this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderTopWidth = 1;
      this.groupPanel2.Style.CornerDiameter = 4;
      this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel2.TabIndex = 16;
      // 
      // panelEx2
      // 
      this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx2.Controls.Add(this.lvSubcontractingCompany);
      this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelEx2.Location = new System.Drawing.Point(379, 8);
      this.panelEx2.Name = "panelEx2";
      this.panelEx2.Size = new System.Drawing.Size(268, 330);
      this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx2.Style.GradientAngle = 90;
      this.panelEx2.TabIndex = 17;
      // 
      // lvSubcontractingCompany
      // 
      this.lvSubcontractingCompany.AllowDrop = true;
      this.lvSubcontractingCompany.BackColor = System.Drawing.Color.White;
      this.lvSubcontractingCompany.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingCompany.Border.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.lvSubcontractingCompany.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingCompany.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingCompany.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvSubcontractingCompany.Border.Class = "ListViewBorder";
      this.lvSubcontractingCompany.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lvSubcontractingCompany.DisabledBackColor = System.Drawing.Color.Empty;
      this.lvSubcontractingCompany.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvSubcontractingCompany.ForeColor = System.Drawing.Color.Black;
      this.lvSubcontractingCompany.HideSelection = false;
      this.lvSubcontractingCompany.Location = new System.Drawing.Point(0, 0);
      this.lvSubcontractingCompany.Name = "lvSubcontractingCompany";
      this.lvSubcontractingCompany.Size = new System.Drawing.Size(268, 330);
      this.lvSubcontractingCompany.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.lvSubcontractingCompany.TabIndex = 1;
      this.lvSubcontractingCompany.UseCompatibleStateImageBehavior = false;
      this.lvSubcontractingCompany.View = System.Windows.Forms.View.List;
      // 
      // panelEx3
      // 
      this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx3.Controls.Add(this.lvCompany);
      this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelEx3.Location = new System.Drawing.Point(9, 7);
      this.panelEx3.Name = "panelEx3";
      this.panelEx3.Size = new System.Drawing.Size(272, 331);
      this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx3.Style.GradientAngle = 90;
      this.panelEx3.TabIndex = 16;
      // 
      // lvCompany
      // 
      this.lvCompany.AllowDrop = true;
      this.lvCompany.BackColor = System.Drawing.Color.White;
      this.lvCompany.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvCompany.Border.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.lvCompany.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvCompany.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvCompany.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.lvCompany.Border.Class = "ListViewBorder";
      this.lvCompany.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lvCompany.DisabledBackColor = System.Drawing.Color.Empty;
      this.lvCompany.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvCompany.ForeColor = System.Drawing.Color.Black;
      this.lvCompany.HideSelection = false;
      this.lvCompany.Location = new System.Drawing.Point(0, 0);
      this.lvCompany.Name = "lvCompany";
      this.lvCompany.Size = new System.Drawing.Size(272, 331);
      this.lvCompany.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.lvCompany.TabIndex = 0;
      this.lvCompany.UseCompatibleStateImageBehavior = false;
      this.lvCompany.View = System.Windows.Forms.View.List;
      // 
      // btnCompanyRemove
      // 
      this.btnCompanyRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnCompanyRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.btnCompanyRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.btnCompanyRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnCompanyRemove.Image")));
      this.btnCompanyRemove.Location = new System.Drawing.Point(309, 191);
      this.btnCompanyRemove.Name = "btnCompanyRemove";
      this.btnCompanyRemove.Size = new System.Drawing.Size(45, 45);
      this.btnCompanyRemove.TabIndex = 10;
      this.btnCompanyRemove.TabStop = false;
      // 
      // btnCompanyInsert
      // 
      this.btnCompanyInsert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnCompanyInsert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.btnCompanyInsert.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.btnCompanyInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnCompanyInsert.Image")));
      this.btnCompanyInsert.Location = new System.Drawing.Point(309, 98);
      this.btnCompanyInsert.Name = "btnCompanyInsert";
      this.btnCompanyInsert.Size = new System.Drawing.Size(45, 45);
      this.btnCompanyInsert.TabIndex = 9;
      this.btnCompanyInsert.TabStop = false;
      // 
      // FormSupplier
      // 
      this.ActiveKey2 = false;
      this.LabelKey1 = "Créer un nouveau fournisseur ?";
      this.Name = "FormSupplier";
      this.Size = new System.Drawing.Size(987, 585);
      this.Titre = "Créer un nouveau fournisseur ?";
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
      this.pnlGen.ResumeLayout(false);
      this.gpSubcontractor.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.bsSupplierRow)).EndInit();
      this.pg.ResumeLayout(false);
      this.ph.ResumeLayout(false);
      this.pnlContacts.ResumeLayout(false);
      this.pnlTooling.ResumeLayout(false);
      this.gpTooling.ResumeLayout(false);
      this.pnlWorkstationToolingList.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
      this.bar2.ResumeLayout(false);
      this.pnlToolingList.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
      this.bar1.ResumeLayout(false);
      this.pnlCompany.ResumeLayout(false);
      this.groupPanel2.ResumeLayout(false);
      this.panelEx2.ResumeLayout(false);
      this.panelEx3.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// It is created first in InitializeComponent and receives bsSupplierRow and the five tab
    /// items, so they are released together when it is disposed.
    /// </summary>
    private System.ComponentModel.IContainer components;
    internal DevComponents.DotNetBar.PanelEx pnlGen;
    private DevComponents.DotNetBar.Controls.GroupPanel pg;
    private DevComponents.DotNetBar.Controls.GroupPanel ph;
    internal ElnoRa.SPTextBox tbSUP_CMT2;
    internal ElnoRa.SPTextBox tbSUP_CMT1;
    internal ElnoRa.SPTextBox tbSUP_NAM;
    private DevComponents.DotNetBar.LabelX labelX3;
    internal ElnoRa.SPTextBox tbSUP_DES;
    internal DevComponents.DotNetBar.LabelX labelX14;
    /// <summary>
    /// Its five TabItems each attach one of the Fill-docked children of pnlPrincipal. tiInfo is
    /// selected at start, so pnlGen is shown first.
    /// </summary>
    internal DevComponents.DotNetBar.TabStrip tsCustomer;
    internal DevComponents.DotNetBar.TabItem tiInfo;
    internal DevComponents.DotNetBar.TabItem tiAddresses;
    internal DevComponents.DotNetBar.TabItem tiContacts;
    /// <summary>
    /// It is attached straight to tiAddresses with no wrapping panel, and its DataSource starts
    /// null.
    /// </summary>
    internal ElnoRa.Data.AddressEditor addressEditor;
    internal DevComponents.DotNetBar.PanelEx pnlContacts;
    internal ElnoRa.Data.ContactEditor contactEditor;
    /// <summary>
    /// Its DataSource is the Supplier_Row type. Every Binding in this form names columns of that
    /// type, so renaming a column breaks them quietly.
    /// </summary>
    internal System.Windows.Forms.BindingSource bsSupplierRow;
    internal DevComponents.DotNetBar.Controls.GroupPanel gpSubcontractor;
    internal DevComponents.DotNetBar.Controls.CheckBoxX chbFbkDet;
    internal DevComponents.DotNetBar.Controls.CheckBoxX chbSubcontractInter;
    internal DevComponents.DotNetBar.LabelX lblFbkDet;
    /// <summary>
    /// It searches the same table as ecCle0 but shows SUP_NAMS with key SUP_CODS, and it writes the
    /// chosen key into the row's SUP_CODS column.
    /// </summary>
    internal ElnoRa.Data.DBSearchTextBox dbstbSubcontractorCompany;
    internal DevComponents.DotNetBar.LabelX lblSubcontractInter;
    internal DevComponents.DotNetBar.LabelX lblSubcontractorCompany;
    internal DevComponents.DotNetBar.Controls.CheckBoxX chbFbkAuto;
    internal DevComponents.DotNetBar.LabelX lblFbkAuto;
    internal DevComponents.DotNetBar.TabItem tiTooling;
    internal DevComponents.DotNetBar.PanelEx pnlTooling;
    internal DevComponents.DotNetBar.Controls.GroupPanel gpTooling;
    internal DevComponents.DotNetBar.PanelEx pnlWorkstationToolingList;
    /// <summary>
    /// It sits on the right of the insert and remove buttons, with lvTooling on the left. Both
    /// lists accept drops and sort ascending, but no handlers are wired in this form.
    /// </summary>
    internal DevComponents.DotNetBar.Controls.ListViewEx lvSubcontractingTooling;
    internal DevComponents.DotNetBar.Bar bar2;
    private DevComponents.DotNetBar.ControlContainerItem pi;
    internal DevComponents.DotNetBar.PanelEx pnlToolingList;
    internal DevComponents.DotNetBar.Controls.ListViewEx lvTooling;
    internal DevComponents.DotNetBar.Bar bar1;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.ControlContainerItem pk;
    internal DevComponents.DotNetBar.ButtonX btnToolingRemove;
    internal DevComponents.DotNetBar.ButtonX btnToolingInsert;
    internal DevComponents.DotNetBar.PanelEx pnlCompany;
    internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
    internal DevComponents.DotNetBar.PanelEx panelEx2;
    internal DevComponents.DotNetBar.Controls.ListViewEx lvSubcontractingCompany;
    internal DevComponents.DotNetBar.PanelEx panelEx3;
    internal DevComponents.DotNetBar.Controls.ListViewEx lvCompany;
    internal DevComponents.DotNetBar.ButtonX btnCompanyRemove;
    internal DevComponents.DotNetBar.ButtonX btnCompanyInsert;
    /// <summary>
    /// The tab it attaches mirrors the tooling layout: lvCompany on the left,
    /// lvSubcontractingCompany on the right, and buttons between them.
    /// </summary>
    internal DevComponents.DotNetBar.TabItem tiCompany;
    internal DevComponents.DotNetBar.LabelX lblDest;
    private DevComponents.DotNetBar.LabelX lblUnit;
    /// <summary>
    /// It shows UNC_NAM and stores UNC_COD, but its items are not filled here, so Value only
    /// resolves once a list is assigned.
    /// </summary>
    internal ElnoRa.SpComboBox cboUnit;
    private DevComponents.DotNetBar.LabelX labelX1;
    internal ElnoRa.SPTextBox tbSUP_COD;
  }
}
