/*
 * Builds a two-tab import options dialog: a connection tab holding FsApiBaseOptionsView and a
 * geometry tab whose controls bind two-way to an ImportOptions object through bsOptions.
 * Geometry-dependent controls are enabled only while GetGeometriesFromFS is true, and the lower
 * radio panel only while SearchProjectsAndParts is true.
 */
using ElnoRa.Data.Cad;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Windows.Forms;



namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
	public class FormImportOptions : FormBaseImportOptions
	{
		public FormImportOptions()
		{
			this.InitializeComponent();
			// InitializeComponent leaves SelectedTabIndex at 1, which is the geometry tab, so this
			// line makes the dialog open on the connection tab instead.
			this.superTabControl.SelectedTab = this.stiCnx;
		}



		protected override void Dispose(bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}



		/// <summary>
		/// Both radio panels bind Value to DrawingMappingForBindingInt, so they show and set one
		/// shared mapping. The BeginInit and SuspendLayout calls hold back layout until every
		/// control is placed.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.toolTipMgr = new ToolTip(this.components);
			this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
			this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.rbPanelGeomInPlm = new ElnoRa.RadioButtonPanel();
			this.rbButt1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rbButt2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.rbButtImported = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.bsOptions = new BindingSource(this.components);
			this.rbButtSeqDescNinSeq = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxX10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rbPanelGeomFromPF = new ElnoRa.RadioButtonPanel();
			this.useSeqForPhase = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.useDrwForPhase = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxX5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbKeepStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbFilterShared = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkFindParts = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.dstvOptionsControl1 = new DstvOptionsControl();
			this.cbFilterValid = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkImportGeom = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkCheckTubes = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkPartWoDSTV = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.stiDSTVimp = new DevComponents.DotNetBar.SuperTabItem();
			this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.fsApiBaseOptionsView = new FsApiBaseOptionsView();
			this.stiCnx = new DevComponents.DotNetBar.SuperTabItem();
			this.bsGen = new BindingSource(this.components);
			((ISupportInitialize)this.stateBar).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.superTabControl).BeginInit();
			this.superTabControl.SuspendLayout();
			this.superTabControlPanel2.SuspendLayout();
			this.rbPanelGeomInPlm.SuspendLayout();
			this.panelEx1.SuspendLayout();
			((ISupportInitialize)this.bsOptions).BeginInit();
			this.rbPanelGeomFromPF.SuspendLayout();
			this.superTabControlPanel1.SuspendLayout();
			((ISupportInitialize)this.bsGen).BeginInit();
			base.SuspendLayout();
			this.stateBar.Location = new System.Drawing.Point(0, 496);
			this.stateBar.Size = new System.Drawing.Size(736, 42);
			this.pnlPrincipal.AutoSize = true;
			this.pnlPrincipal.Controls.Add(this.superTabControl);
			this.pnlPrincipal.Size = new System.Drawing.Size(736, 496);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.superTabControl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.superTabControl.ControlBox.CloseBox.Name = "";
			this.superTabControl.ControlBox.MenuBox.Name = "";
			this.superTabControl.ControlBox.MenuBox.Visible = false;
			this.superTabControl.ControlBox.Name = "";
			this.superTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.superTabControl.ControlBox.MenuBox,
				this.superTabControl.ControlBox.CloseBox
			});
			this.superTabControl.Controls.Add(this.superTabControlPanel2);
			this.superTabControl.Controls.Add(this.superTabControlPanel1);
			this.superTabControl.Dock = DockStyle.Fill;
			this.superTabControl.ForeColor = System.Drawing.Color.Black;
			this.superTabControl.Location = new System.Drawing.Point(0, 0);
			this.superTabControl.Name = "superTabControl";
			this.superTabControl.ReorderTabsEnabled = false;
			this.superTabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
			this.superTabControl.SelectedTabIndex = 1;
			this.superTabControl.Size = new System.Drawing.Size(736, 496);
			this.superTabControl.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.superTabControl.TabIndex = 37;
			this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.stiCnx,
				this.stiDSTVimp
			});
			this.superTabControl.Text = "superTabControl1";
			this.superTabControlPanel2.Controls.Add(this.rbPanelGeomInPlm);
			this.superTabControlPanel2.Controls.Add(this.rbPanelGeomFromPF);
			this.superTabControlPanel2.Controls.Add(this.cbKeepStock);
			this.superTabControlPanel2.Controls.Add(this.cbFilterShared);
			this.superTabControlPanel2.Controls.Add(this.chkFindParts);
			this.superTabControlPanel2.Controls.Add(this.dstvOptionsControl1);
			this.superTabControlPanel2.Controls.Add(this.cbFilterValid);
			this.superTabControlPanel2.Controls.Add(this.chkImportGeom);
			this.superTabControlPanel2.Controls.Add(this.chkCheckTubes);
			this.superTabControlPanel2.Controls.Add(this.chkPartWoDSTV);
			this.superTabControlPanel2.Dock = DockStyle.Fill;
			this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
			this.superTabControlPanel2.Name = "superTabControlPanel2";
			this.superTabControlPanel2.Size = new System.Drawing.Size(736, 471);
			this.superTabControlPanel2.TabIndex = 0;
			this.superTabControlPanel2.TabItem = this.stiDSTVimp;
			this.rbPanelGeomInPlm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.rbPanelGeomInPlm.CanvasColor = System.Drawing.SystemColors.Control;
			this.rbPanelGeomInPlm.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.rbPanelGeomInPlm.Controls.Add(this.rbButt1);
			this.rbPanelGeomInPlm.Controls.Add(this.rbButt2);
			this.rbPanelGeomInPlm.Controls.Add(this.panelEx1);
			this.rbPanelGeomInPlm.Controls.Add(this.checkBoxX10);
			this.rbPanelGeomInPlm.DataBindings.Add(new Binding("Value", this.bsOptions, "DrawingMappingForBindingInt", true, DataSourceUpdateMode.OnPropertyChanged));
			this.rbPanelGeomInPlm.DataBindings.Add(new Binding("Enabled", this.bsOptions, "SearchProjectsAndParts", true, DataSourceUpdateMode.OnPropertyChanged));
			this.rbPanelGeomInPlm.DisabledBackColor = System.Drawing.Color.Empty;
			this.rbPanelGeomInPlm.Location = new System.Drawing.Point(14, 301);
			this.rbPanelGeomInPlm.Name = "rbPanelGeomInPlm";
			this.rbPanelGeomInPlm.Size = new System.Drawing.Size(270, 156);
			this.rbPanelGeomInPlm.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.rbPanelGeomInPlm.Style.BackColorGradientAngle = 90;
			this.rbPanelGeomInPlm.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.rbPanelGeomInPlm.Style.BorderBottomWidth = 1;
			this.rbPanelGeomInPlm.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.rbPanelGeomInPlm.Style.BorderLeftWidth = 1;
			this.rbPanelGeomInPlm.Style.BorderRightWidth = 1;
			this.rbPanelGeomInPlm.Style.BorderTopWidth = 1;
			this.rbPanelGeomInPlm.Style.CornerDiameter = 4;
			this.rbPanelGeomInPlm.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.rbPanelGeomInPlm.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.rbPanelGeomInPlm.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.rbPanelGeomInPlm.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbPanelGeomInPlm.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbPanelGeomInPlm.TabIndex = 44;
			this.rbPanelGeomInPlm.Value = 0;
			this.rbPanelGeomInPlm.ValueObject = 0;
			this.rbButt1.BackColor = System.Drawing.Color.Transparent;
			this.rbButt1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbButt1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbButt1.Checked = true;
			this.rbButt1.CheckState = CheckState.Checked;
			this.rbButt1.CheckValue = "Y";
			this.rbButt1.Location = new System.Drawing.Point(11, 124);
			this.rbButt1.Name = "checkBoxX8";
			this.rbButt1.Size = new System.Drawing.Size(253, 23);
			this.rbButt1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbButt1.TabIndex = 3;
			this.rbButt1.Text = "Use SollaVio lot number as drawing/phase";
			this.rbButt2.BackColor = System.Drawing.Color.Transparent;
			this.rbButt2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbButt2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbButt2.Location = new System.Drawing.Point(11, 95);
			this.rbButt2.Name = "checkBoxX9";
			this.rbButt2.Size = new System.Drawing.Size(253, 23);
			this.rbButt2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbButt2.TabIndex = 2;
			this.rbButt2.TabStop = false;
			this.rbButt2.Text = "Use SollaVio drawing as drawing/phase";
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.rbButtImported);
			this.panelEx1.Controls.Add(this.rbButtSeqDescNinSeq);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Location = new System.Drawing.Point(27, 30);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(239, 62);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Alpha = 0;
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.panelEx1.Style.BackColor2.Alpha = 0;
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 8;
			this.rbButtImported.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbButtImported.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbButtImported.Checked = true;
			this.rbButtImported.CheckState = CheckState.Checked;
			this.rbButtImported.CheckValue = "false";
			this.rbButtImported.CheckValueChecked = "false";
			this.rbButtImported.CheckValueUnchecked = "true";
			this.rbButtImported.DataBindings.Add(new Binding("Checked", this.bsOptions, "SeqInSeq", true, DataSourceUpdateMode.OnPropertyChanged));
			this.rbButtImported.Location = new System.Drawing.Point(3, 3);
			this.rbButtImported.Name = "chkNotSwapSeqNumDesc";
			this.rbButtImported.Size = new System.Drawing.Size(233, 23);
			this.rbButtImported.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbButtImported.TabIndex = 6;
			this.rbButtImported.Text = "Recherche par nom";
			this.bsOptions.DataSource = typeof(ImportOptions);
			this.rbButtSeqDescNinSeq.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbButtSeqDescNinSeq.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbButtSeqDescNinSeq.CheckValue = "false";
			this.rbButtSeqDescNinSeq.CheckValueChecked = "true";
			this.rbButtSeqDescNinSeq.CheckValueUnchecked = "false";
			this.rbButtSeqDescNinSeq.DataBindings.Add(new Binding("Checked", this.bsOptions, "SeqDescInSeq", true, DataSourceUpdateMode.OnPropertyChanged));
			this.rbButtSeqDescNinSeq.Location = new System.Drawing.Point(3, 32);
			this.rbButtSeqDescNinSeq.Name = "chkSwapSeqNumDesc";
			this.rbButtSeqDescNinSeq.Size = new System.Drawing.Size(233, 23);
			this.rbButtSeqDescNinSeq.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbButtSeqDescNinSeq.TabIndex = 6;
			this.rbButtSeqDescNinSeq.Text = "Recherche par description";
			this.checkBoxX10.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkBoxX10.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.checkBoxX10.Location = new System.Drawing.Point(11, 4);
			this.checkBoxX10.Name = "checkBoxX10";
			this.checkBoxX10.Size = new System.Drawing.Size(253, 23);
			this.checkBoxX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.checkBoxX10.TabIndex = 1;
			this.checkBoxX10.TabStop = false;
			this.checkBoxX10.Text = "Use SollaVio sequence as drawing/phase";
			this.rbPanelGeomFromPF.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.rbPanelGeomFromPF.CanvasColor = System.Drawing.SystemColors.Control;
			this.rbPanelGeomFromPF.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.rbPanelGeomFromPF.Controls.Add(this.useSeqForPhase);
			this.rbPanelGeomFromPF.Controls.Add(this.useDrwForPhase);
			this.rbPanelGeomFromPF.Controls.Add(this.checkBoxX5);
			this.rbPanelGeomFromPF.DataBindings.Add(new Binding("Value", this.bsOptions, "DrawingMappingForBindingInt", true, DataSourceUpdateMode.OnPropertyChanged));
			this.rbPanelGeomFromPF.DataBindings.Add(new Binding("Enabled", this.bsOptions, "GetGeometriesFromFS", true, DataSourceUpdateMode.OnPropertyChanged));
			this.rbPanelGeomFromPF.DisabledBackColor = System.Drawing.Color.Empty;
			this.rbPanelGeomFromPF.Location = new System.Drawing.Point(13, 124);
			this.rbPanelGeomFromPF.Name = "rbPanelGeomFromPF";
			this.rbPanelGeomFromPF.Size = new System.Drawing.Size(270, 94);
			this.rbPanelGeomFromPF.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.rbPanelGeomFromPF.Style.BackColorGradientAngle = 90;
			this.rbPanelGeomFromPF.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.rbPanelGeomFromPF.Style.BorderBottomWidth = 1;
			this.rbPanelGeomFromPF.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.rbPanelGeomFromPF.Style.BorderLeftWidth = 1;
			this.rbPanelGeomFromPF.Style.BorderRightWidth = 1;
			this.rbPanelGeomFromPF.Style.BorderTopWidth = 1;
			this.rbPanelGeomFromPF.Style.CornerDiameter = 4;
			this.rbPanelGeomFromPF.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.rbPanelGeomFromPF.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.rbPanelGeomFromPF.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.rbPanelGeomFromPF.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbPanelGeomFromPF.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbPanelGeomFromPF.TabIndex = 37;
			this.rbPanelGeomFromPF.Value = 0;
			this.rbPanelGeomFromPF.ValueObject = 0;
			this.useSeqForPhase.BackColor = System.Drawing.Color.Transparent;
			this.useSeqForPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.useSeqForPhase.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.useSeqForPhase.Checked = true;
			this.useSeqForPhase.CheckState = CheckState.Checked;
			this.useSeqForPhase.CheckValue = "Y";
			this.useSeqForPhase.Location = new System.Drawing.Point(11, 63);
			this.useSeqForPhase.Name = "checkBoxX7";
			this.useSeqForPhase.Size = new System.Drawing.Size(253, 23);
			this.useSeqForPhase.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.useSeqForPhase.TabIndex = 3;
			this.useSeqForPhase.Text = "Use SollaVio lot number as drawing/phase";
			this.useDrwForPhase.BackColor = System.Drawing.Color.Transparent;
			this.useDrwForPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.useDrwForPhase.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.useDrwForPhase.Location = new System.Drawing.Point(11, 34);
			this.useDrwForPhase.Name = "checkBoxX6";
			this.useDrwForPhase.Size = new System.Drawing.Size(253, 23);
			this.useDrwForPhase.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.useDrwForPhase.TabIndex = 2;
			this.useDrwForPhase.TabStop = false;
			this.useDrwForPhase.Text = "Use SollaVio drawing as drawing/phase";
			this.checkBoxX5.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkBoxX5.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.checkBoxX5.Location = new System.Drawing.Point(11, 4);
			this.checkBoxX5.Name = "checkBoxX5";
			this.checkBoxX5.Size = new System.Drawing.Size(253, 23);
			this.checkBoxX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.checkBoxX5.TabIndex = 1;
			this.checkBoxX5.TabStop = false;
			this.checkBoxX5.Text = "Use SollaVio sequence as drawing/phase";
			this.cbKeepStock.BackColor = System.Drawing.Color.White;
			this.cbKeepStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbKeepStock.DataBindings.Add(new Binding("Checked", this.bsOptions, "KeepImportedStock", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbKeepStock.Location = new System.Drawing.Point(12, 68);
			this.cbKeepStock.Name = "cbKeepStock";
			this.cbKeepStock.Size = new System.Drawing.Size(272, 22);
			this.cbKeepStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbKeepStock.TabIndex = 30;
			this.cbKeepStock.Text = "Ne pas rafraichir le stock importé";
			this.cbFilterShared.BackColor = System.Drawing.Color.White;
			this.cbFilterShared.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbFilterShared.DataBindings.Add(new Binding("Checked", this.bsOptions, "FilterSharedOnly", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbFilterShared.Location = new System.Drawing.Point(12, 40);
			this.cbFilterShared.Name = "cbFilterShared";
			this.cbFilterShared.Size = new System.Drawing.Size(272, 22);
			this.cbFilterShared.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbFilterShared.TabIndex = 16;
			this.cbFilterShared.Text = "Afficher cut lists partagées seulement ";
			this.chkFindParts.BackColor = System.Drawing.Color.White;
			this.chkFindParts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkFindParts.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.chkFindParts.CheckValue = "true";
			this.chkFindParts.CheckValueChecked = "false";
			this.chkFindParts.CheckValueUnchecked = "true";
			this.chkFindParts.DataBindings.Add(new Binding("Checked", this.bsOptions, "SearchProjectsAndParts", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chkFindParts.Location = new System.Drawing.Point(12, 275);
			this.chkFindParts.Name = "chkFindParts";
			this.chkFindParts.Size = new System.Drawing.Size(272, 22);
			this.chkFindParts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkFindParts.TabIndex = 2;
			this.chkFindParts.Text = "Rechercher parmi affaires/pces. existantes";
			this.dstvOptionsControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dstvOptionsControl1.BackColor = System.Drawing.Color.White;
			this.dstvOptionsControl1.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
			this.dstvOptionsControl1.DataBindings.Add(new Binding("Enabled", this.bsOptions, "GetGeometriesFromFS", true, DataSourceUpdateMode.OnPropertyChanged));
			this.dstvOptionsControl1.IsTransparent = true;
			this.dstvOptionsControl1.Location = new System.Drawing.Point(290, 3);
			this.dstvOptionsControl1.MinimumSize = new System.Drawing.Size(270, 70);
			this.dstvOptionsControl1.Name = "dstvOptionsControl1";
			this.dstvOptionsControl1.Size = new System.Drawing.Size(446, 468);
			this.dstvOptionsControl1.TabIndex = 7;
			this.cbFilterValid.BackColor = System.Drawing.Color.White;
			this.cbFilterValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbFilterValid.DataBindings.Add(new Binding("Checked", this.bsOptions, "FilterValidOnly", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbFilterValid.Location = new System.Drawing.Point(12, 12);
			this.cbFilterValid.Name = "cbFilterValid";
			this.cbFilterValid.Size = new System.Drawing.Size(272, 22);
			this.cbFilterValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbFilterValid.TabIndex = 1;
			this.cbFilterValid.Text = "Afficher cut lists valides seulement ";
			this.chkImportGeom.BackColor = System.Drawing.Color.White;
			this.chkImportGeom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkImportGeom.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.chkImportGeom.Checked = true;
			this.chkImportGeom.CheckState = CheckState.Checked;
			this.chkImportGeom.CheckValue = "true";
			this.chkImportGeom.CheckValueChecked = "true";
			this.chkImportGeom.CheckValueUnchecked = "false";
			this.chkImportGeom.DataBindings.Add(new Binding("Checked", this.bsOptions, "GetGeometriesFromFS", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chkImportGeom.Location = new System.Drawing.Point(12, 96);
			this.chkImportGeom.Name = "chkImportGeom";
			this.chkImportGeom.Size = new System.Drawing.Size(272, 22);
			this.chkImportGeom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkImportGeom.TabIndex = 2;
			this.chkImportGeom.Text = "Import geom. pces. depuis FS";
			this.chkCheckTubes.BackColor = System.Drawing.Color.White;
			this.chkCheckTubes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkCheckTubes.DataBindings.Add(new Binding("Checked", this.bsOptions, "CheckTubes", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chkCheckTubes.DataBindings.Add(new Binding("Enabled", this.bsOptions, "GetGeometriesFromFS", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chkCheckTubes.Location = new System.Drawing.Point(25, 247);
			this.chkCheckTubes.Name = "chkCheckTubes";
			this.chkCheckTubes.Size = new System.Drawing.Size(259, 22);
			this.chkCheckTubes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkCheckTubes.TabIndex = 4;
			this.chkCheckTubes.Text = "Verification des tubes";
			this.chkPartWoDSTV.BackColor = System.Drawing.Color.White;
			this.chkPartWoDSTV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkPartWoDSTV.DataBindings.Add(new Binding("Checked", this.bsOptions, "GeneratePartsWithoutDSTV", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chkPartWoDSTV.DataBindings.Add(new Binding("Enabled", this.bsOptions, "GetGeometriesFromFS", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chkPartWoDSTV.Location = new System.Drawing.Point(25, 219);
			this.chkPartWoDSTV.Name = "chkPartWoDSTV";
			this.chkPartWoDSTV.Size = new System.Drawing.Size(259, 22);
			this.chkPartWoDSTV.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkPartWoDSTV.TabIndex = 3;
			this.chkPartWoDSTV.Text = "Si geom. pas dispo creer  souche pce.";
			this.stiDSTVimp.AttachedControl = this.superTabControlPanel2;
			this.stiDSTVimp.GlobalItem = false;
			this.stiDSTVimp.Name = "stiDSTVimp";
			this.stiDSTVimp.Text = "MEF et geometries";
			this.superTabControlPanel1.AutoScroll = true;
			this.superTabControlPanel1.AutoSize = true;
			this.superTabControlPanel1.Controls.Add(this.fsApiBaseOptionsView);
			this.superTabControlPanel1.Dock = DockStyle.Fill;
			this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
			this.superTabControlPanel1.Name = "superTabControlPanel1";
			this.superTabControlPanel1.Size = new System.Drawing.Size(736, 471);
			this.superTabControlPanel1.TabIndex = 1;
			this.superTabControlPanel1.TabItem = this.stiCnx;
			this.fsApiBaseOptionsView.BackColor = System.Drawing.Color.Transparent;
			this.fsApiBaseOptionsView.Location = new System.Drawing.Point(3, 3);
			this.fsApiBaseOptionsView.Name = "fsApiBaseOptionsView";
			this.fsApiBaseOptionsView.Size = new System.Drawing.Size(540, 218);
			this.fsApiBaseOptionsView.TabIndex = 36;
			this.stiCnx.AttachedControl = this.superTabControlPanel1;
			this.stiCnx.GlobalItem = false;
			this.stiCnx.Name = "stiCnx";
			this.stiCnx.Text = "Connexion";
			this.bsGen.DataSource = typeof(ImportOptions);
			this.AutoSize = true;
			base.ClientSize = new System.Drawing.Size(736, 538);
			base.HelpId = 165;
			base.Name = "FormImportOptions";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((ISupportInitialize)this.stateBar).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.superTabControl).EndInit();
			this.superTabControl.ResumeLayout(false);
			this.superTabControl.PerformLayout();
			this.superTabControlPanel2.ResumeLayout(false);
			this.rbPanelGeomInPlm.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			((ISupportInitialize)this.bsOptions).EndInit();
			this.rbPanelGeomFromPF.ResumeLayout(false);
			this.superTabControlPanel1.ResumeLayout(false);
			((ISupportInitialize)this.bsGen).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		internal ToolTip toolTipMgr;

		internal FsApiBaseOptionsView fsApiBaseOptionsView;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;

		/// <summary>
		/// DataSource is only the ImportOptions type here, so callers must assign an actual
		/// instance before the bindings show or store values.
		/// </summary>
		public BindingSource bsOptions;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkPartWoDSTV;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkImportGeom;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbFilterValid;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkCheckTubes;

		internal DstvOptionsControl dstvOptionsControl1;

		private DevComponents.DotNetBar.Controls.CheckBoxX rbButtSeqDescNinSeq;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX10;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkFindParts;

		private BindingSource bsGen;

		internal DevComponents.DotNetBar.PanelEx panelEx1;

		internal DevComponents.DotNetBar.SuperTabControl superTabControl;

		internal DevComponents.DotNetBar.SuperTabItem stiCnx;

		internal DevComponents.DotNetBar.SuperTabItem stiDSTVimp;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbFilterShared;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbKeepStock;

		private ElnoRa.RadioButtonPanel rbPanelGeomFromPF;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX5;

		private DevComponents.DotNetBar.Controls.CheckBoxX useSeqForPhase;

		private DevComponents.DotNetBar.Controls.CheckBoxX useDrwForPhase;

		private ElnoRa.RadioButtonPanel rbPanelGeomInPlm;

		private DevComponents.DotNetBar.Controls.CheckBoxX rbButt1;

		private DevComponents.DotNetBar.Controls.CheckBoxX rbButt2;

		private DevComponents.DotNetBar.Controls.CheckBoxX rbButtImported;
	}
}
