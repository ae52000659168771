using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.MefBuilder
{
	[System.ComponentModel.DesignTimeVisible(false)]
	public sealed class FormMefBuilder : FormStandard
	{
		#region constructeur dispose

		public FormMefBuilder()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Code généré par le Concepteur Composants

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMefBuilder));
			this.bar1 = new Bar();
			this.controlContainerItem1 = new ControlContainerItem();
			this.CheckBoxContainer1 = new ItemContainer();
			this.cbProject = new CheckBoxItem();
			this.cbDrawing = new CheckBoxItem();
			this.CheckBoxContainer2 = new ItemContainer();
			this.cbAssembly = new CheckBoxItem();
			this.cbPart = new CheckBoxItem();
			this.dgvMefBuilder = new SP_DataGridView();
			this.bsMefBuilderView = new BindingSource(this.components);
			this.btnRefresh = new ButtonItem();
			this.tbmPoidsAuto = new TexteBoxMesure();
			this.btnCreateMEF = new ButtonItem();
			this.btnWeightMefAuto = new ButtonItem();
			this.grpFilters = new ItemContainer();
			this.grpFilterProject = new ItemContainer();
			this.lblProject = new LabelItem();
			this.grpListProject = new ControlContainerItem();
			this.dbstbProject = new DBSearchTextBox();
			this.grpFilterDrawing = new ItemContainer();
			this.lblPhase = new LabelItem();
			this.cciDrawing = new ControlContainerItem();
			this.dbstbDrawing = new DBSearchTextBox();
			this.grpFilterJob = new ItemContainer();
			this.lblJob = new LabelItem();
			this.cciJob = new ControlContainerItem();
			this.dbstbJob = new DBSearchTextBox();
			this.grpFilters2 = new ItemContainer();
			this.grpFilterProfile = new ItemContainer();
			this.lblProfile = new LabelItem();
			this.grpListProfile = new ControlContainerItem();
			this.dbstbProfile = new DBSearchTextBox();
			this.grpFilterMultiProfile = new ItemContainer();
			this.lblGroupProfile = new LabelItem();
			this.cciGroupProfile = new ControlContainerItem();
			this.dbstbGroupProfile = new DBSearchTextBox();
			this.grpFilterMaterial = new ItemContainer();
			this.lblMaterial = new LabelItem();
			this.grpListMaterial = new ControlContainerItem();
			this.dbstbMaterial = new DBSearchTextBox();
			this.bsProject = new BindingSource(this.components);
			this.lblSeparator = new LabelItem();
			this.lblFilters = new LabelItem();
			this.lblMefStatus = new LabelItem();
			this.cbiStatusFilter = new ComboBoxItem();
			this.icMef = new ItemContainer();
			this.icMefNumber = new ItemContainer();
			this.lblMef = new LabelItem();
			this.cciDbstbMef = new ControlContainerItem();
			this.btnAuto = new ButtonItem();
			this.icStatus = new ItemContainer();
			this.itemContainer1 = new ItemContainer();
			this.cbFase = new CheckBoxItem();
			this.cbFaseEx = new CheckBoxItem();
			this.btnScheduling = new ButtonItem();

			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvMefBuilder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsMefBuilderView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsProject)).BeginInit();
			this.SuspendLayout();
			// 
			// tsButtonBar
			// 
			this.tsButtonBar.Size = new System.Drawing.Size(866, 43);
			// 
			// tsBtnNew
			// 
			this.tsBtnNew.Enabled = false;
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Size = new System.Drawing.Size(866, 30);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.pnlRecherche.Style.BorderSide = (eBorderSide.Bottom | eBorderSide.Left | eBorderSide.Right);
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.dgvMefBuilder);
			this.pnlPrincipal.Size = new System.Drawing.Size(866, 477);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.pnlPrincipal.Style.BorderSide = (eBorderSide.Bottom | eBorderSide.Left | eBorderSide.Right);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle0.Text = "Index n°";
			// 
			// tsBtnTools
			// 
			this.tsBtnTools.SubItems.AddRange(new BaseItem[] {
            this.grpFilters,
            this.grpFilters2,
            this.CheckBoxContainer1,
            this.CheckBoxContainer2,
            this.itemContainer1,
            this.icMef,
            this.btnRefresh,
            this.btnCreateMEF,
            this.btnWeightMefAuto,
            this.btnScheduling});
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			// 
			// dock sites
			// 
			this.dockSiteTop.Size = new System.Drawing.Size(866, 0);
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 550);
			this.dockSiteBottom.Size = new System.Drawing.Size(866, 0);
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 550);
			this.dockSiteRight.Location = new System.Drawing.Point(866, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 550);
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 550);
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(866, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 550);
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(866, 0);
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 550);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(866, 0);
			// 
			// ecCle0
			// 
			this.ecCle0.Champ = "Project_Designation";
			this.ecCle0.ChampCle = "Project_Id";
			this.ecCle0.ModeRequete = true;
			this.ecCle0.Requete = "";
			this.ecCle0.Table = "Project";
			this.ecCle0.Titre = "Ensemble";
			// 
			// bar1
			// 
			this.bar1.DockSide = eDockSide.Top;
			this.bar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.bar1.IsMaximized = false;
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(0, 24);
			this.bar1.Stretch = true;
			this.bar1.TabIndex = 3;
			this.bar1.TabStop = false;
			// 
			// controlContainerItem1
			// 
			this.controlContainerItem1.AllowItemResize = true;
			this.controlContainerItem1.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.controlContainerItem1.Name = "controlContainerItem1";
			// 
			// CheckBoxContainer1
			// 
			this.CheckBoxContainer1.BackgroundStyle.CornerType = eCornerType.Square;
			this.CheckBoxContainer1.LayoutOrientation = eOrientation.Vertical;
			this.CheckBoxContainer1.MinimumSize = new System.Drawing.Size(80, 0);
			this.CheckBoxContainer1.Name = "CheckBoxContainer1";
			this.CheckBoxContainer1.SubItems.AddRange(new BaseItem[] {
            this.cbProject,
            this.cbDrawing});
			this.CheckBoxContainer1.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.CheckBoxContainer1.TitleStyle.CornerType = eCornerType.Square;
			// 
			// cbProject
			// 
			this.cbProject.CanCustomize = false;
			this.cbProject.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbProject.Name = "cbProject";
			this.cbProject.Text = "Affaire";
			this.cbProject.Tooltip = "Affaire";
			// 
			// cbDrawing
			// 
			this.cbDrawing.CanCustomize = false;
			this.cbDrawing.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbDrawing.Name = "cbDrawing";
			this.cbDrawing.Text = "Ensemble";
			this.cbDrawing.Tooltip = "Ensemble";
			// 
			// CheckBoxContainer2
			// 
			this.CheckBoxContainer2.BackgroundStyle.CornerType = eCornerType.Square;
			this.CheckBoxContainer2.LayoutOrientation = eOrientation.Vertical;
			this.CheckBoxContainer2.MinimumSize = new System.Drawing.Size(80, 0);
			this.CheckBoxContainer2.Name = "CheckBoxContainer2";
			this.CheckBoxContainer2.SubItems.AddRange(new BaseItem[] {
            this.cbAssembly,
            this.cbPart});
			this.CheckBoxContainer2.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.CheckBoxContainer2.TitleStyle.CornerType = eCornerType.Square;
			// 
			// cbAssembly
			// 
			this.cbAssembly.CanCustomize = false;
			this.cbAssembly.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbAssembly.Name = "cbAssembly";
			this.cbAssembly.Text = "Assemblage";
			this.cbAssembly.Tooltip = "Assemblage";
			// 
			// cbPart
			// 
			this.cbPart.CanCustomize = false;
			this.cbPart.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbPart.Name = "cbPart";
			this.cbPart.Text = "Pièce";
			this.cbPart.Tooltip = "Pièce";
			// 
			// dgvMefBuilder
			// 
			this.dgvMefBuilder.AllowExpandButtons = false;
			this.dgvMefBuilder.AllowUserToAddRows = true;
			this.dgvMefBuilder.AllowUserToChangeEditGrid = true;
			this.dgvMefBuilder.AllowUserToDeleteRows = true;
			this.dgvMefBuilder.AllowUserToResizeColumns = true;
			this.dgvMefBuilder.AllowUserToResizeRows = true;
			this.dgvMefBuilder.AutoGenerateColumns = false;
			this.dgvMefBuilder.BackgroundColor = System.Drawing.Color.White;
			this.dgvMefBuilder.CanEditGrid = false;
			this.dgvMefBuilder.CanShowToolBar = true;
			this.dgvMefBuilder.ColumnHeaderVisible = true;
			this.dgvMefBuilder.DataMember = "";
			this.dgvMefBuilder.DataSource = this.bsMefBuilderView;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvMefBuilder.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgvMefBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvMefBuilder.EditGrid = false;
			this.dgvMefBuilder.EnableButtonNewInBar = true;
			this.dgvMefBuilder.EnableButtonSupprInBar = true;
			this.dgvMefBuilder.EnableWaitAnim = false;
			this.dgvMefBuilder.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.dgvMefBuilder.Location = new System.Drawing.Point(1, 1);
			this.dgvMefBuilder.ManualConfigMode = false;
			this.dgvMefBuilder.Margin = new System.Windows.Forms.Padding(4);
			this.dgvMefBuilder.MultiSelect = true;
			this.dgvMefBuilder.Name = "dgvMefBuilder";
			this.dgvMefBuilder.OverridedParent = null;
			this.dgvMefBuilder.RowHeadersVisible = true;
			this.dgvMefBuilder.SaveConfig = true;
			this.dgvMefBuilder.ShowColumnContextMenu = true;
			this.dgvMefBuilder.ShowToolBar = true;
			this.dgvMefBuilder.Size = new System.Drawing.Size(864, 475);
			this.dgvMefBuilder.SortString = null;
			this.dgvMefBuilder.StringAlphaNumeric = true;
			this.dgvMefBuilder.SupportFiltering = true;
			this.dgvMefBuilder.SupportMove = false;
			this.dgvMefBuilder.TabIndex = 2;
			this.dgvMefBuilder.TradContext = 0;
			this.dgvMefBuilder.VirtualMode = false;
			// 
			// bsMefBuilderView
			// 
			this.bsMefBuilderView.DataSource = typeof(NormeLin.Plm.PhaseView.PhaseView_Table);
			// 
			// btnRefresh
			// 
			this.btnRefresh.BeginGroup = true;
			this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Shortcuts.Add(eShortcut.F5);
			this.btnRefresh.Text = "Rafraîchir";
			this.btnRefresh.Tooltip = "Rafraîchir";
			// 
			// tbmPoidsAuto
			// 
			this.tbmPoidsAuto.BackColor = System.Drawing.Color.Transparent;
			this.tbmPoidsAuto.Location = new System.Drawing.Point(438, 98);
			this.tbmPoidsAuto.Margin = new System.Windows.Forms.Padding(0);
			this.tbmPoidsAuto.MaximumSize = new System.Drawing.Size(80, 100);
			this.tbmPoidsAuto.MinimumSize = new System.Drawing.Size(80, 20);
			this.tbmPoidsAuto.Name = "tbmPoidsAuto";
			this.tbmPoidsAuto.Size = new System.Drawing.Size(80, 20);
			this.tbmPoidsAuto.TabIndex = 4;
			this.tbmPoidsAuto.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmPoidsAuto.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// btnCreateMEF
			// 
			this.btnCreateMEF.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCreateMEF.Icon")));
			this.btnCreateMEF.Name = "btnCreateMEF";
			this.btnCreateMEF.Shortcuts.Add(eShortcut.F7);
			this.btnCreateMEF.Text = "Créer MEF";
			this.btnCreateMEF.Tooltip = "Créer MEF";
			this.btnCreateMEF.Visible = false;
			// 
			// btnWeightMefAuto
			// 
			this.btnWeightMefAuto.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWeightMefAuto.Icon")));
			this.btnWeightMefAuto.Name = "btnWeightMefAuto";
			this.btnWeightMefAuto.Shortcuts.Add(eShortcut.F8);
			this.btnWeightMefAuto.Text = "Calculer poids MEF";
			this.btnWeightMefAuto.Tooltip = "Calculer poids MEF";
			// 
			// grpFilters
			// 
			this.grpFilters.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilters.LayoutOrientation = eOrientation.Vertical;
			this.grpFilters.MinimumSize = new System.Drawing.Size(80, 0);
			this.grpFilters.Name = "grpFilters";
			this.grpFilters.SubItems.AddRange(new BaseItem[] {
            this.grpFilterProject,
            this.grpFilterDrawing,
            this.grpFilterJob});
			this.grpFilters.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilters.TitleStyle.CornerType = eCornerType.Square;
			// 
			// grpFilterProject
			// 
			this.grpFilterProject.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilterProject.Name = "grpFilterProject";
			this.grpFilterProject.SubItems.AddRange(new BaseItem[] {
            this.lblProject,
            this.grpListProject});
			this.grpFilterProject.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilterProject.TitleStyle.CornerType = eCornerType.Square;
			// 
			// lblProject
			// 
			this.lblProject.Name = "lblProject";
			this.lblProject.Text = "Affaire";
			this.lblProject.Width = 80;
			// 
			// grpListProject
			// 
			this.grpListProject.AllowItemResize = true;
			this.grpListProject.Control = this.dbstbProject;
			this.grpListProject.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.grpListProject.Name = "grpListProject";
			// 
			// dbstbProject
			// 
			this.dbstbProject.AffichageIcone = true;
			this.dbstbProject.AllowDBNull = true;
			this.dbstbProject.AllowManualBackColor = false;
			this.dbstbProject.AutoCreation = false;
			this.dbstbProject.bConfirmeCreation = true;
			this.dbstbProject.Champ = "Project_Designation";
			this.dbstbProject.ChampCle = "Project_Id";
			this.dbstbProject.ChampDefaultSort = null;
			this.dbstbProject.ForbiddenChar = null;
			this.dbstbProject.GetValRequete = false;
			this.dbstbProject.HasEmptyRow = false;
			this.dbstbProject.Location = new System.Drawing.Point(85, 4);
			this.dbstbProject.MandatoryField = false;
			this.dbstbProject.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbProject.MaxLength = 32767;
			this.dbstbProject.ModeRequete = false;
			this.dbstbProject.Name = "dbstbProject";
			this.dbstbProject.ReadOnly = false;
			this.dbstbProject.Requete = null;
			this.dbstbProject.SelectionLength = 0;
			this.dbstbProject.SelectionStart = 0;
			this.dbstbProject.SelectProfileAuto = false;
			this.dbstbProject.Size = new System.Drawing.Size(249, 20);
			this.dbstbProject.TabIndex = 1;
			this.dbstbProject.Table = "Project";
			this.dbstbProject.Titre = "Affaire";
			// 
			// grpFilterDrawing
			// 
			this.grpFilterDrawing.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilterDrawing.Name = "grpFilterDrawing";
			this.grpFilterDrawing.SubItems.AddRange(new BaseItem[] {
            this.lblPhase,
            this.cciDrawing});
			this.grpFilterDrawing.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilterDrawing.TitleStyle.CornerType = eCornerType.Square;
			// 
			// lblPhase
			// 
			this.lblPhase.Name = "lblPhase";
			this.lblPhase.Text = "Ensemble";
			this.lblPhase.Width = 80;
			// 
			// cciDrawing
			// 
			this.cciDrawing.AllowItemResize = true;
			this.cciDrawing.Control = this.dbstbDrawing;
			this.cciDrawing.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.cciDrawing.Name = "cciDrawing";
			// 
			// dbstbDrawing
			// 
			this.dbstbDrawing.AffichageIcone = true;
			this.dbstbDrawing.AllowDBNull = true;
			this.dbstbDrawing.AllowManualBackColor = false;
			this.dbstbDrawing.AutoCreation = false;
			this.dbstbDrawing.bConfirmeCreation = true;
			this.dbstbDrawing.Champ = "Assembly_Designation";
			this.dbstbDrawing.ChampCle = "Assembly_Id";
			this.dbstbDrawing.ChampDefaultSort = null;
			this.dbstbDrawing.ForbiddenChar = null;
			this.dbstbDrawing.GetValRequete = false;
			this.dbstbDrawing.HasEmptyRow = false;
			this.dbstbDrawing.Location = new System.Drawing.Point(85, 27);
			this.dbstbDrawing.MandatoryField = false;
			this.dbstbDrawing.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbDrawing.MaxLength = 32767;
			this.dbstbDrawing.ModeRequete = false;
			this.dbstbDrawing.Name = "dbstbDrawing";
			this.dbstbDrawing.ReadOnly = false;
			this.dbstbDrawing.Requete = null;
			this.dbstbDrawing.SelectionLength = 0;
			this.dbstbDrawing.SelectionStart = 0;
			this.dbstbDrawing.SelectProfileAuto = false;
			this.dbstbDrawing.Size = new System.Drawing.Size(249, 20);
			this.dbstbDrawing.TabIndex = 2;
			this.dbstbDrawing.Table = "Assembly";
			this.dbstbDrawing.Titre = "Ensemble";
			// 
			// grpFilterJob
			// 
			this.grpFilterJob.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilterJob.Name = "grpFilterJob";
			this.grpFilterJob.SubItems.AddRange(new BaseItem[] {
            this.lblJob,
            this.cciJob});
			this.grpFilterJob.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilterJob.TitleStyle.CornerType = eCornerType.Square;
			// 
			// lblJob
			// 
			this.lblJob.Name = "lblJob";
			this.lblJob.Text = "Phase";
			this.lblJob.Width = 80;
			// 
			// cciJob
			// 
			this.cciJob.AllowItemResize = true;
			this.cciJob.Control = this.dbstbJob;
			this.cciJob.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.cciJob.Name = "cciJob";
			// 
			// dbstbJob
			// 
			this.dbstbJob.AffichageIcone = true;
			this.dbstbJob.AllowDBNull = true;
			this.dbstbJob.AllowManualBackColor = false;
			this.dbstbJob.AutoCreation = false;
			this.dbstbJob.bConfirmeCreation = true;
			this.dbstbJob.Champ = "Job_Designation";
			this.dbstbJob.ChampCle = "Job_Id";
			this.dbstbJob.ChampDefaultSort = null;
			this.dbstbJob.ForbiddenChar = null;
			this.dbstbJob.GetValRequete = false;
			this.dbstbJob.HasEmptyRow = false;
			this.dbstbJob.Location = new System.Drawing.Point(85, 50);
			this.dbstbJob.MandatoryField = false;
			this.dbstbJob.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbJob.MaxLength = 32767;
			this.dbstbJob.ModeRequete = false;
			this.dbstbJob.Name = "dbstbJob";
			this.dbstbJob.ReadOnly = false;
			this.dbstbJob.Requete = null;
			this.dbstbJob.SelectionLength = 0;
			this.dbstbJob.SelectionStart = 0;
			this.dbstbJob.SelectProfileAuto = false;
			this.dbstbJob.Size = new System.Drawing.Size(249, 20);
			this.dbstbJob.TabIndex = 3;
			this.dbstbJob.Table = "Job";
			this.dbstbJob.Titre = "Phase";
			// 
			// grpFilters2
			// 
			this.grpFilters2.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilters2.LayoutOrientation = eOrientation.Vertical;
			this.grpFilters2.MinimumSize = new System.Drawing.Size(80, 0);
			this.grpFilters2.Name = "grpFilters2";
			this.grpFilters2.SubItems.AddRange(new BaseItem[] {
            this.grpFilterProfile,
            this.grpFilterMultiProfile,
            this.grpFilterMaterial});
			this.grpFilters2.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilters2.TitleStyle.CornerType = eCornerType.Square;
			// 
			// grpFilterProfile
			// 
			this.grpFilterProfile.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilterProfile.Name = "grpFilterProfile";
			this.grpFilterProfile.SubItems.AddRange(new BaseItem[] {
            this.lblProfile,
            this.grpListProfile});
			this.grpFilterProfile.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilterProfile.TitleStyle.CornerType = eCornerType.Square;
			// 
			// lblProfile
			// 
			this.lblProfile.Name = "lblProfile";
			this.lblProfile.Text = "Profil à couper";
			this.lblProfile.Width = 80;
			// 
			// grpListProfile
			// 
			this.grpListProfile.AllowItemResize = true;
			this.grpListProfile.Control = this.dbstbProfile;
			this.grpListProfile.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.grpListProfile.Name = "grpListProfile";
			// 
			// dbstbProfile
			// 
			this.dbstbProfile.AffichageIcone = true;
			this.dbstbProfile.AllowDBNull = true;
			this.dbstbProfile.AllowManualBackColor = false;
			this.dbstbProfile.AutoCreation = false;
			this.dbstbProfile.bConfirmeCreation = true;
			this.dbstbProfile.Champ = "Profile_Designation";
			this.dbstbProfile.ChampCle = "Profile_Id";
			this.dbstbProfile.ChampDefaultSort = null;
			this.dbstbProfile.ForbiddenChar = null;
			this.dbstbProfile.GetValRequete = false;
			this.dbstbProfile.HasEmptyRow = false;
			this.dbstbProfile.Location = new System.Drawing.Point(85, 72);
			this.dbstbProfile.MandatoryField = false;
			this.dbstbProfile.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbProfile.MaxLength = 32767;
			this.dbstbProfile.ModeRequete = false;
			this.dbstbProfile.Name = "dbstbProfile";
			this.dbstbProfile.ReadOnly = false;
			this.dbstbProfile.Requete = null;
			this.dbstbProfile.SelectionLength = 0;
			this.dbstbProfile.SelectionStart = 0;
			this.dbstbProfile.SelectProfileAuto = false;
			this.dbstbProfile.Size = new System.Drawing.Size(249, 20);
			this.dbstbProfile.TabIndex = 3;
			this.dbstbProfile.Table = "Profile";
			this.dbstbProfile.Titre = "Profil à couper";
			// 
			// grpFilterMultiProfile
			// 
			this.grpFilterMultiProfile.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilterMultiProfile.Name = "grpFilterMultiProfile";
			this.grpFilterMultiProfile.SubItems.AddRange(new BaseItem[] {
            this.lblGroupProfile,
            this.cciGroupProfile});
			this.grpFilterMultiProfile.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilterMultiProfile.TitleStyle.CornerType = eCornerType.Square;
			// 
			// lblGroupProfile
			// 
			this.lblGroupProfile.Name = "lblGroupProfile";
			this.lblGroupProfile.Text = "Profilé multibarre";
			this.lblGroupProfile.Width = 80;
			// 
			// cciGroupProfile
			// 
			this.cciGroupProfile.AllowItemResize = true;
			this.cciGroupProfile.Control = this.dbstbGroupProfile;
			this.cciGroupProfile.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.cciGroupProfile.Name = "cciGroupProfile";
			// 
			// dbstbGroupProfile
			// 
			this.dbstbGroupProfile.AffichageIcone = true;
			this.dbstbGroupProfile.AllowDBNull = true;
			this.dbstbGroupProfile.AllowManualBackColor = false;
			this.dbstbGroupProfile.AutoCreation = false;
			this.dbstbGroupProfile.bConfirmeCreation = true;
			this.dbstbGroupProfile.Champ = "GroupProfile_Designation";
			this.dbstbGroupProfile.ChampCle = "GroupProfile_Id";
			this.dbstbGroupProfile.ChampDefaultSort = null;
			this.dbstbGroupProfile.ForbiddenChar = null;
			this.dbstbGroupProfile.GetValRequete = false;
			this.dbstbGroupProfile.HasEmptyRow = false;
			this.dbstbGroupProfile.Location = new System.Drawing.Point(85, 95);
			this.dbstbGroupProfile.MandatoryField = false;
			this.dbstbGroupProfile.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbGroupProfile.MaxLength = 32767;
			this.dbstbGroupProfile.ModeRequete = false;
			this.dbstbGroupProfile.Name = "dbstbGroupProfile";
			this.dbstbGroupProfile.ReadOnly = false;
			this.dbstbGroupProfile.Requete = null;
			this.dbstbGroupProfile.SelectionLength = 0;
			this.dbstbGroupProfile.SelectionStart = 0;
			this.dbstbGroupProfile.SelectProfileAuto = false;
			this.dbstbGroupProfile.Size = new System.Drawing.Size(249, 20);
			this.dbstbGroupProfile.TabIndex = 3;
			this.dbstbGroupProfile.Table = "GroupProfile";
			this.dbstbGroupProfile.Titre = "Profilé multibarre";
			// 
			// grpFilterMaterial
			// 
			this.grpFilterMaterial.BackgroundStyle.CornerType = eCornerType.Square;
			this.grpFilterMaterial.Name = "grpFilterMaterial";
			this.grpFilterMaterial.SubItems.AddRange(new BaseItem[] {
            this.lblMaterial,
            this.grpListMaterial});
			this.grpFilterMaterial.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.grpFilterMaterial.TitleStyle.CornerType = eCornerType.Square;
			// 
			// lblMaterial
			// 
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Text = "Matière";
			this.lblMaterial.Width = 80;
			// 
			// grpListMaterial
			// 
			this.grpListMaterial.AllowItemResize = true;
			this.grpListMaterial.Control = this.dbstbMaterial;
			this.grpListMaterial.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.grpListMaterial.Name = "grpListMaterial";
			// 
			// dbstbMaterial
			// 
			this.dbstbMaterial.AffichageIcone = true;
			this.dbstbMaterial.AllowDBNull = true;
			this.dbstbMaterial.AllowManualBackColor = false;
			this.dbstbMaterial.AutoCreation = false;
			this.dbstbMaterial.bConfirmeCreation = true;
			this.dbstbMaterial.Champ = "Material_Designation";
			this.dbstbMaterial.ChampCle = "Material_Id";
			this.dbstbMaterial.ChampDefaultSort = null;
			this.dbstbMaterial.ForbiddenChar = null;
			this.dbstbMaterial.GetValRequete = false;
			this.dbstbMaterial.HasEmptyRow = false;
			this.dbstbMaterial.Location = new System.Drawing.Point(85, 118);
			this.dbstbMaterial.MandatoryField = false;
			this.dbstbMaterial.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbMaterial.MaxLength = 32767;
			this.dbstbMaterial.ModeRequete = false;
			this.dbstbMaterial.Name = "dbstbMaterial";
			this.dbstbMaterial.ReadOnly = false;
			this.dbstbMaterial.Requete = null;
			this.dbstbMaterial.SelectionLength = 0;
			this.dbstbMaterial.SelectionStart = 0;
			this.dbstbMaterial.SelectProfileAuto = false;
			this.dbstbMaterial.Size = new System.Drawing.Size(249, 20);
			this.dbstbMaterial.TabIndex = 4;
			this.dbstbMaterial.Table = "Material";
			this.dbstbMaterial.Titre = "Matière";
			// 
			// bsProject
			// 
			this.bsProject.DataSource = typeof(NormeLin.Base.Project.Project_Table);
			// 
			// lblSeparator
			// 
			this.lblSeparator.BackColor = System.Drawing.Color.Transparent;
			this.lblSeparator.BeginGroup = true;
			this.lblSeparator.BorderSide = eBorderSide.Bottom;
			this.lblSeparator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
			this.lblSeparator.Name = "lblSeparator";
			this.lblSeparator.PaddingBottom = 1;
			this.lblSeparator.PaddingLeft = 2;
			this.lblSeparator.PaddingTop = 1;
			this.lblSeparator.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
			// 
			// lblFilters
			// 
			this.lblFilters.Name = "lblFilters";
			this.lblFilters.Text = "Filtres";
			this.lblFilters.Width = 80;
			// 
			// lblMefStatus
			// 
			this.lblMefStatus.Name = "lblMefStatus";
			this.lblMefStatus.Text = "Statut MEF";
			this.lblMefStatus.Width = 60;
			// 
			// cbiStatusFilter
			// 
			this.cbiStatusFilter.ComboWidth = 150;
			this.cbiStatusFilter.DropDownHeight = 106;
			this.cbiStatusFilter.Name = "cbiStatusFilter";
			// 
			// icMef
			// 
			this.icMef.BackgroundStyle.CornerType = eCornerType.Square;
			this.icMef.LayoutOrientation = eOrientation.Vertical;
			this.icMef.Name = "icMef";
			this.icMef.SubItems.AddRange(new BaseItem[] {
            this.icMefNumber,
            this.icStatus});
			this.icMef.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.icMef.TitleStyle.CornerType = eCornerType.Square;
			// 
			// icMefNumber
			// 
			this.icMefNumber.BackgroundStyle.CornerType = eCornerType.Square;
			this.icMefNumber.Name = "icMefNumber";
			this.icMefNumber.SubItems.AddRange(new BaseItem[] {
            this.lblMef,
            this.cciDbstbMef,
            this.btnAuto});
			this.icMefNumber.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.icMefNumber.TitleStyle.CornerType = eCornerType.Square;
			// 
			// lblMef
			// 
			this.lblMef.CanCustomize = false;
			this.lblMef.Name = "lblMef";
			this.lblMef.PaddingLeft = 5;
			this.lblMef.Text = "Mef n°";
			this.lblMef.Width = 60;
			// 
			// cciDbstbMef
			// 
			this.cciDbstbMef.AllowItemResize = true;
			this.cciDbstbMef.CanCustomize = false;
			this.cciDbstbMef.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.cciDbstbMef.Name = "cciDbstbMef";
			// 
			// btnAuto
			// 
			this.btnAuto.CanCustomize = false;
			this.btnAuto.Name = "btnAuto";
			this.btnAuto.Shortcuts.Add(eShortcut.F10);
			this.btnAuto.Text = "Création automatique NMEF";
			this.btnAuto.Tooltip = "Création automatique NMEF";
			// 
			// icStatus
			// 
			this.icStatus.BackgroundStyle.CornerType = eCornerType.Square;
			this.icStatus.Name = "icStatus";
			this.icStatus.SubItems.AddRange(new BaseItem[] {
            this.lblMefStatus,
            this.cbiStatusFilter});
			this.icStatus.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.icStatus.TitleStyle.CornerType = eCornerType.Square;
			// 
			// itemContainer1
			// 
			this.itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
			this.itemContainer1.LayoutOrientation = eOrientation.Vertical;
			this.itemContainer1.MinimumSize = new System.Drawing.Size(80, 0);
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange(new BaseItem[] {
			this.cbFase,
			this.cbFaseEx});
			this.itemContainer1.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.itemContainer1.TitleStyle.CornerType = eCornerType.Square;
			// 
			// cbFase
			// 
			this.cbFase.CanCustomize = false;
			this.cbFase.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbFase.Name = "cbFase";
			this.cbFase.Text = "Phase";
			this.cbFase.Tooltip = "Phase";
			// 
			// cbFaseEx
			// 
			this.cbFaseEx.CanCustomize = false;
			this.cbFaseEx.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbFaseEx.Name = "cbFaseEx";
			this.cbFaseEx.Text = "Phase";
			this.cbFaseEx.Tooltip = "Phase extérieure";
			// 
			// btnScheduling
			// 
			this.btnScheduling.AutoCheckOnClick = true;
			this.btnScheduling.Name = "btnScheduling";
			this.btnScheduling.Text = "Ordonnancement";
			// 
			// FormMefBuilder
			// 
			this.ActiveKey2 = false;
			this.HelpId = 235;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LabelKey1 = "Index n°";
			this.MinimumSize = new System.Drawing.Size(730, 550);
			this.Name = "FormMefBuilder";
			this.Size = new System.Drawing.Size(866, 550);
			this.Titre = "Création Mef";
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
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvMefBuilder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsMefBuilderView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsProject)).EndInit();

			this.ResumeLayout(false);
		}
		#endregion
		#region Déclaration
		private System.ComponentModel.IContainer components;
		internal  DevComponents.DotNetBar.Bar bar1;
		internal  SP_DataGridView dgvMefBuilder;
		internal System.Windows.Forms.BindingSource bsMefBuilderView;
		internal DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
		internal DevComponents.DotNetBar.ItemContainer CheckBoxContainer1;
		internal DevComponents.DotNetBar.ItemContainer CheckBoxContainer2;
		internal DevComponents.DotNetBar.CheckBoxItem  cbDrawing;
		internal DevComponents.DotNetBar.CheckBoxItem  cbProject;
		internal DevComponents.DotNetBar.CheckBoxItem  cbAssembly;
		internal DevComponents.DotNetBar.CheckBoxItem  cbPart;
		internal DevComponents.DotNetBar.ButtonItem  btnRefresh;
		internal TexteBoxMesure  tbmPoidsAuto;
		internal DevComponents.DotNetBar.ButtonItem btnCreateMEF;
        internal DevComponents.DotNetBar.ButtonItem btnWeightMefAuto;
        internal DevComponents.DotNetBar.ItemContainer grpFilters;
		internal DevComponents.DotNetBar.ItemContainer grpFilters2;
		internal DevComponents.DotNetBar.ItemContainer grpFilterProject;
		internal DevComponents.DotNetBar.ItemContainer grpFilterProfile;
		internal DevComponents.DotNetBar.ItemContainer grpFilterMaterial;
		private DevComponents.DotNetBar.LabelItem lblProject;
		private DevComponents.DotNetBar.LabelItem lblMaterial;
		private DevComponents.DotNetBar.LabelItem lblProfile;
		internal System.Windows.Forms.BindingSource bsProject;
		private DevComponents.DotNetBar.LabelItem lblSeparator;
		private DevComponents.DotNetBar.LabelItem lblFilters;
		internal DevComponents.DotNetBar.ControlContainerItem grpListProject;
		internal DevComponents.DotNetBar.ControlContainerItem grpListMaterial;
		internal DevComponents.DotNetBar.ControlContainerItem grpListProfile;
		internal DBSearchTextBox dbstbMaterial;
		internal DBSearchTextBox dbstbProfile;
		internal DBSearchTextBox dbstbProject;
		internal DBSearchTextBox dbstbDrawing;
		private DevComponents.DotNetBar.LabelItem lblMefStatus;
		private DevComponents.DotNetBar.ItemContainer icMef;
		internal DevComponents.DotNetBar.ComboBoxItem cbiStatusFilter;
		internal DevComponents.DotNetBar.ItemContainer icStatus;
		internal DevComponents.DotNetBar.ItemContainer itemContainer1;
		internal DevComponents.DotNetBar.CheckBoxItem cbFase;
		internal DevComponents.DotNetBar.CheckBoxItem cbFaseEx;
		private DevComponents.DotNetBar.ItemContainer icMefNumber;
		internal DevComponents.DotNetBar.LabelItem lblMef;
		internal DevComponents.DotNetBar.ControlContainerItem cciDbstbMef;
		internal DevComponents.DotNetBar.ButtonItem btnAuto;
		internal DevComponents.DotNetBar.ItemContainer grpFilterDrawing;
		private DevComponents.DotNetBar.LabelItem lblPhase;
		private DevComponents.DotNetBar.ControlContainerItem cciDrawing;
		internal DevComponents.DotNetBar.ItemContainer grpFilterJob;
		private DevComponents.DotNetBar.LabelItem lblJob;
		private DevComponents.DotNetBar.ControlContainerItem cciJob;
		internal DBSearchTextBox dbstbJob;
		private DevComponents.DotNetBar.LabelItem lblGroupProfile;
		internal DevComponents.DotNetBar.ItemContainer grpFilterMultiProfile;
		private DevComponents.DotNetBar.ControlContainerItem cciGroupProfile;
		internal DBSearchTextBox dbstbGroupProfile;
		internal DevComponents.DotNetBar.ButtonItem btnScheduling;
		#endregion
	}
}
