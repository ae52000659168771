namespace Jalvavel.Forms.Plm
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public class FormPlateOffcuts : global::Jalvavel.Forms.Data.FormStandard
    {
        private global::System.ComponentModel.IContainer components;

        internal global::DevComponents.DotNetBar.ButtonItem btnShowPreview;

        internal global::System.Windows.Forms.ImageList ilDockImage;

        internal global::DevComponents.DotNetBar.ButtonItem btnRefresh;

        private global::DevComponents.DotNetBar.DockContainerItem dockContainerItem1;

        internal global::ElnoRa.Graphics.Preview.PreviewControl preview;

        internal global::ElnoRa.SpDockingExtender spDockingExtender1;

        internal global::DevComponents.DotNetBar.PanelEx pnlPreview;

        internal global::DevComponents.DotNetBar.ButtonItem btnShowScrap;

        internal global::DevComponents.DotNetBar.ButtonItem btnInventory;

        internal global::DevComponents.DotNetBar.ButtonItem btnRefreshStock;

        private global::DevComponents.DotNetBar.PanelEx pnlGrid;

        internal global::System.Windows.Forms.BindingSource bsOffcuts;

        internal global::DevComponents.DotNetBar.ContextMenuBar cmbOffcuts;

        internal global::DevComponents.DotNetBar.ButtonItem btnCmbOffcuts;

        internal global::DevComponents.DotNetBar.ButtonItem btnDrafterView;

        internal global::DevComponents.DotNetBar.ButtonItem btnOpenWithNotepad;

        internal global::DevComponents.DotNetBar.ButtonItem btnRotation90;

        internal global::ElnoRa.SP_DataGridView dgvOffcut;

        internal global::DevComponents.DotNetBar.ButtonItem btnRefreshGeometry;

        internal global::DevComponents.DotNetBar.ButtonItem btnAvailableOffcuts;

        internal global::DevComponents.DotNetBar.ButtonItem btnChangeStatus;

        internal global::DevComponents.DotNetBar.ButtonItem btnSetUsedOffcut;

        internal global::DevComponents.DotNetBar.ButtonItem btnSetStockOffcut;

        public FormPlateOffcuts()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Jalvavel.Forms.Plm.FormPlateOffcuts));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.btnShowPreview = new global::DevComponents.DotNetBar.ButtonItem();
            this.ilDockImage = new global::System.Windows.Forms.ImageList(this.components);
            this.btnRefresh = new global::DevComponents.DotNetBar.ButtonItem();
            this.dockContainerItem1 = new global::DevComponents.DotNetBar.DockContainerItem();
            this.spDockingExtender1 = new global::ElnoRa.SpDockingExtender();
            this.pnlPreview = new global::DevComponents.DotNetBar.PanelEx();
            this.preview = new global::ElnoRa.Graphics.Preview.PreviewControl();
            this.pnlGrid = new global::DevComponents.DotNetBar.PanelEx();
            this.dgvOffcut = new global::ElnoRa.SP_DataGridView();
            this.cmbOffcuts = new global::DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbOffcuts = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnDrafterView = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnOpenWithNotepad = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnRotation90 = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnRefreshGeometry = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnShowScrap = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnInventory = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnRefreshStock = new global::DevComponents.DotNetBar.ButtonItem();
            this.bsOffcuts = new global::System.Windows.Forms.BindingSource(this.components);
            this.btnAvailableOffcuts = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnChangeStatus = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnSetUsedOffcut = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnSetStockOffcut = new global::DevComponents.DotNetBar.ButtonItem();
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlPreview.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvOffcut)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbOffcuts)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsOffcuts)).BeginInit();
            base.SuspendLayout();
            this.tsButtonBar.Size = new global::System.Drawing.Size(1000, 43);
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            this.pnlRecherche.Controls.Add(this.cmbOffcuts);
            this.pnlRecherche.Size = new global::System.Drawing.Size(1000, 30);
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlRecherche.Controls.SetChildIndex(this.ecCle0, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.lblCle0, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.ecCle1, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.lblCle1, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.cmbOffcuts, 0);
            this.pnlPrincipal.Controls.Add(this.pnlGrid);
            this.pnlPrincipal.Controls.Add(this.pnlPreview);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(1000, 527);
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = aps.aicm(28651);
            this.tsBtnTools.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnShowPreview,
                this.btnRefresh,
                this.btnShowScrap,
                this.btnAvailableOffcuts,
                this.btnInventory,
                this.btnRefreshStock
            });
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).StateButton = null;
            this.dockSiteTop.Size = new global::System.Drawing.Size(1000, 0);
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 600);
            this.dockSiteBottom.Size = new global::System.Drawing.Size(1000, 0);
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 600);
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            this.dockSiteRight.Location = new global::System.Drawing.Point(1000, 0);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 600);
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            this.barManager.Images = this.ilDockImage;
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 600);
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(1000, 0);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 600);
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(1000, 0);
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 600);
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(1000, 0);
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            this.ecCle0.Champ = aps.aicm(27088);
            this.ecCle0.ChampCle = aps.aicm(27096);
            this.ecCle0.ModeRequete = true;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = aps.aicm(28555);
            this.ecCle0.Titre = aps.aicm(28651);
            this.btnShowPreview.CanCustomize = false;
            this.btnShowPreview.Category = aps.aicm(28659);
            this.btnShowPreview.GlobalItem = false;
            this.btnShowPreview.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(aps.aicm(28663));
            this.btnShowPreview.Name = aps.aicm(28619);
            this.btnShowPreview.Shortcuts.Add(global::DevComponents.DotNetBar.eShortcut.F9);
            this.btnShowPreview.Text = aps.aicm(28634);
            this.btnShowPreview.Tooltip = aps.aicm(28634);
            this.ilDockImage.ImageStream = (global::System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject(aps.aicm(28193));
            this.ilDockImage.TransparentColor = global::System.Drawing.Color.Transparent;
            this.ilDockImage.Images.SetKeyName(0, aps.aicm(28165));
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRefresh.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(aps.aicm(28246));
            this.btnRefresh.Name = aps.aicm(28326);
            this.btnRefresh.Shortcuts.Add(global::DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = aps.aicm(28337);
            this.dockContainerItem1.Name = aps.aicm(27149);
            this.dockContainerItem1.Text = aps.aicm(27149);
            this.spDockingExtender1.FormDockingMode = global::ElnoRa.DockingMode.Standard;
            this.pnlPreview.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlPreview.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPreview.Controls.Add(this.preview);
            this.pnlPreview.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlPreview.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.pnlPreview.Location = new global::System.Drawing.Point(613, 1);
            this.pnlPreview.Name = aps.aicm(27250);
            this.pnlPreview.Size = new global::System.Drawing.Size(386, 525);
            this.spDockingExtender1.GetSpDockProperties(this.pnlPreview).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlPreview).DefaultWidth = 500;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPreview).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPreview).DockSite = global::System.Windows.Forms.DockStyle.Right;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPreview).ImageIndex = 0;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPreview).StateButton = this.btnShowPreview;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPreview).Title = aps.aicm(28634);
            this.pnlPreview.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPreview.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPreview.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPreview.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPreview.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPreview.Style.GradientAngle = 90;
            this.pnlPreview.TabIndex = 3;
            this.preview.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.preview.Location = new global::System.Drawing.Point(0, 0);
            this.preview.Margin = new global::System.Windows.Forms.Padding(0);
            this.preview.Name = aps.aicm(30630);
            this.preview.Size = new global::System.Drawing.Size(386, 525);
            this.spDockingExtender1.GetSpDockProperties(this.preview).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.preview).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.preview).ImageIndex = 0;
            this.spDockingExtender1.GetSpDockProperties(this.preview).StateButton = null;
            this.preview.TabIndex = 1;
            this.pnlGrid.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlGrid.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGrid.Controls.Add(this.dgvOffcut);
            this.pnlGrid.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new global::System.Drawing.Point(1, 1);
            this.pnlGrid.Name = aps.aicm(27221);
            this.pnlGrid.Size = new global::System.Drawing.Size(612, 525);
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).DockSite = global::System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).StateButton = null;
            this.pnlGrid.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlGrid.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGrid.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGrid.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGrid.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGrid.Style.GradientAngle = 90;
            this.pnlGrid.TabIndex = 36;
            this.dgvOffcut.AllowExpandButtons = false;
            this.dgvOffcut.AllowUserToAddRows = false;
            this.dgvOffcut.AllowUserToChangeEditGrid = true;
            this.dgvOffcut.AllowUserToDeleteRows = true;
            this.dgvOffcut.AllowUserToResizeColumns = true;
            this.dgvOffcut.AllowUserToResizeRows = false;
            this.dgvOffcut.AutoGenerateColumns = false;
            this.dgvOffcut.BackgroundColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvOffcut.CanEditGrid = false;
            this.dgvOffcut.CanShowToolBar = true;
            this.dgvOffcut.ColumnHeaderVisible = true;
            this.dgvOffcut.DataMember = "";
            this.dgvOffcut.DataSource = null;
            dataGridViewCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle.Font = new global::System.Drawing.Font(aps.aicm(27125), 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOffcut.DefaultCellStyle = dataGridViewCellStyle;
            this.dgvOffcut.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvOffcut.EditGrid = false;
            this.dgvOffcut.EnableButtonNewInBar = true;
            this.dgvOffcut.EnableButtonSupprInBar = true;
            this.dgvOffcut.EnableWaitAnim = false;
            this.dgvOffcut.GridColor = global::System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvOffcut.Location = new global::System.Drawing.Point(0, 0);
            this.dgvOffcut.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvOffcut.MultiSelect = true;
            this.dgvOffcut.Name = aps.aicm(28236);
            this.dgvOffcut.RowHeadersVisible = true;
            this.dgvOffcut.SaveConfig = true;
            this.dgvOffcut.ShowColumnContextMenu = true;
            this.dgvOffcut.ShowToolBar = true;
            this.dgvOffcut.Size = new global::System.Drawing.Size(612, 525);
            this.dgvOffcut.SortString = null;
            this.spDockingExtender1.GetSpDockProperties(this.dgvOffcut).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dgvOffcut).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dgvOffcut).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dgvOffcut).StateButton = null;
            this.dgvOffcut.StringAlphaNumeric = true;
            this.dgvOffcut.SupportFiltering = false;
            this.dgvOffcut.TabIndex = 31;
            this.dgvOffcut.VirtualMode = false;
            this.cmbOffcuts.AntiAlias = true;
            this.cmbOffcuts.DockSide = global::DevComponents.DotNetBar.eDockSide.Top;
            this.cmbOffcuts.Font = new global::System.Drawing.Font(aps.aicm(28259), 9f);
            this.cmbOffcuts.IsMaximized = false;
            this.cmbOffcuts.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnCmbOffcuts
            });
            this.cmbOffcuts.Location = new global::System.Drawing.Point(735, 6);
            this.cmbOffcuts.Name = aps.aicm(28268);
            this.cmbOffcuts.Size = new global::System.Drawing.Size(233, 27);
            this.spDockingExtender1.GetSpDockProperties(this.cmbOffcuts).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.cmbOffcuts).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.cmbOffcuts).ImageIndex = 0;
            this.spDockingExtender1.GetSpDockProperties(this.cmbOffcuts).StateButton = null;
            this.cmbOffcuts.Stretch = true;
            this.cmbOffcuts.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbOffcuts.TabIndex = 16;
            this.cmbOffcuts.TabStop = false;
            this.btnCmbOffcuts.AutoExpandOnClick = true;
            this.btnCmbOffcuts.Name = aps.aicm(28286);
            this.btnCmbOffcuts.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnDrafterView,
                this.btnOpenWithNotepad,
                this.btnRotation90,
                this.btnRefreshGeometry,
                this.btnChangeStatus
            });
            this.btnCmbOffcuts.Text = aps.aicm(28279);
            this.btnDrafterView.BeginGroup = true;
            this.btnDrafterView.Name = aps.aicm(27326);
            this.btnDrafterView.Text = aps.aicm(27277);
            this.btnOpenWithNotepad.Name = aps.aicm(27285);
            this.btnOpenWithNotepad.Text = aps.aicm(27368);
            this.btnRotation90.Name = aps.aicm(27386);
            this.btnRotation90.Text = aps.aicm(27336);
            this.btnRefreshGeometry.Name = aps.aicm(27350);
            this.btnRefreshGeometry.Text = aps.aicm(28337);
            this.btnShowScrap.AutoCheckOnClick = true;
            this.btnShowScrap.BeginGroup = true;
            this.btnShowScrap.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(aps.aicm(26932));
            this.btnShowScrap.Name = aps.aicm(26886);
            this.btnShowScrap.Text = aps.aicm(26899);
            this.btnInventory.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(aps.aicm(26979));
            this.btnInventory.Name = aps.aicm(26784);
            this.btnInventory.Text = aps.aicm(26797);
            this.btnRefreshStock.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(aps.aicm(26808));
            this.btnRefreshStock.Name = aps.aicm(26765);
            this.btnRefreshStock.Text = aps.aicm(26781);
            this.bsOffcuts.AllowNew = false;
            this.btnAvailableOffcuts.AutoCheckOnClick = true;
            this.btnAvailableOffcuts.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(aps.aicm(26869));
            this.btnAvailableOffcuts.Name = aps.aicm(30502);
            this.btnAvailableOffcuts.Text = aps.aicm(30473);
            this.btnChangeStatus.BeginGroup = true;
            this.btnChangeStatus.Name = aps.aicm(30585);
            this.btnChangeStatus.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnSetStockOffcut,
                this.btnSetUsedOffcut
            });
            this.btnChangeStatus.Text = aps.aicm(30551);
            this.btnSetUsedOffcut.Name = aps.aicm(27103);
            this.btnSetUsedOffcut.Text = aps.aicm(26686);
            this.btnSetStockOffcut.Name = aps.aicm(26639);
            this.btnSetStockOffcut.Text = aps.aicm(26721);
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender1;
            this.HelpId = 192;
            this.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(aps.aicm(26741));
            this.LabelKey1 = aps.aicm(28651);
            this.MinimumSize = new global::System.Drawing.Size(1000, 600);
            this.Name = aps.aicm(26703);
            this.Size = new global::System.Drawing.Size(1000, 600);
            this.spDockingExtender1.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this).StateButton = null;
            this.Titre = aps.aicm(30646);
            base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteRight, 0);
            base.Controls.SetChildIndex(this.dockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteBottom, 0);
            base.Controls.SetChildIndex(this.dockSiteTop, 0);
            base.Controls.SetChildIndex(this.tsButtonBar, 0);
            base.Controls.SetChildIndex(this.pnlRecherche, 0);
            base.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlPreview.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvOffcut)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbOffcuts)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsOffcuts)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
