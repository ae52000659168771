#pragma warning disable //Disable bad formated code
namespace Jalvavel.Forms.Plm.Nesting
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormPlateNestingGaps : Jalvavel.Forms.Data.FormStandard
    {
        public FormPlateNestingGaps()
        {
            InitializeComponent();
        }
 
        #region IDisposable

        private global::System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormPlateNestingGaps));
            global::System.Windows.Forms.DataGridViewCellStyle dgvNestingGaps_DefaultCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.dgvNestingGaps = new ElnoRa.SP_DataGridView();
            this.bsNestingGaps = new global::System.Windows.Forms.BindingSource(this.components);
            this.ilDockImage = new global::System.Windows.Forms.ImageList(this.components);
            this.btnRefresh = new global::DevComponents.DotNetBar.ButtonItem();
            this.dockContainerItem1 = new global::DevComponents.DotNetBar.DockContainerItem();
            this.spDockingExtender1 = new ElnoRa.SpDockingExtender();
            this.pnlGrid = new global::DevComponents.DotNetBar.PanelEx();
            this.cmbNestingGaps = new global::DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbNestingGaps = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnReset = new global::DevComponents.DotNetBar.ButtonItem();
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvNestingGaps)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsNestingGaps)).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbNestingGaps)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new global::System.Drawing.Size(1000, 41);
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new global::System.Drawing.Size(1000, 30);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom) 
            | global::DevComponents.DotNetBar.eBorderSide.Left)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cmbNestingGaps);
            this.pnlPrincipal.Controls.Add(this.pnlGrid);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(1000, 529);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom) 
            | global::DevComponents.DotNetBar.eBorderSide.Left)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.spDockingExtender1.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = "Ecart Navette";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh});
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "NESTING_GAP";
            this.ecCle0.ChampCle = "ID_GAP";
            this.ecCle0.ModeRequete = true;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = "NESTING_GAPS";
            this.ecCle0.Titre = "Ecart Navette";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new global::System.Drawing.Size(1000, 0);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 600);
            this.dockSiteBottom.Size = new global::System.Drawing.Size(1000, 0);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new global::System.Drawing.Point(1000, 0);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 600);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 600);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.ilDockImage;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 600);
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(1000, 0);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(1000, 0);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 600);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 600);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(1000, 0);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // dgvNestingGaps
            // 
            this.dgvNestingGaps.AllowExpandButtons = false;
            this.dgvNestingGaps.AllowUserToAddRows = false;
            this.dgvNestingGaps.AllowUserToChangeEditGrid = true;
            this.dgvNestingGaps.AllowUserToDeleteRows = true;
            this.dgvNestingGaps.AllowUserToResizeColumns = true;
            this.dgvNestingGaps.AllowUserToResizeRows = false;
            this.dgvNestingGaps.AutoGenerateColumns = false;
            this.dgvNestingGaps.BackgroundColor = global::System.Drawing.Color.White;
            this.dgvNestingGaps.CanEditGrid = false;
            this.dgvNestingGaps.CanShowToolBar = true;
            this.dgvNestingGaps.ColumnHeaderVisible = true;
            this.dgvNestingGaps.DataMember = "";
            this.dgvNestingGaps.DataSource = this.bsNestingGaps;
            dgvNestingGaps_DefaultCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvNestingGaps_DefaultCellStyle.BackColor = global::System.Drawing.SystemColors.Window;
            dgvNestingGaps_DefaultCellStyle.Font = new global::System.Drawing.Font("Segoe UI", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dgvNestingGaps_DefaultCellStyle.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dgvNestingGaps_DefaultCellStyle.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dgvNestingGaps_DefaultCellStyle.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dgvNestingGaps_DefaultCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNestingGaps.DefaultCellStyle = dgvNestingGaps_DefaultCellStyle;
            this.dgvNestingGaps.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvNestingGaps.EditGrid = false;
            this.dgvNestingGaps.EnableButtonNewInBar = false;
            this.dgvNestingGaps.EnableButtonSupprInBar = true;
            this.dgvNestingGaps.EnableWaitAnim = false;
            this.dgvNestingGaps.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvNestingGaps.Location = new global::System.Drawing.Point(0, 0);
            this.dgvNestingGaps.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvNestingGaps.MultiSelect = true;
            this.dgvNestingGaps.Name = "dgvNestingGaps";
            this.dgvNestingGaps.RowHeadersVisible = true;
            this.dgvNestingGaps.SaveConfig = true;
            this.dgvNestingGaps.ShowColumnContextMenu = true;
            this.dgvNestingGaps.ShowToolBar = true;
            this.dgvNestingGaps.Size = new global::System.Drawing.Size(536, 235);
            this.dgvNestingGaps.SortString = null;
            this.spDockingExtender1.GetSpDockProperties(this.dgvNestingGaps).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.dgvNestingGaps).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.dgvNestingGaps).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.dgvNestingGaps).StateButton = null;
            this.dgvNestingGaps.SupportFiltering = false;
            this.dgvNestingGaps.TabIndex = 2;
            this.dgvNestingGaps.VirtualMode = false;
            // 
            // bsNestingGaps
            // 
            this.bsNestingGaps.AllowNew = false;
            // 
            // ilDockImage
            // 
            this.ilDockImage.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDockImage.ImageStream")));
            this.ilDockImage.TransparentColor = global::System.Drawing.Color.Transparent;
            this.ilDockImage.Images.SetKeyName(0, "cellphone.png");
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRefresh.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(global::DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Actualiser";
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "dockContainerItem1";
            // 
            // spDockingExtender1
            // 
            this.spDockingExtender1.FormDockingMode = ElnoRa.DockingMode.Standard;
            // 
            // pnlGrid
            // 
            this.pnlGrid.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlGrid.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlGrid.Controls.Add(this.dgvNestingGaps);
            this.pnlGrid.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlGrid.Location = new global::System.Drawing.Point(190, 87);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new global::System.Drawing.Size(536, 235);
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).DockSite = global::System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).StateButton = null;
            this.spDockingExtender1.GetSpDockProperties(this.pnlGrid).Title = "Listing";
            this.pnlGrid.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlGrid.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGrid.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGrid.Style.Border = global::DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlGrid.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGrid.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGrid.Style.GradientAngle = 90;
            this.pnlGrid.TabIndex = 4;
            // 
            // cmbNestingGaps
            // 
            this.cmbNestingGaps.AntiAlias = true;
            this.cmbNestingGaps.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.cmbNestingGaps.Font = new global::System.Drawing.Font("Segoe UI", 9F);
            this.cmbNestingGaps.IsMaximized = false;
            this.cmbNestingGaps.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbNestingGaps});
            this.cmbNestingGaps.Location = new global::System.Drawing.Point(341, 22);
            this.cmbNestingGaps.Name = "cmbNestingGaps";
            // 
            // 
            // 
            this.spDockingExtender1.GetSpDockProperties(this.cmbNestingGaps).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this.cmbNestingGaps).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this.cmbNestingGaps).ImageIndex = 0;
            this.cmbNestingGaps.Size = new global::System.Drawing.Size(233, 25);
            this.cmbNestingGaps.Stretch = true;
            this.spDockingExtender1.GetSpDockProperties(this.cmbNestingGaps).StateButton = null;
            this.cmbNestingGaps.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbNestingGaps.TabIndex = 15;
            this.cmbNestingGaps.TabStop = false;
            // 
            // btnCmbNestingGaps
            // 
            this.btnCmbNestingGaps.AutoExpandOnClick = true;
            this.btnCmbNestingGaps.Name = "btnCmbNestingGaps";
            this.btnCmbNestingGaps.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnReset});
            this.btnCmbNestingGaps.Text = "Ecart Navette";
            // 
            // btnReset
            // 
            this.btnReset.BeginGroup = true;
            this.btnReset.Category = "ListEdit";
            this.btnReset.Name = "btnReset";
            this.btnReset.Text = "Désactiver le mode liste";
            // 
            // FormPlateNestingGaps
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender1;
            this.HelpId = 193;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Ecart Navette";
            this.MinimumSize = new global::System.Drawing.Size(1000, 600);
            this.Name = "FormPlateNestingGaps";
            this.Size = new global::System.Drawing.Size(1000, 600);
            this.spDockingExtender1.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender1.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender1.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender1.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Ecart Navette";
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
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvNestingGaps)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsNestingGaps)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbNestingGaps)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal global::ElnoRa.SP_DataGridView dgvNestingGaps;
        internal global::System.Windows.Forms.ImageList ilDockImage;
        internal global::System.Windows.Forms.BindingSource bsNestingGaps;
        public global::DevComponents.DotNetBar.ButtonItem btnRefresh;
        private global::DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        internal global::ElnoRa.SpDockingExtender spDockingExtender1;
        internal global::DevComponents.DotNetBar.PanelEx pnlGrid;
        internal global::DevComponents.DotNetBar.ContextMenuBar cmbNestingGaps;
        internal global::DevComponents.DotNetBar.ButtonItem btnCmbNestingGaps;
        internal global::DevComponents.DotNetBar.ButtonItem btnReset;
    }
}
#pragma warning restore //Enable bad formated code
