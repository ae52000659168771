using System.Drawing;
using System.Windows.Forms;
namespace Jalvavel.Forms.Plm.Stock
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormStockPriceResponseOrderCreation : Jalvavel.Forms.Data.FormStandardForApi
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlDetails;
        internal DevComponents.DotNetBar.PanelEx pnlSuppliers;
        internal DevComponents.DotNetBar.PanelEx pnlResponses;
        internal ElnoRa.SP_DataGridView dgvSuppliers;
        internal DevComponents.DotNetBar.Bar toolBarSelectSuppliers;
        private DevComponents.DotNetBar.ItemContainer itemContainerSuppliers;
        internal DevComponents.DotNetBar.ButtonItem btnSelectSuppliers;
        internal DevComponents.DotNetBar.ButtonItem btnUnSelectSuppliers;
        internal DevComponents.DotNetBar.ButtonItem btnInvertSuppliers;
        internal ElnoRa.SP_DataGridView dgvResponses;
        internal DevComponents.DotNetBar.Bar toolBarSelectResponses;
        private DevComponents.DotNetBar.ItemContainer itemContainerResponses;
        internal DevComponents.DotNetBar.ButtonItem btnSelectResponses;
        internal DevComponents.DotNetBar.ButtonItem btnUnSelectResponses;
        internal DevComponents.DotNetBar.ButtonItem btnInvertResponses;
        internal ImageList ilCheckBoxImages;
        internal BindingSource bsSuppliers;
        internal BindingSource bsResponses;
        internal DevComponents.DotNetBar.PanelEx pnlTop;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcEmployee;
        internal DevComponents.DotNetBar.LabelX lblEmployee;
        public FormStockPriceResponseOrderCreation()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle2;
            System.ComponentModel.ComponentResourceManager resources;
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1;
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockPriceResponseOrderCreation));
            DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            tsGeneral = new DevComponents.DotNetBar.TabStrip();
            tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            pnlSuppliers = new DevComponents.DotNetBar.PanelEx();
            pnlResponses = new DevComponents.DotNetBar.PanelEx();
            dgvSuppliers = new ElnoRa.SP_DataGridView();
            toolBarSelectSuppliers = new DevComponents.DotNetBar.Bar();
            itemContainerSuppliers = new DevComponents.DotNetBar.ItemContainer();
            btnSelectSuppliers = new DevComponents.DotNetBar.ButtonItem();
            btnUnSelectSuppliers = new DevComponents.DotNetBar.ButtonItem();
            btnInvertSuppliers = new DevComponents.DotNetBar.ButtonItem();
            pnlTop = new DevComponents.DotNetBar.PanelEx();
            stbcEmployee = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            lblEmployee = new DevComponents.DotNetBar.LabelX();
            pnlDetails = new DevComponents.DotNetBar.PanelEx();
            dgvResponses = new ElnoRa.SP_DataGridView();
            toolBarSelectResponses = new DevComponents.DotNetBar.Bar();
            itemContainerResponses = new DevComponents.DotNetBar.ItemContainer();
            btnSelectResponses = new DevComponents.DotNetBar.ButtonItem();
            btnUnSelectResponses = new DevComponents.DotNetBar.ButtonItem();
            btnInvertResponses = new DevComponents.DotNetBar.ButtonItem();
            ilCheckBoxImages = new ImageList(this.components);
            bsSuppliers = new BindingSource(this.components);
            bsResponses = new BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            pnlGeneral.SuspendLayout();
            pnlSuppliers.SuspendLayout();
            pnlResponses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSuppliers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)toolBarSelectSuppliers).BeginInit();
            pnlTop.SuspendLayout();
            pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvResponses).BeginInit();
            ((System.ComponentModel.ISupportInitialize)toolBarSelectResponses).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsSuppliers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsResponses).BeginInit();
            SuspendLayout();
            this.tsButtonBar.Size = new System.Drawing.Size(1200, 43);
            this.pnlRecherche.Size = new System.Drawing.Size(1200, 30);
            pnlRecherche.Style.Alignment = StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(pnlGeneral);
            this.pnlPrincipal.Controls.Add(tsGeneral);
            pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(1200, 627);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = aps.aicm(223362);
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = aps.aicm(223332);
            this.dockSiteTop.Size = new System.Drawing.Size(1200, 0);

            // 
            // tsGeneral
            // 

            tsGeneral.AutoSelectAttachedControl = true;
            tsGeneral.CanReorderTabs = true;
            tsGeneral.CloseButtonVisible = true;
            tsGeneral.ColorScheme.TabBackground = Color.Transparent;
            tsGeneral.ColorScheme.TabBackground2 = Color.Transparent;
            tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1f)});
            tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1f)});
            tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.White, 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1f)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = Color.Black;
            this.tsGeneral.Location = new Point(20, 20);
            this.tsGeneral.Name = aps.aicm(224481);
            this.tsGeneral.SelectedTab = tiGeneral;
            this.tsGeneral.SelectedTabFont = new Font(aps.aicm(224373), 8.25f, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(1160, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 7;
            this.tsGeneral.Tabs.Add(tiGeneral);
            this.tsGeneral.Text = aps.aicm(224385);
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineFixed;
            // 
            // tiGeneral
            // 
            this.tiGeneral.Name = aps.aicm(224499);
            this.tiGeneral.Text = aps.aicm(224385);
            // 
            // pnlGeneral
            // 
            pnlGeneral.CanvasColor = SystemColors.Control;
            pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlGeneral.Controls.Add(pnlSuppliers);
            pnlGeneral.Controls.Add(pnlTop);
            pnlGeneral.Controls.Add(pnlDetails);
            pnlGeneral.DisabledBackColor = Color.Empty;
            pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGeneral.Location = new Point(20, 47);
            pnlGeneral.Name = aps.aicm(223676);
            pnlGeneral.Size = new System.Drawing.Size(1160, 560);
            pnlGeneral.Style.Alignment = StringAlignment.Center;
            pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlGeneral.Style.GradientAngle = 90;
            pnlGeneral.TabIndex = 15;
            // 
            // pnlSuppliers
            // 
            pnlSuppliers.CanvasColor = SystemColors.Control;
            pnlSuppliers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlSuppliers.Controls.Add(pnlResponses);
            pnlSuppliers.DisabledBackColor = Color.Empty;
            pnlSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSuppliers.Location = new Point(0, 61);
            pnlSuppliers.Name = aps.aicm(226129);
            pnlSuppliers.Size = new System.Drawing.Size(1160, 259);
            pnlSuppliers.Style.Alignment = StringAlignment.Center;
            pnlSuppliers.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSuppliers.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSuppliers.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSuppliers.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSuppliers.Style.GradientAngle = 90;
            pnlSuppliers.TabIndex = 83;
            // 
            // pnlResponses
            // 
            pnlResponses.CanvasColor = SystemColors.Control;
            pnlResponses.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlResponses.Controls.Add(dgvSuppliers);
            pnlResponses.Controls.Add(toolBarSelectSuppliers);
            pnlResponses.DisabledBackColor = Color.Empty;
            pnlResponses.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlResponses.Location = new Point(0, 0);
            pnlResponses.Name = aps.aicm(227115);
            pnlResponses.Size = new System.Drawing.Size(1160, 259);
            pnlResponses.Style.Alignment = StringAlignment.Center;
            pnlResponses.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlResponses.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlResponses.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlResponses.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlResponses.Style.GradientAngle = 90;
            pnlResponses.TabIndex = 87;
            // 
            // dgvSuppliers
            // 
            dgvSuppliers.AllowExpandButtons = false;
            dgvSuppliers.AllowUserToAddRows = false;
            dgvSuppliers.AllowUserToChangeEditGrid = false;
            dgvSuppliers.AllowUserToDeleteRows = false;
            dgvSuppliers.AllowUserToResizeColumns = true;
            dgvSuppliers.AllowUserToResizeRows = false;
            dgvSuppliers.AutoGenerateColumns = false;
            dgvSuppliers.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvSuppliers.CanEditGrid = false;
            dgvSuppliers.CanShowToolBar = false;
            dgvSuppliers.ColumnHeaderVisible = true;
            dgvSuppliers.DataMember = "";
            dgvSuppliers.DataSource = bsSuppliers;
            DataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            DataGridViewCellStyle2.Font = new Font(aps.aicm(224373), 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle2.ForeColor = Color.Black;
            DataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            DataGridViewCellStyle2.SelectionForeColor = Color.Black;
            DataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvSuppliers.DefaultCellStyle = DataGridViewCellStyle2;
            this.dgvSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvSuppliers.EditGrid = false;
            dgvSuppliers.EnableButtonNewInBar = false;
            dgvSuppliers.EnableButtonSupprInBar = false;
            dgvSuppliers.EnableWaitAnim = false;
            dgvSuppliers.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvSuppliers.Location = new Point(0, 27);
            dgvSuppliers.ManualConfigMode = false;
            dgvSuppliers.Margin = new System.Windows.Forms.Padding(4);
            dgvSuppliers.MultiSelect = true;
            this.dgvSuppliers.Name = aps.aicm(224341);
            dgvSuppliers.OverridedParent = null;
            dgvSuppliers.RowHeadersVisible = true;
            dgvSuppliers.SaveConfig = false;
            dgvSuppliers.ShowColumnContextMenu = true;
            dgvSuppliers.ShowToolBar = true;
            this.dgvSuppliers.Size = new System.Drawing.Size(1160, 232);
            dgvSuppliers.SortString = null;
            dgvSuppliers.StringAlphaNumeric = true;
            dgvSuppliers.SupportFiltering = false;
            dgvSuppliers.SupportMove = false;
            this.dgvSuppliers.TabIndex = 76;
            dgvSuppliers.TradContext = 0;
            dgvSuppliers.VirtualMode = false;
            // 
            // toolBarSelectSuppliers
            // 
            toolBarSelectSuppliers.AntiAlias = true;
            toolBarSelectSuppliers.BackColor = Color.Transparent;
            toolBarSelectSuppliers.Dock = System.Windows.Forms.DockStyle.Top;
            toolBarSelectSuppliers.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            toolBarSelectSuppliers.Font = new Font(aps.aicm(226057), 9f);
            toolBarSelectSuppliers.IsMaximized = false;
            toolBarSelectSuppliers.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { itemContainerSuppliers });
            toolBarSelectSuppliers.Location = new Point(0, 0);
            toolBarSelectSuppliers.Margin = new System.Windows.Forms.Padding(0);
            toolBarSelectSuppliers.Name = aps.aicm(221383);
            toolBarSelectSuppliers.RoundCorners = false;
            toolBarSelectSuppliers.Size = new System.Drawing.Size(1160, 27);
            toolBarSelectSuppliers.Stretch = true;
            toolBarSelectSuppliers.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            toolBarSelectSuppliers.TabIndex = 77;
            toolBarSelectSuppliers.TabStop = false;
            toolBarSelectSuppliers.Text = aps.aicm(225024);
            // 
            // itemContainerSuppliers
            // 
            itemContainerSuppliers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainerSuppliers.BeginGroup = true;
            itemContainerSuppliers.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            itemContainerSuppliers.Name = aps.aicm(225042);
            itemContainerSuppliers.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnSelectSuppliers, btnUnSelectSuppliers, btnInvertSuppliers });
            itemContainerSuppliers.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainerSuppliers.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainerSuppliers.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSelectSuppliers
            // 
            btnSelectSuppliers.Icon = (Icon)resources.GetObject(aps.aicm(225109));
            btnSelectSuppliers.Name = aps.aicm(224832);
            btnSelectSuppliers.Text = aps.aicm(224858);
            btnSelectSuppliers.Tooltip = aps.aicm(224858);
            // 
            // btnUnSelectSuppliers
            // 
            btnUnSelectSuppliers.Icon = (Icon)resources.GetObject(aps.aicm(224948));
            btnUnSelectSuppliers.Name = aps.aicm(224549);
            btnUnSelectSuppliers.Text = aps.aicm(224729);
            btnUnSelectSuppliers.Tooltip = aps.aicm(224729);
            // 
            // btnInvertSuppliers
            // 
            btnInvertSuppliers.Icon = (Icon)resources.GetObject(aps.aicm(224293));
            btnInvertSuppliers.Name = aps.aicm(224317);
            btnInvertSuppliers.Text = aps.aicm(224280);
            btnInvertSuppliers.Tooltip = aps.aicm(224280);
            // 
            // pnlTop
            // 
            pnlTop.CanvasColor = SystemColors.Control;
            pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlTop.Controls.Add(stbcEmployee);
            pnlTop.Controls.Add(lblEmployee);
            pnlTop.DisabledBackColor = Color.Empty;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = aps.aicm(221243);
            this.pnlTop.Size = new System.Drawing.Size(1160, 61);
            pnlTop.Style.Alignment = StringAlignment.Center;
            pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlTop.Style.GradientAngle = 90;
            pnlTop.TabIndex = 90;
            // 
            // stbcEmployee
            // 
            stbcEmployee.BackColor = Color.Transparent;
            stbcEmployee.DisplayButton = true;
            stbcEmployee.EnableButton = true;
            stbcEmployee.ForbiddenChars = null;
            this.stbcEmployee.Location = new Point(140, 14);
            stbcEmployee.ManageCompany = false;
            stbcEmployee.MandatoryField = false;
            stbcEmployee.Margin = new System.Windows.Forms.Padding(0);
            stbcEmployee.MaxLength = 32767;
            this.stbcEmployee.Name = aps.aicm(224453);
            stbcEmployee.ReadOnly = false;
            stbcEmployee.Size = new System.Drawing.Size(207, 22);
            this.stbcEmployee.TabIndex = 1;
            stbcEmployee.TitleTradKey = aps.aicm(223563);
            // 
            // lblEmployee
            // 
            this.lblEmployee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmployee.Location = new Point(18, 14);
            this.lblEmployee.Name = aps.aicm(223652);
            this.lblEmployee.Size = new System.Drawing.Size(118, 23);
            this.lblEmployee.TabIndex = 0;
            this.lblEmployee.Text = aps.aicm(223563);
            // 
            // pnlDetails
            // 
            pnlDetails.CanvasColor = SystemColors.Control;
            pnlDetails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlDetails.Controls.Add(dgvResponses);
            pnlDetails.Controls.Add(toolBarSelectResponses);
            pnlDetails.DisabledBackColor = Color.Empty;
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.Location = new Point(0, 320);
            this.pnlDetails.Name = aps.aicm(223246);
            this.pnlDetails.Size = new System.Drawing.Size(1160, 240);
            pnlDetails.Style.Alignment = StringAlignment.Center;
            pnlDetails.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlDetails.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlDetails.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlDetails.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlDetails.Style.GradientAngle = 90;
            pnlDetails.TabIndex = 79;
            // 
            // dgvResponses
            // 
            dgvResponses.AllowExpandButtons = false;
            dgvResponses.AllowUserToAddRows = false;
            dgvResponses.AllowUserToChangeEditGrid = false;
            dgvResponses.AllowUserToDeleteRows = false;
            dgvResponses.AllowUserToResizeColumns = true;
            dgvResponses.AllowUserToResizeRows = false;
            dgvResponses.AutoGenerateColumns = false;
            dgvResponses.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvResponses.CanEditGrid = false;
            dgvResponses.CanShowToolBar = false;
            dgvResponses.ColumnHeaderVisible = true;
            dgvResponses.DataMember = "";
            dgvResponses.DataSource = bsResponses;
            DataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 255);
            DataGridViewCellStyle1.Font = new Font(aps.aicm(224373), 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle1.ForeColor = Color.Black;
            DataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            DataGridViewCellStyle1.SelectionForeColor = Color.Black;
            DataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgvResponses.DefaultCellStyle = DataGridViewCellStyle1;
            this.dgvResponses.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvResponses.EditGrid = false;
            dgvResponses.EnableButtonNewInBar = false;
            dgvResponses.EnableButtonSupprInBar = false;
            dgvResponses.EnableWaitAnim = false;
            dgvResponses.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvResponses.Location = new Point(0, 27);
            dgvResponses.ManualConfigMode = false;
            dgvResponses.Margin = new System.Windows.Forms.Padding(4);
            dgvResponses.MultiSelect = true;
            this.dgvResponses.Name = aps.aicm(221290);
            dgvResponses.OverridedParent = null;
            dgvResponses.RowHeadersVisible = true;
            dgvResponses.SaveConfig = false;
            dgvResponses.ShowColumnContextMenu = true;
            dgvResponses.ShowToolBar = true;
            this.dgvResponses.Size = new System.Drawing.Size(1160, 213);
            dgvResponses.SortString = null;
            dgvResponses.StringAlphaNumeric = true;
            dgvResponses.SupportFiltering = false;
            dgvResponses.SupportMove = false;
            this.dgvResponses.TabIndex = 76;
            dgvResponses.TradContext = 0;
            dgvResponses.VirtualMode = false;
            // 
            // toolBarSelectResponses
            // 
            toolBarSelectResponses.AntiAlias = true;
            toolBarSelectResponses.BackColor = Color.Transparent;
            toolBarSelectResponses.Dock = System.Windows.Forms.DockStyle.Top;
            toolBarSelectResponses.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            toolBarSelectResponses.Font = new Font(aps.aicm(226057), 9f);
            toolBarSelectResponses.IsMaximized = false;
            toolBarSelectResponses.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { itemContainerResponses });
            toolBarSelectResponses.Location = new Point(0, 0);
            toolBarSelectResponses.Margin = new System.Windows.Forms.Padding(0);
            toolBarSelectResponses.Name = aps.aicm(226160);
            toolBarSelectResponses.RoundCorners = false;
            toolBarSelectResponses.Size = new System.Drawing.Size(1160, 27);
            toolBarSelectResponses.Stretch = true;
            toolBarSelectResponses.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            toolBarSelectResponses.TabIndex = 77;
            toolBarSelectResponses.TabStop = false;
            toolBarSelectResponses.Text = aps.aicm(225024);
            // 
            // itemContainerResponses
            // 
            itemContainerResponses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainerResponses.BeginGroup = true;
            itemContainerResponses.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            itemContainerResponses.Name = aps.aicm(223441);
            itemContainerResponses.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnSelectResponses, btnUnSelectResponses, btnInvertResponses });
            itemContainerResponses.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainerResponses.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainerResponses.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSelectResponses
            // 
            btnSelectResponses.Icon = (Icon)resources.GetObject(aps.aicm(223373));
            btnSelectResponses.Name = aps.aicm(223476);
            btnSelectResponses.Text = aps.aicm(224858);
            btnSelectResponses.Tooltip = aps.aicm(224858);
            // 
            // btnUnSelectResponses
            // 
            btnUnSelectResponses.Icon = (Icon)resources.GetObject(aps.aicm(227096));
            btnUnSelectResponses.Name = aps.aicm(227148);
            btnUnSelectResponses.Text = aps.aicm(224729);
            btnUnSelectResponses.Tooltip = aps.aicm(224729);
            // 
            // btnInvertResponses
            // 
            btnInvertResponses.Icon = (Icon)resources.GetObject(aps.aicm(227213));
            btnInvertResponses.Name = aps.aicm(227326);
            btnInvertResponses.Text = aps.aicm(224280);
            btnInvertResponses.Tooltip = aps.aicm(224280);
            // 
            // ilCheckBoxImages
            // 
            ilCheckBoxImages.ImageStream = ((ImageListStreamer)(resources.GetObject(aps.aicm(226877))));
            ilCheckBoxImages.TransparentColor = Color.Transparent;
            ilCheckBoxImages.Images.SetKeyName(0, aps.aicm(226922));
            ilCheckBoxImages.Images.SetKeyName(1, aps.aicm(226472));
            ilCheckBoxImages.Images.SetKeyName(2, aps.aicm(226451));
            ilCheckBoxImages.Images.SetKeyName(3, aps.aicm(226080));
            // 
            // FormStockPriceResponseOrderCreation
            // 
            base.LabelKey1 = aps.aicm(223362);
            base.LabelKey2 = aps.aicm(223332);
            this.MinimumSize = new System.Drawing.Size(1200, 700);
            base.Name = aps.aicm(223348);
            base.Size = new System.Drawing.Size(1200, 700);
            base.Title = aps.aicm(223326);
            this.dockSiteBottom.Location = new Point(0, 700);
            this.dockSiteBottom.Size = new System.Drawing.Size(1200, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 700);
            this.dockSiteRight.Location = new Point(1200, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 700);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 700);
            this.toolBarDockSiteRight.Location = new Point(1200, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 700);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1200, 0);
            this.toolBarDockSiteBottom.Location = new Point(0, 700);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1200, 0);
            this.ecCle0.ManageCompany = true;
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
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            pnlGeneral.ResumeLayout(false);
            pnlSuppliers.ResumeLayout(false);
            pnlResponses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvSuppliers).EndInit();
            ((System.ComponentModel.ISupportInitialize)toolBarSelectSuppliers).EndInit();
            pnlTop.ResumeLayout(false);
            pnlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvResponses).EndInit();
            ((System.ComponentModel.ISupportInitialize)toolBarSelectResponses).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsSuppliers).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsResponses).EndInit();
            this.ResumeLayout(false);
        }
    }
}
