namespace Jalvavel.Forms.Plm.Drafter
{
    /// <summary>
    /// Fenétre de dessin.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormDrafter : Jalvavel.Forms.Data.FormStandard
	{
		private System.ComponentModel.IContainer components = null;
		internal ElnoRa.Data.Alridex.PartInfo.PartInfoControl partInfo;
		internal DevComponents.DotNetBar.PanelEx pnlToolingProperties;
		internal DevComponents.DotNetBar.PanelEx pnlPartInfo;
		internal DevComponents.DotNetBar.PanelEx pnlPartTreeview;
		internal ToolingProperties toolingProperties;
		internal PartToolings partToolings;
        private DevComponents.DotNetBar.PanelEx pnlMain;
        internal ElnoRa.SpDockingExtender dockExtender;
        internal ElnoRa.Graphics.Drafter.DrafterControl vptDrafter;
        internal DevComponents.DotNetBar.ButtonItem btnOptions;
        internal DevComponents.DotNetBar.ButtonItem btnView3D;
        internal DevComponents.DotNetBar.ButtonItem btnSelection;
		internal ButtonDraft btnDrawLine;
		internal ButtonDraft btnDrawOffset;
		internal ButtonDraft btnDrawCircle;
		internal ButtonDraft btnDrawRectangle;
		internal ButtonDraft btnDrawArc;
		internal ButtonDraft btnDrawPerpendicular;
        internal DevComponents.DotNetBar.ButtonItem btnDrawCircleCenterRadius;
        internal DevComponents.DotNetBar.ButtonItem btnDrawCircle3Points;
        internal DevComponents.DotNetBar.ButtonItem btnDrawArcCenterStartEnd;
        internal DevComponents.DotNetBar.ButtonItem btnDrawArc3Points;
		internal ButtonDraft btnDrawOrigin;
		internal ButtonDraft btnCorner;
        internal DevComponents.DotNetBar.ButtonItem btnCornerAngle;
        internal DevComponents.DotNetBar.ButtonItem btnCornerTangent;
        internal DevComponents.DotNetBar.ButtonItem btnCornerRounded;
        internal DevComponents.DotNetBar.ButtonItem btnCornerIndent;
		internal ButtonDraft btnEraser;
		internal ElnoRa.Graphics.Dimensioning.ToolbarDimensioning toolbarDimensioning;
        private DevComponents.DotNetBar.ItemContainer icrDrawTitle;
        private DevComponents.DotNetBar.LabelItem lblDrawTitle;
        internal DevComponents.DotNetBar.ItemContainer icDraw;
        private DevComponents.DotNetBar.ItemContainer icrDrawing;
        private DevComponents.DotNetBar.ItemContainer icrDrawLines;
        private DevComponents.DotNetBar.LabelItem lblLines;
        private DevComponents.DotNetBar.ItemContainer icrDrawCircles;
        private DevComponents.DotNetBar.LabelItem lblCircles;
        private DevComponents.DotNetBar.ItemContainer icrDrawArcs;
        private DevComponents.DotNetBar.LabelItem lblArcs;
        private DevComponents.DotNetBar.ItemContainer icrDrawRectangles;
        private DevComponents.DotNetBar.LabelItem lblRectangles;
        private DevComponents.DotNetBar.ItemContainer icgDrawPerpendiculars;
        private DevComponents.DotNetBar.LabelItem lblPerpendiculars;
        private DevComponents.DotNetBar.ItemContainer icrDrawOthers;
        private DevComponents.DotNetBar.LabelItem lblOthers;
        private DevComponents.DotNetBar.ItemContainer icrDrawSpecials;
        private DevComponents.DotNetBar.LabelItem lblSpecials;
        private DevComponents.DotNetBar.ItemContainer icrDrawCorners;
        private DevComponents.DotNetBar.LabelItem lblCorners;
        private DevComponents.DotNetBar.ItemContainer icrDrawTools;
        private DevComponents.DotNetBar.LabelItem lblTools;
        private DevComponents.DotNetBar.ItemContainer icrSelectTitle;
        private DevComponents.DotNetBar.LabelItem lblSelectTitle;
        private DevComponents.DotNetBar.LabelItem lblSelectCaption;
        private DevComponents.DotNetBar.ItemContainer icrSelection;
        private DevComponents.DotNetBar.LabelItem lblSelection;
        private DevComponents.DotNetBar.ItemContainer icrSelectionCtrl;
        private DevComponents.DotNetBar.ItemContainer icgDrawEraser;
        private DevComponents.DotNetBar.LabelItem lblEraser;
        private DevComponents.DotNetBar.ItemContainer icrPreviewTitle;
        private DevComponents.DotNetBar.LabelItem lblPreviewTitle;
        private DevComponents.DotNetBar.ItemContainer icrPreview;
        private DevComponents.DotNetBar.ItemContainer icrView3D;
        private DevComponents.DotNetBar.LabelItem lblView3D;
        internal DevComponents.DotNetBar.ItemContainer icPreview;
        internal DevComponents.DotNetBar.ItemContainer icSelect;

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Constructeur.
        /// </summary>
        public FormDrafter()
			: base()
		{
			this.InitializeComponent();
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;

            // Afficher les catégories.
            this.SetCategories();
        }

        private void SetCategories()
        {
            this.icPreview.Category = ValvoNia.Base.Traduction.TradWord("Visualisation");
            this.icSelect.Category = ValvoNia.Base.Traduction.TradWord("Sélection");
            this.icDraw.Category = ValvoNia.Base.Traduction.TradWord("Dessin");
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (!(this.components == null)) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDrafter));
            this.dockExtender = new ElnoRa.SpDockingExtender();
            this.pnlPartInfo = new DevComponents.DotNetBar.PanelEx();
            this.partInfo = new ElnoRa.Data.Alridex.PartInfo.PartInfoControl();
            this.pnlPartTreeview = new DevComponents.DotNetBar.PanelEx();
            this.partToolings = new PartToolings();
            this.toolingProperties = new ToolingProperties();
            this.pnlToolingProperties = new DevComponents.DotNetBar.PanelEx();
            this.vptDrafter = new ElnoRa.Graphics.Drafter.DrafterControl();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.btnOptions = new DevComponents.DotNetBar.ButtonItem();
            this.btnView3D = new DevComponents.DotNetBar.ButtonItem();
            this.btnSelection = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrawLine = new ButtonDraft();
            this.btnDrawOffset = new ButtonDraft();
            this.btnDrawCircle = new ButtonDraft();
            this.btnDrawCircleCenterRadius = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrawCircle3Points = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrawRectangle = new ButtonDraft();
            this.btnDrawArc = new ButtonDraft();
            this.btnDrawArcCenterStartEnd = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrawArc3Points = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrawPerpendicular = new ButtonDraft();
            this.btnDrawOrigin = new ButtonDraft();
            this.btnCorner = new ButtonDraft();
            this.btnCornerTangent = new DevComponents.DotNetBar.ButtonItem();
            this.btnCornerAngle = new DevComponents.DotNetBar.ButtonItem();
            this.btnCornerRounded = new DevComponents.DotNetBar.ButtonItem();
            this.btnCornerIndent = new DevComponents.DotNetBar.ButtonItem();
            this.btnEraser = new ButtonDraft();
            this.toolbarDimensioning = new ElnoRa.Graphics.Dimensioning.ToolbarDimensioning();
            this.icrDrawing = new DevComponents.DotNetBar.ItemContainer();
            this.icrDrawLines = new DevComponents.DotNetBar.ItemContainer();
            this.lblLines = new DevComponents.DotNetBar.LabelItem();
            this.icrDrawCircles = new DevComponents.DotNetBar.ItemContainer();
            this.lblCircles = new DevComponents.DotNetBar.LabelItem();
            this.icrDrawArcs = new DevComponents.DotNetBar.ItemContainer();
            this.lblArcs = new DevComponents.DotNetBar.LabelItem();
            this.icrDrawRectangles = new DevComponents.DotNetBar.ItemContainer();
            this.lblRectangles = new DevComponents.DotNetBar.LabelItem();
            this.icrDrawCorners = new DevComponents.DotNetBar.ItemContainer();
            this.lblCorners = new DevComponents.DotNetBar.LabelItem();
            this.icrDrawOthers = new DevComponents.DotNetBar.ItemContainer();
            this.lblOthers = new DevComponents.DotNetBar.LabelItem();
            this.icgDrawPerpendiculars = new DevComponents.DotNetBar.ItemContainer();
            this.lblPerpendiculars = new DevComponents.DotNetBar.LabelItem();
            this.icrDrawSpecials = new DevComponents.DotNetBar.ItemContainer();
            this.lblSpecials = new DevComponents.DotNetBar.LabelItem();
            this.icrDrawTitle = new DevComponents.DotNetBar.ItemContainer();
            this.lblDrawTitle = new DevComponents.DotNetBar.LabelItem();
            this.icDraw = new DevComponents.DotNetBar.ItemContainer();
            this.lblSelectCaption = new DevComponents.DotNetBar.LabelItem();
            this.icSelect = new DevComponents.DotNetBar.ItemContainer();
            this.icrSelectTitle = new DevComponents.DotNetBar.ItemContainer();
            this.lblSelectTitle = new DevComponents.DotNetBar.LabelItem();
            this.icrSelection = new DevComponents.DotNetBar.ItemContainer();
            this.icrSelectionCtrl = new DevComponents.DotNetBar.ItemContainer();
            this.lblSelection = new DevComponents.DotNetBar.LabelItem();
            this.icgDrawEraser = new DevComponents.DotNetBar.ItemContainer();
            this.lblEraser = new DevComponents.DotNetBar.LabelItem();
            this.icPreview = new DevComponents.DotNetBar.ItemContainer();
            this.icrPreviewTitle = new DevComponents.DotNetBar.ItemContainer();
            this.lblPreviewTitle = new DevComponents.DotNetBar.LabelItem();
            this.icrPreview = new DevComponents.DotNetBar.ItemContainer();
            this.icrDrawTools = new DevComponents.DotNetBar.ItemContainer();
            this.lblTools = new DevComponents.DotNetBar.LabelItem();
            this.icrView3D = new DevComponents.DotNetBar.ItemContainer();
            this.lblView3D = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlPartInfo.SuspendLayout();
            this.pnlPartTreeview.SuspendLayout();
            this.pnlToolingProperties.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1044, 43);
            this.dockExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.dockExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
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
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Controls.Add(this.pnlToolingProperties);
            this.pnlPrincipal.Controls.Add(this.pnlPartTreeview);
            this.pnlPrincipal.Controls.Add(this.pnlPartInfo);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1044, 627);
            this.dockExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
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
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icPreview,
            this.icSelect,
            this.icDraw,
            this.toolbarDimensioning});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.dockExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1044, 0);
            this.dockExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 670);
            this.dockSiteBottom.Size = new System.Drawing.Size(1044, 0);
            this.dockExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 670);
            this.dockExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1044, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 670);
            this.dockExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 670);
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1044, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 670);
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1044, 0);
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 670);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1044, 0);
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.dockExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // dockExtender
            // 
            this.dockExtender.FormDockingMode = ElnoRa.DockingMode.Standard;
            // 
            // pnlPartInfo
            // 
            this.pnlPartInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPartInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPartInfo.Controls.Add(this.partInfo);
            this.pnlPartInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPartInfo.Location = new System.Drawing.Point(24, 23);
            this.pnlPartInfo.Name = "pnlPartInfo";
            this.pnlPartInfo.Size = new System.Drawing.Size(246, 152);
            this.dockExtender.GetSpDockProperties(this.pnlPartInfo).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.pnlPartInfo).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.pnlPartInfo).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dockExtender.GetSpDockProperties(this.pnlPartInfo).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.pnlPartInfo).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.dockExtender.GetSpDockProperties(this.pnlPartInfo).StateButton = null;
            this.dockExtender.GetSpDockProperties(this.pnlPartInfo).Title = "Informations pièce";
            this.pnlPartInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPartInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPartInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPartInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPartInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPartInfo.Style.GradientAngle = 90;
            this.pnlPartInfo.TabIndex = 0;
            // 
            // partInfo
            // 
            this.partInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partInfo.Location = new System.Drawing.Point(0, 0);
            this.partInfo.Name = "partInfo";
            this.partInfo.Part = null;
            this.partInfo.Size = new System.Drawing.Size(246, 152);
            this.dockExtender.GetSpDockProperties(this.partInfo).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.partInfo).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.partInfo).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.partInfo).StateButton = null;
            this.partInfo.TabIndex = 0;
            // 
            // pnlPartTreeview
            // 
            this.pnlPartTreeview.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPartTreeview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPartTreeview.Controls.Add(this.partToolings);
            this.pnlPartTreeview.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPartTreeview.Location = new System.Drawing.Point(722, 23);
            this.pnlPartTreeview.Name = "pnlPartTreeview";
            this.pnlPartTreeview.Size = new System.Drawing.Size(246, 152);
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).DockSite = System.Windows.Forms.DockStyle.Right;
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).Order = 1;
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).StateButton = null;
            this.dockExtender.GetSpDockProperties(this.pnlPartTreeview).Title = "Outillages";
            this.pnlPartTreeview.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPartTreeview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPartTreeview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPartTreeview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPartTreeview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPartTreeview.Style.GradientAngle = 90;
            this.pnlPartTreeview.TabIndex = 4;
            // 
            // partToolings
            // 
            this.partToolings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partToolings.GroupByFace = false;
            this.partToolings.GroupByTooling = false;
            this.partToolings.Location = new System.Drawing.Point(0, 0);
            this.partToolings.Name = "partToolings";
            this.partToolings.Part = null;
            this.partToolings.Properties = this.toolingProperties;
            this.partToolings.Size = new System.Drawing.Size(246, 152);
            this.dockExtender.GetSpDockProperties(this.partToolings).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.partToolings).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.partToolings).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.partToolings).StateButton = null;
            this.partToolings.TabIndex = 0;
            // 
            // toolingProperties
            // 
            this.toolingProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolingProperties.Location = new System.Drawing.Point(0, 0);
            this.toolingProperties.Name = "toolingProperties";
            this.toolingProperties.PartToolingsControl = this.partToolings;
            this.toolingProperties.Size = new System.Drawing.Size(246, 152);
            this.dockExtender.GetSpDockProperties(this.toolingProperties).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.toolingProperties).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.toolingProperties).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.toolingProperties).StateButton = null;
            this.toolingProperties.TabIndex = 0;
            // 
            // pnlToolingProperties
            // 
            this.pnlToolingProperties.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlToolingProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlToolingProperties.Controls.Add(this.toolingProperties);
            this.pnlToolingProperties.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlToolingProperties.Location = new System.Drawing.Point(24, 206);
            this.pnlToolingProperties.Name = "pnlToolingProperties";
            this.pnlToolingProperties.Size = new System.Drawing.Size(246, 152);
            this.dockExtender.GetSpDockProperties(this.pnlToolingProperties).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.pnlToolingProperties).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.pnlToolingProperties).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dockExtender.GetSpDockProperties(this.pnlToolingProperties).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.pnlToolingProperties).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.dockExtender.GetSpDockProperties(this.pnlToolingProperties).StateButton = null;
            this.dockExtender.GetSpDockProperties(this.pnlToolingProperties).Title = "Propriétés outillage";
            this.pnlToolingProperties.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlToolingProperties.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlToolingProperties.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlToolingProperties.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlToolingProperties.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlToolingProperties.Style.GradientAngle = 90;
            this.pnlToolingProperties.TabIndex = 11;
            // 
            // vptDrafter
            // 
            this.vptDrafter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vptDrafter.Location = new System.Drawing.Point(0, 0);
            this.vptDrafter.Margin = new System.Windows.Forms.Padding(0);
            this.vptDrafter.Name = "vptDrafter";
            this.vptDrafter.Size = new System.Drawing.Size(247, 172);
            this.dockExtender.GetSpDockProperties(this.vptDrafter).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.vptDrafter).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.vptDrafter).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.vptDrafter).StateButton = null;
            this.vptDrafter.TabIndex = 41;
            this.vptDrafter.Text = "vptDrafter";
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.vptDrafter);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(367, 84);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(247, 172);
            this.dockExtender.GetSpDockProperties(this.pnlMain).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this.pnlMain).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this.pnlMain).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this.pnlMain).StateButton = null;
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 42;
            // 
            // btnOptions
            // 
            this.btnOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOptions.Icon")));
            this.btnOptions.Name = "btnOptions";
            // 
            // btnView3D
            // 
            this.btnView3D.AutoCheckOnClick = true;
            this.btnView3D.BeginGroup = true;
            this.btnView3D.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnView3D.Icon = ((System.Drawing.Icon)(resources.GetObject("btnView3D.Icon")));
            this.btnView3D.Name = "btnView3D";
            // 
            // btnSelection
            // 
            this.btnSelection.AutoCheckOnClick = true;
            this.btnSelection.BeginGroup = true;
            this.btnSelection.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSelection.Icon")));
            this.btnSelection.Name = "btnSelection";
            // 
            // btnDrawLine
            // 
            this.btnDrawLine.AutoCheckOnClick = true;
            this.btnDrawLine.BeginGroup = true;
            this.btnDrawLine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDrawLine.DraftMode = ElnoRa.Graphics.DraftMode.Line;
            this.btnDrawLine.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawLine.Icon")));
            this.btnDrawLine.Name = "btnDrawLine";
            // 
            // btnDrawOffset
            // 
            this.btnDrawOffset.AutoCheckOnClick = true;
            this.btnDrawOffset.DraftMode = ElnoRa.Graphics.DraftMode.Offset;
            this.btnDrawOffset.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawOffset.Icon")));
            this.btnDrawOffset.Name = "btnDrawOffset";
            this.btnDrawOffset.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.btnDrawOffset.SymbolSize = 25F;
            this.btnDrawOffset.Text = "Offset";
            // 
            // btnDrawCircle
            // 
            this.btnDrawCircle.AutoCheckOnClick = true;
            this.btnDrawCircle.DraftMode = ElnoRa.Graphics.DraftMode.CircleCenterRadius;
            this.btnDrawCircle.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawCircle.Icon")));
            this.btnDrawCircle.Name = "btnDrawCircle";
            this.btnDrawCircle.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnDrawCircle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawCircleCenterRadius,
            this.btnDrawCircle3Points});
            // 
            // btnDrawCircleCenterRadius
            // 
            this.btnDrawCircleCenterRadius.AutoCheckOnClick = true;
            this.btnDrawCircleCenterRadius.Checked = true;
            this.btnDrawCircleCenterRadius.Name = "btnDrawCircleCenterRadius";
            this.btnDrawCircleCenterRadius.Text = "Circle :Center + radius";
            // 
            // btnDrawCircle3Points
            // 
            this.btnDrawCircle3Points.AutoCheckOnClick = true;
            this.btnDrawCircle3Points.Name = "btnDrawCircle3Points";
            this.btnDrawCircle3Points.Text = "Circle : 3 points";
            // 
            // btnDrawRectangle
            // 
            this.btnDrawRectangle.AutoCheckOnClick = true;
            this.btnDrawRectangle.DraftMode = ElnoRa.Graphics.DraftMode.Rectangle;
            this.btnDrawRectangle.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawRectangle.Icon")));
            this.btnDrawRectangle.Name = "btnDrawRectangle";
            this.btnDrawRectangle.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.btnDrawRectangle.SymbolSize = 25F;
            // 
            // btnDrawArc
            // 
            this.btnDrawArc.AutoCheckOnClick = true;
            this.btnDrawArc.DraftMode = ElnoRa.Graphics.DraftMode.ArcCenterStartEnd;
            this.btnDrawArc.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawArc.Icon")));
            this.btnDrawArc.Name = "btnDrawArc";
            this.btnDrawArc.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnDrawArc.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawArcCenterStartEnd,
            this.btnDrawArc3Points});
            this.btnDrawArc.Text = "Arcs";
            // 
            // btnDrawArcCenterStartEnd
            // 
            this.btnDrawArcCenterStartEnd.AutoCheckOnClick = true;
            this.btnDrawArcCenterStartEnd.Checked = true;
            this.btnDrawArcCenterStartEnd.Name = "btnDrawArcCenterStartEnd";
            this.btnDrawArcCenterStartEnd.Text = "Arc : Center + start + end";
            // 
            // btnDrawArc3Points
            // 
            this.btnDrawArc3Points.AutoCheckOnClick = true;
            this.btnDrawArc3Points.Name = "btnDrawArc3Points";
            this.btnDrawArc3Points.Text = "Arc : 3 points";
            // 
            // btnDrawPerpendicular
            // 
            this.btnDrawPerpendicular.AutoCheckOnClick = true;
            this.btnDrawPerpendicular.DraftMode = ElnoRa.Graphics.DraftMode.Perpendicular;
            this.btnDrawPerpendicular.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawPerpendicular.Icon")));
            this.btnDrawPerpendicular.Name = "btnDrawPerpendicular";
            this.btnDrawPerpendicular.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.btnDrawPerpendicular.SymbolSize = 25F;
            // 
            // btnDrawOrigin
            // 
            this.btnDrawOrigin.AutoCheckOnClick = true;
            this.btnDrawOrigin.DraftMode = ElnoRa.Graphics.DraftMode.Origin;
            this.btnDrawOrigin.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawOrigin.Icon")));
            this.btnDrawOrigin.Name = "btnDrawOrigin";
            this.btnDrawOrigin.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.btnDrawOrigin.SymbolSize = 25F;
            // 
            // btnCorner
            // 
            this.btnCorner.AutoCheckOnClick = true;
            this.btnCorner.DraftMode = ElnoRa.Graphics.DraftMode.CornerTangent;
            this.btnCorner.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCorner.Icon")));
            this.btnCorner.Name = "btnCorner";
            this.btnCorner.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnCorner.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCornerTangent,
            this.btnCornerAngle,
            this.btnCornerRounded,
            this.btnCornerIndent});
            this.btnCorner.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.btnCorner.SymbolSize = 25F;
            // 
            // btnCornerTangent
            // 
            this.btnCornerTangent.AutoCheckOnClick = true;
            this.btnCornerTangent.Checked = true;
            this.btnCornerTangent.Name = "btnCornerTangent";
            this.btnCornerTangent.Text = "Corner tangente";
            // 
            // btnCornerAngle
            // 
            this.btnCornerAngle.AutoCheckOnClick = true;
            this.btnCornerAngle.Name = "btnCornerAngle";
            this.btnCornerAngle.Text = "Corner non tangent";
            // 
            // btnCornerRounded
            // 
            this.btnCornerRounded.AutoCheckOnClick = true;
            this.btnCornerRounded.Name = "btnCornerRounded";
            this.btnCornerRounded.Text = "Corner rounded";
            // 
            // btnCornerIndent
            // 
            this.btnCornerIndent.AutoCheckOnClick = true;
            this.btnCornerIndent.Name = "btnCornerIndent";
            this.btnCornerIndent.Text = "Corners";
            // 
            // btnEraser
            // 
            this.btnEraser.AutoCheckOnClick = true;
            this.btnEraser.DraftMode = ElnoRa.Graphics.DraftMode.Eraser;
            this.btnEraser.Name = "btnEraser";
            this.btnEraser.Symbol = "\ue127";
            this.btnEraser.SymbolSize = 25F;
            this.btnEraser.Text = "Eraser";
            // 
            // toolbarDimensioning
            // 
            this.toolbarDimensioning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolbarDimensioning.BeginGroup = true;
            this.toolbarDimensioning.DeleteButtonVisible = false;
            this.toolbarDimensioning.Enabled = false;
            this.toolbarDimensioning.GraphicControl = this.vptDrafter;
            this.toolbarDimensioning.ItemSpacing = 2;
            this.toolbarDimensioning.Name = "toolbarDimensioning";
            this.toolbarDimensioning.OptionButtonVisible = false;
            this.toolbarDimensioning.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolbarDimensioning.TitlePosition = DevComponents.DotNetBar.eTitlePosition.Left;
            this.toolbarDimensioning.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icrDrawing
            // 
            this.icrDrawing.BackgroundStyle.Class = "ItemContainerToolbarCaptionBackground";
            this.icrDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawing.Name = "icrDrawing";
            this.icrDrawing.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icrDrawLines,
            this.icrDrawCircles,
            this.icrDrawArcs,
            this.icrDrawRectangles,
            this.icrDrawCorners,
            this.icrDrawOthers,
            this.icgDrawPerpendiculars,
            this.icrDrawSpecials});
            this.icrDrawing.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawing.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icrDrawLines
            // 
            this.icrDrawLines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawLines.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawLines.Name = "icrDrawLines";
            this.icrDrawLines.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawLine,
            this.lblLines});
            this.icrDrawLines.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawLines.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblLines
            // 
            this.lblLines.Name = "lblLines";
            this.lblLines.Text = "Lignes";
            this.lblLines.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrDrawCircles
            // 
            this.icrDrawCircles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawCircles.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawCircles.Name = "icrDrawCircles";
            this.icrDrawCircles.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawCircle,
            this.lblCircles});
            this.icrDrawCircles.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawCircles.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCircles
            // 
            this.lblCircles.Name = "lblCircles";
            this.lblCircles.Text = "Cercles";
            this.lblCircles.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrDrawArcs
            // 
            this.icrDrawArcs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawArcs.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawArcs.Name = "icrDrawArcs";
            this.icrDrawArcs.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawArc,
            this.lblArcs});
            this.icrDrawArcs.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawArcs.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblArcs
            // 
            this.lblArcs.Name = "lblArcs";
            this.lblArcs.Text = "Arcs";
            this.lblArcs.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrDrawRectangles
            // 
            this.icrDrawRectangles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawRectangles.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawRectangles.Name = "icrDrawRectangles";
            this.icrDrawRectangles.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawRectangle,
            this.lblRectangles});
            this.icrDrawRectangles.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawRectangles.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblRectangles
            // 
            this.lblRectangles.Name = "lblRectangles";
            this.lblRectangles.Text = "Rectangles";
            this.lblRectangles.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrDrawCorners
            // 
            this.icrDrawCorners.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawCorners.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawCorners.Name = "icrDrawCorners";
            this.icrDrawCorners.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCorner,
            this.lblCorners});
            this.icrDrawCorners.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawCorners.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCorners
            // 
            this.lblCorners.Name = "lblCorners";
            this.lblCorners.Text = "Corners";
            this.lblCorners.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrDrawOthers
            // 
            this.icrDrawOthers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawOthers.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawOthers.Name = "icrDrawOthers";
            this.icrDrawOthers.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawOffset,
            this.lblOthers});
            this.icrDrawOthers.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawOthers.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblOthers
            // 
            this.lblOthers.Name = "lblOthers";
            this.lblOthers.Text = "Offset";
            this.lblOthers.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icgDrawPerpendiculars
            // 
            this.icgDrawPerpendiculars.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icgDrawPerpendiculars.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icgDrawPerpendiculars.Name = "icgDrawPerpendiculars";
            this.icgDrawPerpendiculars.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawPerpendicular,
            this.lblPerpendiculars});
            this.icgDrawPerpendiculars.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icgDrawPerpendiculars.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblPerpendiculars
            // 
            this.lblPerpendiculars.Name = "lblPerpendiculars";
            this.lblPerpendiculars.Text = "Perpens";
            this.lblPerpendiculars.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrDrawSpecials
            // 
            this.icrDrawSpecials.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawSpecials.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawSpecials.Name = "icrDrawSpecials";
            this.icrDrawSpecials.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawOrigin,
            this.lblSpecials});
            this.icrDrawSpecials.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawSpecials.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblSpecials
            // 
            this.lblSpecials.Name = "lblSpecials";
            this.lblSpecials.Text = "Spéciaux";
            this.lblSpecials.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrDrawTitle
            // 
            this.icrDrawTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawTitle.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icrDrawTitle.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawTitle.Name = "icrDrawTitle";
            this.icrDrawTitle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblDrawTitle});
            this.icrDrawTitle.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawTitle.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblDrawTitle
            // 
            this.lblDrawTitle.Name = "lblDrawTitle";
            this.lblDrawTitle.Text = "Lignes";
            this.lblDrawTitle.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icDraw
            // 
            this.icDraw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icDraw.BeginGroup = true;
            this.icDraw.ItemSpacing = 2;
            this.icDraw.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icDraw.Name = "icDraw";
            this.icDraw.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icrDrawTitle,
            this.icrDrawing});
            this.icDraw.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icDraw.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblSelectCaption
            // 
            this.lblSelectCaption.Name = "lblSelectCaption";
            this.lblSelectCaption.Text = "Sélection";
            this.lblSelectCaption.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icSelect
            // 
            this.icSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icSelect.BeginGroup = true;
            this.icSelect.ItemSpacing = 2;
            this.icSelect.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icSelect.Name = "icSelect";
            this.icSelect.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icrSelectTitle,
            this.icrSelection});
            this.icSelect.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icSelect.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icrSelectTitle
            // 
            this.icrSelectTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrSelectTitle.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icrSelectTitle.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrSelectTitle.Name = "icrSelectTitle";
            this.icrSelectTitle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblSelectTitle});
            this.icrSelectTitle.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrSelectTitle.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblSelectTitle
            // 
            this.lblSelectTitle.Name = "lblSelectTitle";
            this.lblSelectTitle.Text = "Sélection";
            this.lblSelectTitle.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrSelection
            // 
            this.icrSelection.BackgroundStyle.Class = "ItemContainerToolbarCaptionBackground";
            this.icrSelection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrSelection.Name = "icrSelection";
            this.icrSelection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icrSelectionCtrl,
            this.icgDrawEraser});
            this.icrSelection.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrSelection.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icrSelectionCtrl
            // 
            this.icrSelectionCtrl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrSelectionCtrl.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrSelectionCtrl.Name = "icrSelectionCtrl";
            this.icrSelectionCtrl.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelection,
            this.lblSelection});
            this.icrSelectionCtrl.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrSelectionCtrl.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblSelection
            // 
            this.lblSelection.Name = "lblSelection";
            this.lblSelection.Text = "Sélection";
            this.lblSelection.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icgDrawEraser
            // 
            this.icgDrawEraser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icgDrawEraser.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icgDrawEraser.Name = "icgDrawEraser";
            this.icgDrawEraser.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEraser,
            this.lblEraser});
            this.icgDrawEraser.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icgDrawEraser.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblEraser
            // 
            this.lblEraser.Name = "lblEraser";
            this.lblEraser.Text = "Eraser";
            this.lblEraser.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icPreview
            // 
            this.icPreview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icPreview.BeginGroup = true;
            this.icPreview.ItemSpacing = 2;
            this.icPreview.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icPreview.Name = "icPreview";
            this.icPreview.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icrPreviewTitle,
            this.icrPreview});
            this.icPreview.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icPreview.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icrPreviewTitle
            // 
            this.icrPreviewTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrPreviewTitle.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icrPreviewTitle.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrPreviewTitle.Name = "icrPreviewTitle";
            this.icrPreviewTitle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblPreviewTitle});
            this.icrPreviewTitle.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrPreviewTitle.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblPreviewTitle
            // 
            this.lblPreviewTitle.Name = "lblPreviewTitle";
            this.lblPreviewTitle.Text = "Visualisation";
            this.lblPreviewTitle.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrPreview
            // 
            this.icrPreview.BackgroundStyle.Class = "ItemContainerToolbarCaptionBackground";
            this.icrPreview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrPreview.Name = "icrPreview";
            this.icrPreview.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icrDrawTools,
            this.icrView3D});
            this.icrPreview.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrPreview.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icrDrawTools
            // 
            this.icrDrawTools.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawTools.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrDrawTools.Name = "icrDrawTools";
            this.icrDrawTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOptions,
            this.lblTools});
            this.icrDrawTools.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrDrawTools.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblTools
            // 
            this.lblTools.Name = "lblTools";
            this.lblTools.Text = "Tools";
            this.lblTools.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // icrView3D
            // 
            this.icrView3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrView3D.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icrView3D.Name = "icrView3D";
            this.icrView3D.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnView3D,
            this.lblView3D});
            this.icrView3D.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icrView3D.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblView3D
            // 
            this.lblView3D.Name = "lblView3D";
            this.lblView3D.Text = "Vue 3D";
            this.lblView3D.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // Drafter
            // 
            this.DockingExtender = this.dockExtender;
            this.DoubleBuffered = true;
            this.HelpId = 249;
            this.Name = "Drafter";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Collapsed;
            this.Size = new System.Drawing.Size(1044, 670);
            this.dockExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.dockExtender.GetSpDockProperties(this).DockPanel = null;
            this.dockExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.dockExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Lignes";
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
            this.pnlPartInfo.ResumeLayout(false);
            this.pnlPartTreeview.ResumeLayout(false);
            this.pnlToolingProperties.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
