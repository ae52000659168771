/*
 * Builds the designer layout of a material editing form on top of FormStandard, with General,
 * Equivalences and Nuances tabs, and the Nuances tab selected at start. The text boxes on the
 * General tab bind through bsMaterialRow, and the inherited key lookup ecCle0 reads the MAT table
 * keyed by MatId.
 */
#pragma warning disable 1591

namespace Jalvavel.Forms.Base
{
	[global::System.ComponentModel.DesignTimeVisible(false)]
	public sealed class FormMaterial : global::Jalvavel.Forms.Data.FormStandard
	{
		public FormMaterial()
		{
			// Every control field below stays null until this call returns.
			InitializeComponent();
		}

		//Form remplace Dispose pour nettoyer la liste des composants.
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base form always releases its own
			// resources.
			base.Dispose(disposing);
		}

		//REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
		//Elle peut être modifiée en utilisant le Concepteur Windows Form.  
		//Ne la modifiez pas en utilisant l'éditeur de code.
		private global::System.ComponentModel.IContainer components;
		/// <summary>
		/// Typed to Material_Row; the text boxes bind to its Nam, Des, Density, MatTypId and Cod
		/// members by name, so renaming one of those breaks its binding without a compile error.
		/// </summary>
		internal global::System.Windows.Forms.BindingSource bsMaterialRow;
		internal global::DevComponents.DotNetBar.LabelX lblMatDes;
		internal global::DevComponents.DotNetBar.LabelX lblDensity;
		internal global::DevComponents.DotNetBar.LabelX lblMatNam;
		/// <summary>
		/// Upper casing is forced here and on the short code, so those values are saved in
		/// capitals.
		/// </summary>
		internal global::ElnoRa.SPTextBox tbMatNam;
		internal global::ElnoRa.SPTextBox tbMatDes;
		internal global::DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
		/// <summary>
		/// Binds its Value, not its Text, to Density.
		/// </summary>
		internal global::ElnoRa.TexteBoxMesure tbmDensity;
		internal global::DevComponents.DotNetBar.PanelEx pnlUpgrade;
		internal global::DevComponents.DotNetBar.PanelEx pnlGeneral;
		internal global::DevComponents.DotNetBar.TabStrip tabStrip;
		internal global::DevComponents.DotNetBar.TabItem tiGeneral;
		internal global::DevComponents.DotNetBar.TabItem tiUpgrade;
		/// <summary>
		/// Starts in Element mode for Material equivalences, with every table null and ID 0.
		/// </summary>
		internal global::ElnoRa.Data.EquivalenceEditor NuanceequivalenceEditor;
		internal global::DevComponents.DotNetBar.LabelX lblMatTypId;
		/// <summary>
		/// Shows the Nam of an MTY row but stores its MatTypId; AllowDBNull lets a material have no
		/// type.
		/// </summary>
		internal global::ElnoRa.Data.DBSearchTextBox dbstbMatTypId;
		internal global::DevComponents.DotNetBar.PanelEx pnlMatCod;
		internal global::DevComponents.DotNetBar.TabItem tiMatCod;
		/// <summary>
		/// Fills the Nuances tab and keeps its selection.
		/// </summary>
		internal global::ElnoRa.Data.SourceDest sdMatCod;
		internal global::ElnoRa.SPTextBox tbShortCode;
		internal global::DevComponents.DotNetBar.LabelX lblShortCode;
		/// <summary>
		/// Shown as a sub-item of the inherited tsBtnTools menu.
		/// </summary>
		internal global::DevComponents.DotNetBar.ButtonItem btnReplace;
		/// <summary>
		/// SuspendLayout and BeginInit calls at the start are matched by ResumeLayout and EndInit
		/// at the end, so any new container must be bracketed the same way.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormMaterial));
			bsMaterialRow = new global::System.Windows.Forms.BindingSource(this.components);
			tbMatDes = new global::ElnoRa.SPTextBox();
			tbMatNam = new global::ElnoRa.SPTextBox();
			lblMatNam = new global::DevComponents.DotNetBar.LabelX();
			lblDensity = new global::DevComponents.DotNetBar.LabelX();
			lblMatDes = new global::DevComponents.DotNetBar.LabelX();
			gpGeneral = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			tbShortCode = new global::ElnoRa.SPTextBox();
			lblShortCode = new global::DevComponents.DotNetBar.LabelX();
			dbstbMatTypId = new global::ElnoRa.Data.DBSearchTextBox();
			lblMatTypId = new global::DevComponents.DotNetBar.LabelX();
			tbmDensity = new global::ElnoRa.TexteBoxMesure();
			tabStrip = new global::DevComponents.DotNetBar.TabStrip();
			tiMatCod = new global::DevComponents.DotNetBar.TabItem(this.components);
			pnlMatCod = new global::DevComponents.DotNetBar.PanelEx();
			sdMatCod = new global::ElnoRa.Data.SourceDest();
			tiGeneral = new global::DevComponents.DotNetBar.TabItem(this.components);
			pnlGeneral = new global::DevComponents.DotNetBar.PanelEx();
			tiUpgrade = new global::DevComponents.DotNetBar.TabItem(this.components);
			pnlUpgrade = new global::DevComponents.DotNetBar.PanelEx();
			NuanceequivalenceEditor = new global::ElnoRa.Data.EquivalenceEditor();
			this.btnReplace = new global::DevComponents.DotNetBar.ButtonItem();
			((global::System.ComponentModel.ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.errorProviderForm).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.bsMaterialRow).BeginInit();
			this.gpGeneral.SuspendLayout();
			this.pnlMatCod.SuspendLayout();
			this.pnlGeneral.SuspendLayout();
			this.pnlUpgrade.SuspendLayout();
			this.SuspendLayout();
			//
			//tsButtonBar
			//
			this.tsButtonBar.Size = new global::System.Drawing.Size(950, 43);
			//
			//pnlRecherche
			//
			this.pnlRecherche.Size = new global::System.Drawing.Size(950, 30);
			this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = (global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom);
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			//
			//pnlPrincipal
			//
			this.pnlPrincipal.Controls.Add(this.pnlMatCod);
			this.pnlPrincipal.Controls.Add(this.pnlUpgrade);
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			//
			//lblCle1
			//
			this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			//
			//toolBarDockSiteTop
			//
			this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(950, 0);
			//
			//ecCle1
			//
			this.ecCle1.Location = new global::System.Drawing.Point(457, 4);
			//
			//toolBarDockSiteRight
			//
			this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(950, 0);
			//
			//dockSiteRight
			//
			this.dockSiteRight.Location = new global::System.Drawing.Point(950, 0);
			//
			//toolBarDockSiteLeft
			//
			this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 475);
			//
			//dockSiteBottom
			//
			this.dockSiteBottom.Size = new global::System.Drawing.Size(950, 0);
			//
			//toolBarDockSiteRight
			//
			this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 475);
			//
			//dockSiteTop
			//
			this.dockSiteTop.Size = new global::System.Drawing.Size(950, 0);
			//
			//dockSiteLeft
			//
			this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 475);
			//
			//dockSiteBottom
			//
			this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 475);
			//
			//dockSiteRight
			//
			this.dockSiteRight.Size = new global::System.Drawing.Size(0, 475);
			//
			//toolBarDockSiteBottom
			//
			this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 475);
			//
			//toolBarDockSiteBottom
			//
			this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(950, 0);
			//
			//lblCle1
			//
			this.lblCle1.Location = new global::System.Drawing.Point(351, 3);
			//
			//sdMatCod
			//
			this.sdMatCod.Size = new global::System.Drawing.Size(685, 322);
			this.sdMatCod.TabIndex = 0;
			//
			//tiGeneral
			//
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "Gen";
			this.tiGeneral.Text = "General";
			//
			//pnlGeneral
			//
			this.pnlGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlGeneral.Controls.Add(this.gpGeneral);
			this.pnlGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.pnlGeneral.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pnlGeneral.Location = new global::System.Drawing.Point(20, 42);
			this.pnlGeneral.MinimumSize = new global::System.Drawing.Size(703, 167);
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new global::System.Drawing.Size(910, 340);
			this.pnlGeneral.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.BorderSide = (global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom);
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 1;
			//
			//tiUpgrade
			//
			this.tiUpgrade.AttachedControl = this.pnlUpgrade;
			this.tiUpgrade.Name = "tiUpgrade";
			this.tiUpgrade.Text = "Equivalences";
			//
			//bsMaterialRow
			//
			this.bsMaterialRow.DataSource = typeof(global::NormeLin.Base.Material.Material_Row);
			//
			//tbMatNam
			//
			this.tbMatNam.BackColor = global::System.Drawing.Color.White;
			this.tbMatNam.Border.Class = "TextBoxBorder";
			this.tbMatNam.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbMatNam.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.tbMatNam.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsMaterialRow, "Nam", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbMatNam.DisabledBackColor = global::System.Drawing.Color.White;
			this.tbMatNam.ForeColor = global::System.Drawing.Color.Black;
			this.tbMatNam.Location = new global::System.Drawing.Point(134, 19);
			this.tbMatNam.Name = "tbMatNam";
			this.tbMatNam.Size = new global::System.Drawing.Size(209, 20);
			this.tbMatNam.TabIndex = 4;
			//
			//lblMatNam
			//
			this.lblMatNam.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblMatNam.Location = new global::System.Drawing.Point(11, 16);
			this.lblMatNam.Name = "lblMatNam";
			this.lblMatNam.Size = new global::System.Drawing.Size(121, 23);
			this.lblMatNam.TabIndex = 0;
			this.lblMatNam.Text = "Code Matériau";
			//
			//lblDensity
			//
			this.lblDensity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblDensity.Location = new global::System.Drawing.Point(11, 74);
			this.lblDensity.Name = "lblDensity";
			this.lblDensity.Size = new global::System.Drawing.Size(121, 23);
			this.lblDensity.TabIndex = 2;
			this.lblDensity.Text = "Densité";
			//
			//lblMatDes
			//
			this.lblMatDes.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblMatDes.Location = new global::System.Drawing.Point(11, 45);
			this.lblMatDes.Name = "lblMatDes";
			this.lblMatDes.Size = new global::System.Drawing.Size(121, 23);
			this.lblMatDes.TabIndex = 1;
			this.lblMatDes.Text = "Description";
			//
			//tbMatDes
			//
			this.tbMatDes.BackColor = global::System.Drawing.Color.White;
			this.tbMatDes.Border.Class = "TextBoxBorder";
			this.tbMatDes.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbMatDes.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsMaterialRow, "Des", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbMatDes.DisabledBackColor = global::System.Drawing.Color.White;
			this.tbMatDes.ForeColor = global::System.Drawing.Color.Black;
			this.tbMatDes.Location = new global::System.Drawing.Point(134, 48);
			this.tbMatDes.Name = "tbMatDes";
			this.tbMatDes.Size = new global::System.Drawing.Size(209, 20);
			this.tbMatDes.TabIndex = 5;
			//
			//gpGeneral
			//
			this.gpGeneral.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
			this.gpGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.gpGeneral.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gpGeneral.Controls.Add(this.tbShortCode);
			this.gpGeneral.Controls.Add(this.lblShortCode);
			this.gpGeneral.Controls.Add(this.dbstbMatTypId);
			this.gpGeneral.Controls.Add(this.lblMatTypId);
			this.gpGeneral.Controls.Add(this.tbmDensity);
			this.gpGeneral.Controls.Add(this.tbMatNam);
			this.gpGeneral.Controls.Add(this.lblMatDes);
			this.gpGeneral.Controls.Add(this.lblDensity);
			this.gpGeneral.Controls.Add(this.tbMatDes);
			this.gpGeneral.Controls.Add(this.lblMatNam);
			this.gpGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.gpGeneral.Location = new global::System.Drawing.Point(20, 20);
			this.gpGeneral.Name = "gpGeneral";
			this.gpGeneral.Size = new global::System.Drawing.Size(367, 183);
			this.gpGeneral.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpGeneral.Style.BackColorGradientAngle = 90;
			this.gpGeneral.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpGeneral.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderBottomWidth = 1;
			this.gpGeneral.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpGeneral.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderLeftWidth = 1;
			this.gpGeneral.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderRightWidth = 1;
			this.gpGeneral.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderTopWidth = 1;
			this.gpGeneral.Style.CornerDiameter = 4;
			this.gpGeneral.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpGeneral.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpGeneral.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpGeneral.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpGeneral.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.gpGeneral.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.gpGeneral.TabIndex = 0;
			//
			//pnlUpgrade
			//
			this.pnlUpgrade.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.pnlUpgrade.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlUpgrade.Controls.Add(this.NuanceequivalenceEditor);
			this.pnlUpgrade.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.pnlUpgrade.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pnlUpgrade.Location = new global::System.Drawing.Point(20, 42);
			this.pnlUpgrade.Name = "pnlUpgrade";
			this.pnlUpgrade.Padding = new global::System.Windows.Forms.Padding(20);
			this.pnlUpgrade.Size = new global::System.Drawing.Size(910, 340);
			this.pnlUpgrade.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlUpgrade.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlUpgrade.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlUpgrade.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlUpgrade.Style.BorderSide = (global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom);
			this.pnlUpgrade.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlUpgrade.Style.GradientAngle = 90;
			this.pnlUpgrade.TabIndex = 2;
			//
			//NuanceequivalenceEditor
			//
			this.NuanceequivalenceEditor.CompanyTable = null;
			this.NuanceequivalenceEditor.Dock = global::System.Windows.Forms.DockStyle.Left;
			this.NuanceequivalenceEditor.EquivalenceTable = null;
			this.NuanceequivalenceEditor.ID = 0;
			this.NuanceequivalenceEditor.Location = new global::System.Drawing.Point(20, 20);
			this.NuanceequivalenceEditor.MaterialTable = null;
			this.NuanceequivalenceEditor.MaximumSize = new global::System.Drawing.Size(400, 10000);
			this.NuanceequivalenceEditor.MinimumSize = new global::System.Drawing.Size(400, 50);
			this.NuanceequivalenceEditor.Mode = global::NormeLin.Base.Equivalence.ExplorerModeEquivalence.Element;
			this.NuanceequivalenceEditor.Name = "Nuanceequivalence";
			this.NuanceequivalenceEditor.ProfileTable = null;
			this.NuanceequivalenceEditor.Size = new global::System.Drawing.Size(400, 300);
			this.NuanceequivalenceEditor.TabIndex = 0;
			this.NuanceequivalenceEditor.Type = global::NormeLin.Base.Equivalence.EquivalenceType.Material;
			//
			//tbmDensity
			//
			this.tbmDensity.BackColor = global::System.Drawing.Color.Transparent;
			this.tbmDensity.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsMaterialRow, "Density", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmDensity.Location = new global::System.Drawing.Point(134, 77);
			this.tbmDensity.Margin = new global::System.Windows.Forms.Padding(0);
			this.tbmDensity.MaximumSize = new global::System.Drawing.Size(1000, 20);
			this.tbmDensity.MinimumSize = new global::System.Drawing.Size(60, 20);
			this.tbmDensity.Name = "tbmDensity";
			this.tbmDensity.Size = new global::System.Drawing.Size(110, 20);
			this.tbmDensity.SP_Type = (global::ValvoNia.Base.Enums.MeasurementType)(-1);
			this.tbmDensity.SP_Type_Int = -1;
			this.tbmDensity.TabIndex = 6;
			this.tbmDensity.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
			this.tbmDensity.TextBoxForeColor = global::System.Drawing.Color.Black;
			//
			//tabStrip
			//
			this.tabStrip.AutoHideSystemBox = true;
			this.tabStrip.AutoSelectAttachedControl = true;
			this.tabStrip.CanReorderTabs = false;
			this.tabStrip.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tabStrip.CloseButtonVisible = false;
			this.tabStrip.ColorScheme.TabBackground = global::System.Drawing.Color.Transparent;
			this.tabStrip.ColorScheme.TabBackground2 = global::System.Drawing.Color.Transparent;
			this.tabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 229, 247), 1f)
			});
			this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 230, 141), 1f)
			});
			this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.White, 0f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 1f)
			});
			this.tabStrip.Cursor = global::System.Windows.Forms.Cursors.Default;
			this.tabStrip.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.tabStrip.ForeColor = global::System.Drawing.Color.Black;
			this.tabStrip.Location = new global::System.Drawing.Point(20, 20);
			this.tabStrip.Name = "tabStrip";
			this.tabStrip.SelectedTab = this.tiMatCod;
			this.tabStrip.SelectedTabFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Bold);
			this.tabStrip.Size = new global::System.Drawing.Size(910, 22);
			this.tabStrip.Style = global::DevComponents.DotNetBar.eTabStripStyle.Metro;
			this.tabStrip.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tabStrip.TabIndex = 0;
			this.tabStrip.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabStrip.Tabs.Add(this.tiGeneral);
			this.tabStrip.Tabs.Add(this.tiUpgrade);
			this.tabStrip.Tabs.Add(this.tiMatCod);
			//
			//tiMatCod
			//
			this.tiMatCod.AttachedControl = this.pnlMatCod;
			this.tiMatCod.Name = "TabMaterial_List";
			this.tiMatCod.Text = "Nuances";
			//
			//pnlMatCod
			//
			this.pnlMatCod.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.pnlMatCod.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlMatCod.Controls.Add(this.sdMatCod);
			this.pnlMatCod.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.pnlMatCod.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pnlMatCod.Location = new global::System.Drawing.Point(20, 42);
			this.pnlMatCod.Name = "pnlMatCod";
			this.pnlMatCod.Padding = new global::System.Windows.Forms.Padding(10);
			this.pnlMatCod.Size = new global::System.Drawing.Size(910, 340);
			this.pnlMatCod.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlMatCod.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlMatCod.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlMatCod.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlMatCod.Style.BorderSide = (global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom);
			this.pnlMatCod.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlMatCod.Style.GradientAngle = 90;
			this.pnlMatCod.TabIndex = 3;
			//
			//sdMatCod
			//
			this.sdMatCod.BackColor = global::System.Drawing.Color.Transparent;
			this.sdMatCod.KeepSelection = true;
			this.sdMatCod.Location = new global::System.Drawing.Point(10, 10);
			this.sdMatCod.Margin = new global::System.Windows.Forms.Padding(0);
			this.sdMatCod.MinimumSize = new global::System.Drawing.Size(150, 300);
			this.sdMatCod.Name = "sdMatCod";
			//
			//dbstbMatTypId
			//
			this.dbstbMatTypId.SelectProfileAuto = false;
			this.dbstbMatTypId.Size = new global::System.Drawing.Size(209, 20);
			this.dbstbMatTypId.TabIndex = 7;
			this.dbstbMatTypId.Table = "MTY";
			this.dbstbMatTypId.Titre = "MatTyp";
			//
			//lblMatTypId
			//
			this.lblMatTypId.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblMatTypId.Location = new global::System.Drawing.Point(11, 103);
			this.lblMatTypId.Name = "lblMatTypId";
			this.lblMatTypId.Size = new global::System.Drawing.Size(121, 23);
			this.lblMatTypId.TabIndex = 3;
			this.lblMatTypId.Text = "MatTyp";
			//
			//dbstbMatTypId
			//
			this.dbstbMatTypId.AffichageIcone = true;
			this.dbstbMatTypId.AllowDBNull = true;
			this.dbstbMatTypId.AllowManualBackColor = false;
			this.dbstbMatTypId.AutoCreation = false;
			this.dbstbMatTypId.bConfirmeCreation = true;
			this.dbstbMatTypId.Champ = "Nam";
			this.dbstbMatTypId.ChampCle = "MatTypId";
			this.dbstbMatTypId.ChampDefaultSort = null;
			this.dbstbMatTypId.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsMaterialRow, "MatTypId", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbMatTypId.ForbiddenChar = null;
			this.dbstbMatTypId.HasEmptyRow = false;
			this.dbstbMatTypId.Location = new global::System.Drawing.Point(134, 106);
			this.dbstbMatTypId.MandatoryField = false;
			this.dbstbMatTypId.Margin = new global::System.Windows.Forms.Padding(0);
			this.dbstbMatTypId.MaxLength = 32767;
			this.dbstbMatTypId.ModeRequete = false;
			this.dbstbMatTypId.Name = "dbstbMatTypId";
			this.dbstbMatTypId.ReadOnly = false;
			this.dbstbMatTypId.Requete = null;
			this.dbstbMatTypId.SelectionLength = 0;
			this.dbstbMatTypId.SelectionStart = 0;
			//
			//lblShortCode
			//
			this.lblShortCode.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblShortCode.Location = new global::System.Drawing.Point(11, 135);
			this.lblShortCode.Name = "lblShortCode";
			this.lblShortCode.Size = new global::System.Drawing.Size(121, 23);
			this.lblShortCode.TabIndex = 8;
			this.lblShortCode.Text = "Code Court";
			//
			//tbShortCode
			//
			this.tbShortCode.BackColor = global::System.Drawing.Color.White;
			this.tbShortCode.Border.Class = "TextBoxBorder";
			this.tbShortCode.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbShortCode.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.tbShortCode.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsMaterialRow, "Cod", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbShortCode.DisabledBackColor = global::System.Drawing.Color.White;
			this.tbShortCode.ForeColor = global::System.Drawing.Color.Black;
			this.tbShortCode.Location = new global::System.Drawing.Point(134, 138);
			this.tbShortCode.Name = "tbShortCode";
			this.tbShortCode.Size = new global::System.Drawing.Size(209, 20);
			this.tbShortCode.TabIndex = 9;
			//
			//FormMaterial
			//
			HelpId = 42;
			Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			LabelKey1 = "Code Matériau";
			this.MinimumSize = new global::System.Drawing.Size(950, 475);
			this.Name = "FormMaterial";
			this.Size = new global::System.Drawing.Size(950, 475);
			Titre = "Code Matériau";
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
			//
			//pnlPrincipal
			//
			this.pnlPrincipal.Controls.Add(this.tabStrip);
			this.pnlPrincipal.Margin = new global::System.Windows.Forms.Padding(0);
			this.pnlPrincipal.Padding = new global::System.Windows.Forms.Padding(20);
			this.pnlPrincipal.Size = new global::System.Drawing.Size(950, 402);
			this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			//
			//lblCle0
			//
			this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Location = new global::System.Drawing.Point(4, 3);
			this.lblCle0.Text = "Code Matériau";
			//
			//tsBtnTools
			//
			this.tsBtnTools.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] { this.btnReplace });
			//
			//btnReplace
			//
			this.btnReplace.Icon = (global::System.Drawing.Icon)resources.GetObject("btnReplace.Icon");
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.Text = "Remplacer la matière des pièces";
			//
			//ecCle0
			//
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = "Nam";
			this.ecCle0.ChampCle = "MatId";
			this.ecCle0.Table = "MAT";
			this.ecCle0.Titre = "Code Matériau";
			//
			//FormMaterial
			//
			this.ActiveKey2 = false;
			((global::System.ComponentModel.ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.errorProviderForm).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.bsMaterialRow).EndInit();
			this.gpGeneral.ResumeLayout(false);
			this.pnlMatCod.ResumeLayout(false);
			this.pnlGeneral.ResumeLayout(false);
			this.pnlUpgrade.ResumeLayout(false);
			this.ResumeLayout(false);
			
		}
	}
	
}
