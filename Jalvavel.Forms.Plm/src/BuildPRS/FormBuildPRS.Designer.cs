namespace Jalvavel.Forms.Plm.BuildPRS
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using NormeLin.Plm;
    using NormeLin.Plm.PartView;
    using Jalvavel.Forms.Base;
    using Jalvavel.Forms.Data;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZalneBex.Enums;
    [DesignTimeVisible(false)]
    public class FormBuildPRS : FormStandard
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel panelPRS;
        private DevComponents.DotNetBar.LabelX lblSectionNumber;
        internal ElnoRa.SpComboBox cbProfil;
        internal System.Windows.Forms.PictureBox pbPRS;
        internal ExpandablePanel epAme;
        internal ExpandablePanel epAileS;
        internal ExpandablePanel epAmeA;
        internal ExpandablePanel epAileI;
        internal SP_DataGridView dgvAme;
        internal SP_DataGridView dgvAileInf;
        internal SP_DataGridView dgvAmeArriere;
        internal SP_DataGridView dgvAileSup;
        internal DevComponents.DotNetBar.LabelX lbl4;
        internal DevComponents.DotNetBar.LabelX lbl3;
        internal DevComponents.DotNetBar.LabelX lbl2;
        internal DevComponents.DotNetBar.LabelX lbl1;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpParams;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal LabelX lblComment1;
        internal LabelX lblPartType;
        internal LabelX lblProfil;
        internal LabelX lblPRS;
        internal SpTextBox sptbProfil;
        internal SpTextBox sptbPRS;
        internal LabelX lblCutToLength;
        internal LabelX lblComment3;
        internal SpTextBox sptbComment3;
        internal LabelX lblComment2;
        internal SpTextBox sptbComment2;
        internal TexteBoxMesure tbmPRF_PRS1;
        internal TexteBoxMesure tbmPRF_PRS3;
        internal TexteBoxMesure tbmPRF_PRS2;
        internal TexteBoxMesure tbmPRF_PRS4;
        internal ButtonX btnAssemblyWelding;
        internal SpComboboxEnumBinded cbAffranchissement;
        private System.Windows.Forms.BindingSource partViewRowBindingSource;
        internal SpComboboxEnumBinded cbFilType;
        internal LabelX lblFilType;
        internal SpTextBox sptbComment1;
        internal DBSearchTextBox dbstbPartType;
        internal DevComponents.DotNetBar.LabelX lbFleche;
        internal ValvoNia.UI.SpDoubleInput spDiFleche;

        public FormBuildPRS()
        {
            this.InitializeComponent();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.BuildPRS.FormBuildPRS));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.epAme = new DevComponents.DotNetBar.ExpandablePanel();
            this.dgvAme = new ElnoRa.SP_DataGridView();
            this.epAileS = new DevComponents.DotNetBar.ExpandablePanel();
            this.dgvAileSup = new ElnoRa.SP_DataGridView();
            this.epAileI = new DevComponents.DotNetBar.ExpandablePanel();
            this.dgvAileInf = new ElnoRa.SP_DataGridView();
            this.epAmeA = new DevComponents.DotNetBar.ExpandablePanel();
            this.dgvAmeArriere = new ElnoRa.SP_DataGridView();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.btnAssemblyWelding = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.spDiFleche = new ValvoNia.UI.SpDoubleInput();
            this.lbFleche = new DevComponents.DotNetBar.LabelX();
            this.dbstbPartType = new ElnoRa.Data.DBSearchTextBox();
            this.sptbComment1 = new ValvoNia.UI.SpTextBox();
            this.lblFilType = new DevComponents.DotNetBar.LabelX();
            this.cbFilType = new ElnoRa.SpComboboxEnumBinded();
            this.cbAffranchissement = new ElnoRa.SpComboboxEnumBinded();
            this.lblCutToLength = new DevComponents.DotNetBar.LabelX();
            this.lblComment3 = new DevComponents.DotNetBar.LabelX();
            this.sptbComment3 = new ValvoNia.UI.SpTextBox();
            this.lblComment2 = new DevComponents.DotNetBar.LabelX();
            this.sptbComment2 = new ValvoNia.UI.SpTextBox();
            this.lblComment1 = new DevComponents.DotNetBar.LabelX();
            this.lblPartType = new DevComponents.DotNetBar.LabelX();
            this.lblProfil = new DevComponents.DotNetBar.LabelX();
            this.lblPRS = new DevComponents.DotNetBar.LabelX();
            this.sptbProfil = new ValvoNia.UI.SpTextBox();
            this.sptbPRS = new ValvoNia.UI.SpTextBox();
            this.gpParams = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmPRF_PRS4 = new ElnoRa.TexteBoxMesure();
            this.tbmPRF_PRS3 = new ElnoRa.TexteBoxMesure();
            this.tbmPRF_PRS2 = new ElnoRa.TexteBoxMesure();
            this.tbmPRF_PRS1 = new ElnoRa.TexteBoxMesure();
            this.lbl4 = new DevComponents.DotNetBar.LabelX();
            this.lbl3 = new DevComponents.DotNetBar.LabelX();
            this.lbl2 = new DevComponents.DotNetBar.LabelX();
            this.lbl1 = new DevComponents.DotNetBar.LabelX();
            this.panelPRS = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pbPRS = new System.Windows.Forms.PictureBox();
            this.lblSectionNumber = new DevComponents.DotNetBar.LabelX();
            this.cbProfil = new ElnoRa.SpComboBox();
            this.partViewRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            this.epAme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvAme).BeginInit();
            this.epAileS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvAileSup).BeginInit();
            this.epAileI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvAileInf).BeginInit();
            this.epAmeA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvAmeArriere).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDiFleche)).BeginInit();
            this.gpParams.SuspendLayout();
            this.panelPRS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPRS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partViewRowBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            // 
            // 
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.epAmeA);
            this.pnlPrincipal.Controls.Add(this.epAileI);
            this.pnlPrincipal.Controls.Add(this.epAileS);
            this.pnlPrincipal.Controls.Add(this.epAme);
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1143, 691);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Designation 1 :";
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle1
            // 
            this.ecCle1.Visible = false;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 734);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 734);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 734);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 734);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 734);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 734);
            // 
            // epAme
            // 
            this.epAme.CanvasColor = System.Drawing.SystemColors.Control;
            this.epAme.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.epAme.Controls.Add(this.dgvAme);
            this.epAme.DisabledBackColor = System.Drawing.Color.Empty;
            this.epAme.Dock = System.Windows.Forms.DockStyle.Top;
            this.epAme.ExpandButtonVisible = false;
            this.epAme.HideControlsWhenCollapsed = true;
            this.epAme.Location = new System.Drawing.Point(291, 1);
            this.epAme.Name = "epAme";
            this.epAme.Size = new System.Drawing.Size(851, 150);
            // 
            // 
            // 
            this.epAme.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epAme.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.epAme.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epAme.Style.BorderColor.Color = System.Drawing.Color.White;
            this.epAme.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epAme.Style.GradientAngle = 90;
            this.epAme.TabIndex = 1;
            this.epAme.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.epAme.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.epAme.TitleStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.epAme.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epAme.TitleStyle.GradientAngle = 90;
            this.epAme.TitleStyle.MarginLeft = 8;
            this.epAme.TitleText = "Ame ";
            // 
            // dgvAme
            // 
            this.dgvAme.AllowExpandButtons = false;
            this.dgvAme.AllowUserToAddRows = true;
            this.dgvAme.AllowUserToChangeEditGrid = true;
            this.dgvAme.AllowUserToDeleteRows = true;
            this.dgvAme.AllowUserToResizeColumns = true;
            this.dgvAme.AllowUserToResizeRows = false;
            this.dgvAme.AutoGenerateColumns = false;
            this.dgvAme.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvAme.CanEditGrid = true;
            this.dgvAme.CanShowToolBar = true;
            this.dgvAme.ColumnHeaderVisible = true;
            this.dgvAme.DataMember = "";
            this.dgvAme.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAme.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAme.EditGrid = true;
            this.dgvAme.EnableButtonNewInBar = true;
            this.dgvAme.EnableButtonSupprInBar = true;
            this.dgvAme.EnableWaitAnim = false;
            this.dgvAme.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvAme.Location = new System.Drawing.Point(0, 26);
            this.dgvAme.ManualConfigMode = false;
            this.dgvAme.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAme.MultiSelect = false;
            this.dgvAme.Name = "dgvAme";
            this.dgvAme.OverridedParent = null;
            this.dgvAme.RowHeadersVisible = true;
            this.dgvAme.SaveConfig = true;
            this.dgvAme.ShowColumnContextMenu = true;
            this.dgvAme.ShowToolBar = false;
            this.dgvAme.Size = new System.Drawing.Size(851, 124);
            this.dgvAme.SortString = null;
            this.dgvAme.StringAlphaNumeric = true;
            this.dgvAme.SupportFiltering = false;
            this.dgvAme.SupportMove = false;
            this.dgvAme.TabIndex = 0;
            this.dgvAme.TradContext = 0;
            this.dgvAme.VirtualMode = false;
            // 
            // epAileS
            // 
            this.epAileS.CanvasColor = System.Drawing.SystemColors.Control;
            this.epAileS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.epAileS.Controls.Add(this.dgvAileSup);
            this.epAileS.DisabledBackColor = System.Drawing.Color.Empty;
            this.epAileS.Dock = System.Windows.Forms.DockStyle.Top;
            this.epAileS.ExpandButtonVisible = false;
            this.epAileS.HideControlsWhenCollapsed = true;
            this.epAileS.Location = new System.Drawing.Point(291, 151);
            this.epAileS.Name = "epAileS";
            this.epAileS.Size = new System.Drawing.Size(851, 150);
            // 
            // 
            // 
            this.epAileS.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epAileS.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epAileS.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epAileS.Style.BorderColor.Color = System.Drawing.Color.White;
            this.epAileS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epAileS.Style.GradientAngle = 90;
            this.epAileS.TabIndex = 2;
            this.epAileS.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.epAileS.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.epAileS.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epAileS.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epAileS.TitleStyle.GradientAngle = 90;
            this.epAileS.TitleStyle.MarginLeft = 8;
            this.epAileS.TitleText = "Aile supérieure ";
            // 
            // dgvAileSup
            // 
            this.dgvAileSup.AllowExpandButtons = false;
            this.dgvAileSup.AllowUserToAddRows = true;
            this.dgvAileSup.AllowUserToChangeEditGrid = true;
            this.dgvAileSup.AllowUserToDeleteRows = true;
            this.dgvAileSup.AllowUserToResizeColumns = true;
            this.dgvAileSup.AllowUserToResizeRows = false;
            this.dgvAileSup.AutoGenerateColumns = false;
            this.dgvAileSup.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvAileSup.CanEditGrid = true;
            this.dgvAileSup.CanShowToolBar = true;
            this.dgvAileSup.ColumnHeaderVisible = true;
            this.dgvAileSup.DataMember = "";
            this.dgvAileSup.DataSource = null;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAileSup.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAileSup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAileSup.EditGrid = true;
            this.dgvAileSup.EnableButtonNewInBar = true;
            this.dgvAileSup.EnableButtonSupprInBar = true;
            this.dgvAileSup.EnableWaitAnim = false;
            this.dgvAileSup.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvAileSup.Location = new System.Drawing.Point(0, 26);
            this.dgvAileSup.ManualConfigMode = false;
            this.dgvAileSup.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAileSup.MultiSelect = false;
            this.dgvAileSup.Name = "dgvAileSup";
            this.dgvAileSup.OverridedParent = null;
            this.dgvAileSup.RowHeadersVisible = true;
            this.dgvAileSup.SaveConfig = true;
            this.dgvAileSup.ShowColumnContextMenu = true;
            this.dgvAileSup.ShowToolBar = false;
            this.dgvAileSup.Size = new System.Drawing.Size(851, 124);
            this.dgvAileSup.SortString = null;
            this.dgvAileSup.StringAlphaNumeric = true;
            this.dgvAileSup.SupportFiltering = false;
            this.dgvAileSup.SupportMove = false;
            this.dgvAileSup.TabIndex = 0;
            this.dgvAileSup.TradContext = 0;
            this.dgvAileSup.VirtualMode = false;
            // 
            // epAileI
            // 
            this.epAileI.CanvasColor = System.Drawing.SystemColors.Control;
            this.epAileI.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.epAileI.Controls.Add(this.dgvAileInf);
            this.epAileI.DisabledBackColor = System.Drawing.Color.Empty;
            this.epAileI.Dock = System.Windows.Forms.DockStyle.Top;
            this.epAileI.ExpandButtonVisible = false;
            this.epAileI.HideControlsWhenCollapsed = true;
            this.epAileI.Location = new System.Drawing.Point(291, 301);
            this.epAileI.Name = "epAileI";
            this.epAileI.Size = new System.Drawing.Size(851, 150);
            // 
            // 
            // 
            this.epAileI.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epAileI.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epAileI.Style.BackColor2.Color = System.Drawing.Color.White;
            this.epAileI.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epAileI.Style.BorderColor.Color = System.Drawing.Color.White;
            this.epAileI.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epAileI.Style.GradientAngle = 90;
            this.epAileI.TabIndex = 3;
            this.epAileI.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.epAileI.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.epAileI.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epAileI.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epAileI.TitleStyle.GradientAngle = 90;
            this.epAileI.TitleStyle.MarginLeft = 8;
            this.epAileI.TitleText = "Aile inférieure";
            // 
            // dgvAileInf
            // 
            this.dgvAileInf.AllowExpandButtons = false;
            this.dgvAileInf.AllowUserToAddRows = true;
            this.dgvAileInf.AllowUserToChangeEditGrid = true;
            this.dgvAileInf.AllowUserToDeleteRows = true;
            this.dgvAileInf.AllowUserToResizeColumns = true;
            this.dgvAileInf.AllowUserToResizeRows = false;
            this.dgvAileInf.AutoGenerateColumns = false;
            this.dgvAileInf.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvAileInf.CanEditGrid = true;
            this.dgvAileInf.CanShowToolBar = true;
            this.dgvAileInf.ColumnHeaderVisible = true;
            this.dgvAileInf.DataMember = "";
            this.dgvAileInf.DataSource = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAileInf.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAileInf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAileInf.EditGrid = true;
            this.dgvAileInf.EnableButtonNewInBar = true;
            this.dgvAileInf.EnableButtonSupprInBar = true;
            this.dgvAileInf.EnableWaitAnim = false;
            this.dgvAileInf.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvAileInf.Location = new System.Drawing.Point(0, 26);
            this.dgvAileInf.ManualConfigMode = false;
            this.dgvAileInf.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAileInf.MultiSelect = false;
            this.dgvAileInf.Name = "dgvAileInf";
            this.dgvAileInf.OverridedParent = null;
            this.dgvAileInf.RowHeadersVisible = true;
            this.dgvAileInf.SaveConfig = true;
            this.dgvAileInf.ShowColumnContextMenu = true;
            this.dgvAileInf.ShowToolBar = false;
            this.dgvAileInf.Size = new System.Drawing.Size(851, 124);
            this.dgvAileInf.SortString = null;
            this.dgvAileInf.StringAlphaNumeric = true;
            this.dgvAileInf.SupportFiltering = false;
            this.dgvAileInf.SupportMove = false;
            this.dgvAileInf.TabIndex = 0;
            this.dgvAileInf.TradContext = 0;
            this.dgvAileInf.VirtualMode = false;
            // 
            // epAmeA
            // 
            this.epAmeA.CanvasColor = System.Drawing.SystemColors.Control;
            this.epAmeA.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.epAmeA.Controls.Add(this.dgvAmeArriere);
            this.epAmeA.DisabledBackColor = System.Drawing.Color.Empty;
            this.epAmeA.Dock = System.Windows.Forms.DockStyle.Top;
            this.epAmeA.ExpandButtonVisible = false;
            this.epAmeA.HideControlsWhenCollapsed = true;
            this.epAmeA.Location = new System.Drawing.Point(291, 451);
            this.epAmeA.Name = "epAmeA";
            this.epAmeA.Size = new System.Drawing.Size(851, 150);
            // 
            // 
            // 
            this.epAmeA.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epAmeA.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epAmeA.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epAmeA.Style.BorderColor.Color = System.Drawing.Color.White;
            this.epAmeA.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epAmeA.Style.GradientAngle = 90;
            this.epAmeA.TabIndex = 4;
            this.epAmeA.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.epAmeA.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.epAmeA.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epAmeA.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epAmeA.TitleStyle.GradientAngle = 90;
            this.epAmeA.TitleStyle.MarginLeft = 8;
            this.epAmeA.TitleText = "Ame arrière";
            // 
            // dgvAmeArriere
            // 
            this.dgvAmeArriere.AllowExpandButtons = false;
            this.dgvAmeArriere.AllowUserToAddRows = true;
            this.dgvAmeArriere.AllowUserToChangeEditGrid = true;
            this.dgvAmeArriere.AllowUserToDeleteRows = true;
            this.dgvAmeArriere.AllowUserToResizeColumns = true;
            this.dgvAmeArriere.AllowUserToResizeRows = false;
            this.dgvAmeArriere.AutoGenerateColumns = false;
            this.dgvAmeArriere.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvAmeArriere.CanEditGrid = true;
            this.dgvAmeArriere.CanShowToolBar = true;
            this.dgvAmeArriere.ColumnHeaderVisible = true;
            this.dgvAmeArriere.DataMember = "";
            this.dgvAmeArriere.DataSource = null;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAmeArriere.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAmeArriere.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAmeArriere.EditGrid = true;
            this.dgvAmeArriere.EnableButtonNewInBar = true;
            this.dgvAmeArriere.EnableButtonSupprInBar = true;
            this.dgvAmeArriere.EnableWaitAnim = false;
            this.dgvAmeArriere.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvAmeArriere.Location = new System.Drawing.Point(0, 26);
            this.dgvAmeArriere.ManualConfigMode = false;
            this.dgvAmeArriere.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAmeArriere.MultiSelect = false;
            this.dgvAmeArriere.Name = "dgvAmeArriere";
            this.dgvAmeArriere.OverridedParent = null;
            this.dgvAmeArriere.RowHeadersVisible = true;
            this.dgvAmeArriere.SaveConfig = true;
            this.dgvAmeArriere.ShowColumnContextMenu = true;
            this.dgvAmeArriere.ShowToolBar = false;
            this.dgvAmeArriere.Size = new System.Drawing.Size(851, 124);
            this.dgvAmeArriere.SortString = null;
            this.dgvAmeArriere.StringAlphaNumeric = true;
            this.dgvAmeArriere.SupportFiltering = false;
            this.dgvAmeArriere.SupportMove = false;
            this.dgvAmeArriere.TabIndex = 0;
            this.dgvAmeArriere.TradContext = 0;
            this.dgvAmeArriere.VirtualMode = false;
            // 
            // panelEx1
            // 
            this.panelEx1.AutoScroll = true;
            this.panelEx1.AutoScrollMargin = new System.Drawing.Size(0, 50);
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.btnAssemblyWelding);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.gpParams);
            this.panelEx1.Controls.Add(this.panelPRS);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(1, 1);
            this.panelEx1.Name = "panelEx1";
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.Size = new System.Drawing.Size(290, 689);
            this.panelEx1.TabIndex = 0;
            // 
            // btnAssemblyWelding
            // 
            this.btnAssemblyWelding.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAssemblyWelding.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAssemblyWelding.Enabled = false;
            this.btnAssemblyWelding.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btnAssemblyWelding.Image")));
            this.btnAssemblyWelding.ImageTextSpacing = 6;
            this.btnAssemblyWelding.Location = new System.Drawing.Point(8, 644);
            this.btnAssemblyWelding.Name = "btnAssemblyWelding";
            this.btnAssemblyWelding.Size = new System.Drawing.Size(125, 23);
            this.btnAssemblyWelding.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAssemblyWelding.TabIndex = 3;
            this.btnAssemblyWelding.Text = "Dessiner soudures d\'assemblage";
            this.btnAssemblyWelding.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.btnAssemblyWelding.Visible = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.spDiFleche);
            this.groupPanel1.Controls.Add(this.lbFleche);
            this.groupPanel1.Controls.Add(this.dbstbPartType);
            this.groupPanel1.Controls.Add(this.sptbComment1);
            this.groupPanel1.Controls.Add(this.lblFilType);
            this.groupPanel1.Controls.Add(this.cbFilType);
            this.groupPanel1.Controls.Add(this.cbAffranchissement);
            this.groupPanel1.Controls.Add(this.lblCutToLength);
            this.groupPanel1.Controls.Add(this.lblComment3);
            this.groupPanel1.Controls.Add(this.sptbComment3);
            this.groupPanel1.Controls.Add(this.lblComment2);
            this.groupPanel1.Controls.Add(this.sptbComment2);
            this.groupPanel1.Controls.Add(this.lblComment1);
            this.groupPanel1.Controls.Add(this.lblPartType);
            this.groupPanel1.Controls.Add(this.lblProfil);
            this.groupPanel1.Controls.Add(this.lblPRS);
            this.groupPanel1.Controls.Add(this.sptbProfil);
            this.groupPanel1.Controls.Add(this.sptbPRS);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(8, 269);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(247, 255);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 1;
            // 
            // spDiFleche
            // 
            // 
            // 
            // 
            this.spDiFleche.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDiFleche.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDiFleche.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDiFleche.Increment = 1;
            this.spDiFleche.Location = new System.Drawing.Point(96, 88);
            this.spDiFleche.MinValue = 0;
            this.spDiFleche.Name = "spDiFleche";
            this.spDiFleche.ShowUpDown = true;
            this.spDiFleche.Size = new System.Drawing.Size(140, 20);
            this.spDiFleche.TabIndex = 4;
            // 
            // lbFleche
            // 
            // 
            // 
            // 
            this.lbFleche.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbFleche.Location = new System.Drawing.Point(7, 83);
            this.lbFleche.Name = "lbFleche";
            this.lbFleche.Size = new System.Drawing.Size(82, 25);
            this.lbFleche.TabIndex = 22;
            this.lbFleche.Text = "Flèche";
            // 
            // dbstbPartType
            // 
            this.dbstbPartType.AffichageIcone = true;
            this.dbstbPartType.AllowDBNull = true;
            this.dbstbPartType.AllowManualBackColor = false;
            this.dbstbPartType.AutoCreation = false;
            this.dbstbPartType.bConfirmeCreation = true;
            this.dbstbPartType.Champ = "REF_FAMILY";
            this.dbstbPartType.ChampCle = "KOM_CODE";
            this.dbstbPartType.ChampDefaultSort = null;
            this.dbstbPartType.ForbiddenChar = null;
            this.dbstbPartType.GetValRequete = false;
            this.dbstbPartType.HasEmptyRow = false;
            this.dbstbPartType.Location = new System.Drawing.Point(97, 58);
            this.dbstbPartType.MandatoryField = false;
            this.dbstbPartType.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbPartType.MaxLength = 32767;
            this.dbstbPartType.ModeRequete = false;
            this.dbstbPartType.Name = "dbstbPartType";
            this.dbstbPartType.ReadOnly = false;
            this.dbstbPartType.Requete = null;
            this.dbstbPartType.SelectionLength = 0;
            this.dbstbPartType.SelectionStart = 0;
            this.dbstbPartType.SelectProfileAuto = false;
            this.dbstbPartType.Size = new System.Drawing.Size(139, 20);
            this.dbstbPartType.TabIndex = 3;
            this.dbstbPartType.Table = "KOM";
            this.dbstbPartType.Titre = null;
            // 
            // sptbComment1
            // 
            this.sptbComment1.Border.Class = "TextBoxBorder";
            this.sptbComment1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbComment1.DisabledBackColor = System.Drawing.Color.White;
            this.sptbComment1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbComment1.FocusHighlightEnabled = true;
            this.sptbComment1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.sptbComment1.Location = new System.Drawing.Point(96, 114);
            this.sptbComment1.Name = "sptbComment1";
            this.sptbComment1.PreventEnterBeep = true;
            this.sptbComment1.Size = new System.Drawing.Size(140, 20);
            this.sptbComment1.TabIndex = 5;
            this.sptbComment1.Tag = "";
            // 
            // lblFilType
            // 
            // 
            // 
            // 
            this.lblFilType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFilType.Location = new System.Drawing.Point(8, 219);
            this.lblFilType.Name = "lblFilType";
            this.lblFilType.Size = new System.Drawing.Size(101, 23);
            this.lblFilType.TabIndex = 19;
            this.lblFilType.Text = "Type de fil";
            // 
            // cbFilType
            // 
            this.cbFilType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFilType.ForeColor = System.Drawing.Color.Black;
            this.cbFilType.FormattingEnabled =true;
            this.cbFilType.ItemHeight   = 15;
            this.cbFilType.Location = new System.Drawing.Point(115, 220);
            this.cbFilType.Name = "cbFilType";
            this.cbFilType.Size = new System.Drawing.Size(121, 21);
            this.cbFilType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFilType.TabIndex = 9;
            // 
            // cbAffranchissement
            // 
            this.cbAffranchissement.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAffranchissement.ForeColor = System.Drawing.Color.Black;
            this.cbAffranchissement.FormattingEnabled =true;
            this.cbAffranchissement.ItemHeight   = 15;
            this.cbAffranchissement.Location = new System.Drawing.Point(115, 191);
            this.cbAffranchissement.Name = "cbAffranchissement";
            this.cbAffranchissement.Size = new System.Drawing.Size(121, 21);
            this.cbAffranchissement.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbAffranchissement.TabIndex = 8;
            // 
            // lblCutToLength
            // 
            // 
            // 
            // 
            this.lblCutToLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutToLength.Location = new System.Drawing.Point(8, 191);
            this.lblCutToLength.Name = "lblCutToLength";
            this.lblCutToLength.Size = new System.Drawing.Size(114, 23);
            this.lblCutToLength.TabIndex = 13;
            this.lblCutToLength.Text = "Longueur découpe";
            // 
            // lblComment3
            // 
            // 
            // 
            // 
            this.lblComment3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment3.Location = new System.Drawing.Point(8, 163);
            this.lblComment3.Name = "lblComment3";
            this.lblComment3.Size = new System.Drawing.Size(82, 25);
            this.lblComment3.TabIndex = 11;
            this.lblComment3.Text = "Commentaire 3 :";
            // 
            // sptbComment3
            // 
            this.sptbComment3.Border.Class = "TextBoxBorder";
            this.sptbComment3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbComment3.DisabledBackColor = System.Drawing.Color.White;
            this.sptbComment3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbComment3.FocusHighlightEnabled = true;
            this.sptbComment3.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.sptbComment3.Location = new System.Drawing.Point(96, 166);
            this.sptbComment3.Name = "sptbComment3";
            this.sptbComment3.PreventEnterBeep = true;
            this.sptbComment3.Size = new System.Drawing.Size(140, 20);
            this.sptbComment3.TabIndex = 7;
            this.sptbComment3.Tag = "";
            // 
            // lblComment2
            // 
            // 
            // 
            // 
            this.lblComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment2.Location = new System.Drawing.Point(8, 137);
            this.lblComment2.Name = "lblComment2";
            this.lblComment2.Size = new System.Drawing.Size(82, 25);
            this.lblComment2.TabIndex = 9;
            this.lblComment2.Text = "Commentaire 2 :";
            // 
            // sptbComment2
            // 
            this.sptbComment2.Border.Class = "TextBoxBorder";
            this.sptbComment2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbComment2.DisabledBackColor = System.Drawing.Color.White;
            this.sptbComment2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbComment2.FocusHighlightEnabled = true;
            this.sptbComment2.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.sptbComment2.Location = new System.Drawing.Point(96, 140);
            this.sptbComment2.Name = "sptbComment2";
            this.sptbComment2.PreventEnterBeep = true;
            this.sptbComment2.Size = new System.Drawing.Size(140, 20);
            this.sptbComment2.TabIndex = 6;
            this.sptbComment2.Tag = "";
            // 
            // lblComment1
            // 
            // 
            // 
            // 
            this.lblComment1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment1.Location = new System.Drawing.Point(8, 111);
            this.lblComment1.Name = "lblComment1";
            this.lblComment1.Size = new System.Drawing.Size(82, 25);
            this.lblComment1.TabIndex = 7;
            this.lblComment1.Text = "Commentaire 1 :";
            // 
            // lblPartType
            // 
            // 
            // 
            // 
            this.lblPartType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartType.Location = new System.Drawing.Point(8, 55);
            this.lblPartType.Name = "lblPartType";
            this.lblPartType.Size = new System.Drawing.Size(82, 23);
            this.lblPartType.TabIndex = 6;
            this.lblPartType.Text = "Type article :";
            // 
            // lblProfil
            // 
            // 
            // 
            // 
            this.lblProfil.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfil.Location = new System.Drawing.Point(8, 28);
            this.lblProfil.Name = "lblProfil";
            this.lblProfil.Size = new System.Drawing.Size(82, 25);
            this.lblProfil.TabIndex = 5;
            this.lblProfil.Text = "Désignation 2 :";
            // 
            // lblPRS
            // 
            // 
            // 
            // 
            this.lblPRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPRS.Location = new System.Drawing.Point(8, 3);
            this.lblPRS.Name = "lblPRS";
            this.lblPRS.Size = new System.Drawing.Size(82, 23);
            this.lblPRS.TabIndex = 4;
            this.lblPRS.Text = "Désignation 1 :";
            // 
            // sptbProfil
            // 
            this.sptbProfil.Border.Class = "TextBoxBorder";
            this.sptbProfil.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbProfil.DisabledBackColor = System.Drawing.Color.White;
            this.sptbProfil.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbProfil.FocusHighlightEnabled = true;
            this.sptbProfil.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.sptbProfil.Location = new System.Drawing.Point(96, 31);
            this.sptbProfil.Name = "sptbProfil";
            this.sptbProfil.PreventEnterBeep = true;
            this.sptbProfil.Size = new System.Drawing.Size(140, 20);
            this.sptbProfil.TabIndex = 2;
            this.sptbProfil.Tag = "";
            // 
            // sptbPRS
            // 
            this.sptbPRS.Border.Class = "TextBoxBorder";
            this.sptbPRS.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbPRS.DisabledBackColor = System.Drawing.Color.White;
            this.sptbPRS.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbPRS.FocusHighlightEnabled = true;
            this.sptbPRS.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.sptbPRS.Location = new System.Drawing.Point(96, 5);
            this.sptbPRS.Name = "sptbPRS";
            this.sptbPRS.PreventEnterBeep = true;
            this.sptbPRS.Size = new System.Drawing.Size(140, 20);
            this.sptbPRS.TabIndex = 1;
            this.sptbPRS.Tag = "";
            // 
            // gpParams
            // 
            this.gpParams.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpParams.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpParams.Controls.Add(this.tbmPRF_PRS4);
            this.gpParams.Controls.Add(this.tbmPRF_PRS3);
            this.gpParams.Controls.Add(this.tbmPRF_PRS2);
            this.gpParams.Controls.Add(this.tbmPRF_PRS1);
            this.gpParams.Controls.Add(this.lbl4);
            this.gpParams.Controls.Add(this.lbl3);
            this.gpParams.Controls.Add(this.lbl2);
            this.gpParams.Controls.Add(this.lbl1);
            this.gpParams.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpParams.Location = new System.Drawing.Point(8, 530);
            this.gpParams.Name = "gpParams";
            this.gpParams.Size = new System.Drawing.Size(247, 108);
            // 
            // 
            // 
            this.gpParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpParams.Style.BackColorGradientAngle = 90;
            this.gpParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpParams.Style.BorderBottomWidth = 1;
            this.gpParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpParams.Style.BorderLeftWidth = 1;
            this.gpParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpParams.Style.BorderRightWidth = 1;
            this.gpParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpParams.Style.BorderTopWidth = 1;
            this.gpParams.Style.CornerDiameter = 4;
            this.gpParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpParams.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpParams.TabIndex = 2;
            // 
            // tbmPRF_PRS4
            // 
            this.tbmPRF_PRS4.BackColor = System.Drawing.Color.Transparent;
            this.tbmPRF_PRS4.Location = new System.Drawing.Point(96, 79);
            this.tbmPRF_PRS4.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPRF_PRS4.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPRF_PRS4.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPRF_PRS4.MinimumValue = 0;
            this.tbmPRF_PRS4.Name = "tbmPRF_PRS4";
            this.tbmPRF_PRS4.Size = new System.Drawing.Size(140, 20);
            this.tbmPRF_PRS4.TabIndex = 13;
            this.tbmPRF_PRS4.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPRF_PRS4.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmPRF_PRS3
            // 
            this.tbmPRF_PRS3.BackColor = System.Drawing.Color.Transparent;
            this.tbmPRF_PRS3.Location = new System.Drawing.Point(96, 53);
            this.tbmPRF_PRS3.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPRF_PRS3.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPRF_PRS3.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPRF_PRS3.MinimumValue = 0;
            this.tbmPRF_PRS3.Name = "tbmPRF_PRS3";
            this.tbmPRF_PRS3.Size = new System.Drawing.Size(140, 20);
            this.tbmPRF_PRS3.TabIndex = 12;
            this.tbmPRF_PRS3.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPRF_PRS3.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmPRF_PRS2
            // 
            this.tbmPRF_PRS2.BackColor = System.Drawing.Color.Transparent;
            this.tbmPRF_PRS2.Location = new System.Drawing.Point(96, 27);
            this.tbmPRF_PRS2.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPRF_PRS2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPRF_PRS2.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPRF_PRS2.MinimumValue = 0;
            this.tbmPRF_PRS2.Name = "tbmPRF_PRS2";
            this.tbmPRF_PRS2.Size = new System.Drawing.Size(140, 20);
            this.tbmPRF_PRS2.TabIndex = 11;
            this.tbmPRF_PRS2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPRF_PRS2.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmPRF_PRS1
            // 
            this.tbmPRF_PRS1.BackColor = System.Drawing.Color.Transparent;
            this.tbmPRF_PRS1.Location = new System.Drawing.Point(96, 1);
            this.tbmPRF_PRS1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPRF_PRS1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPRF_PRS1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPRF_PRS1.MinimumValue = 0;
            this.tbmPRF_PRS1.Name = "tbmPRF_PRS1";
            this.tbmPRF_PRS1.Size = new System.Drawing.Size(140, 20);
            this.tbmPRF_PRS1.TabIndex = 10;
            this.tbmPRF_PRS1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPRF_PRS1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lbl4
            // 
            // 
            // 
            // 
            this.lbl4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl4.Location = new System.Drawing.Point(20, 78);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(70, 25);
            this.lbl4.TabIndex = 7;
            this.lbl4.Text = "Longueur :";
            // 
            // lbl3
            // 
            // 
            // 
            // 
            this.lbl3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl3.Location = new System.Drawing.Point(20, 53);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(70, 23);
            this.lbl3.TabIndex = 6;
            this.lbl3.Text = "Hauteur base :";
            // 
            // lbl2
            // 
            // 
            // 
            // 
            this.lbl2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl2.Location = new System.Drawing.Point(20, 26);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(70, 25);
            this.lbl2.TabIndex = 5;
            this.lbl2.Text = "Épaisseur aile:";
            // 
            // lbl1
            // 
            // 
            // 
            // 
            this.lbl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl1.Location = new System.Drawing.Point(20, 1);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(70, 23);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "Épaisseur tôle :";
            // 
            // panelPRS
            // 
            this.panelPRS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelPRS.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelPRS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelPRS.Controls.Add(this.pbPRS);
            this.panelPRS.Controls.Add(this.lblSectionNumber);
            this.panelPRS.Controls.Add(this.cbProfil);
            this.panelPRS.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelPRS.Location = new System.Drawing.Point(8, 8);
            this.panelPRS.Name = "panelPRS";
            this.panelPRS.Size = new System.Drawing.Size(247, 255);
            // 
            // 
            // 
            this.panelPRS.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelPRS.Style.BackColorGradientAngle = 90;
            this.panelPRS.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPRS.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPRS.Style.BorderBottomWidth = 1;
            this.panelPRS.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPRS.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPRS.Style.BorderLeftWidth = 1;
            this.panelPRS.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPRS.Style.BorderRightWidth = 1;
            this.panelPRS.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPRS.Style.BorderTopWidth = 1;
            this.panelPRS.Style.CornerDiameter = 4;
            this.panelPRS.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelPRS.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPRS.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelPRS.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelPRS.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelPRS.TabIndex = 0;
            // 
            // pbPRS
            // 
            this.pbPRS.Location = new System.Drawing.Point(20, 32);
            this.pbPRS.Name = "pbPRS";
            this.pbPRS.Size = new System.Drawing.Size(200, 200);
            this.pbPRS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPRS.TabIndex = 4;
            this.pbPRS.TabStop = false;
            // 
            // lblSectionNumber
            // 
            // 
            // 
            // 
            this.lblSectionNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSectionNumber.Location = new System.Drawing.Point(8, 3);
            this.lblSectionNumber.Name = "lblSectionNumber";
            this.lblSectionNumber.Size = new System.Drawing.Size(75, 23);
            this.lblSectionNumber.TabIndex = 0;
            this.lblSectionNumber.Text = "Profil n° :";
            // 
            // cbProfil
            // 
            this.cbProfil.DisplayMember ="COMMERCIAL_NAME";
            this.cbProfil.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbProfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfil.ForeColor = System.Drawing.Color.Black;
            this.cbProfil.FormattingEnabled = true;
            this.cbProfil.ItemHeight = 15;
            this.cbProfil.Location = new System.Drawing.Point(96, 3);
            this.cbProfil.Name = "cbProfil";
            this.cbProfil.Size = new System.Drawing.Size(140, 21);
            this.cbProfil.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbProfil.TabIndex = 0;
            this.cbProfil.ValueMember = "REF_WORKSHOP_PRF";
            // 
            // partViewRowBindingSource
            // 
            this.partViewRowBindingSource.DataSource = typeof(NormeLin.Plm.PartView.PartView_Row);
            // 
            // FormBuildPRS
            // 
            this.LabelKey1 = "Designation 1 :";
            this.Name = "FormBuildPRS";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.Size = new System.Drawing.Size(1143, 734);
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
            this.epAme.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvAme).EndInit();
            this.epAileS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvAileSup).EndInit();
            this.epAileI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvAileInf).EndInit();
            this.epAmeA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvAmeArriere).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDiFleche)).EndInit();
            this.gpParams.ResumeLayout(false);
            this.panelPRS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPRS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partViewRowBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
