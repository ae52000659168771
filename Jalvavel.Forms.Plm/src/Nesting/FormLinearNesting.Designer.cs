namespace Jalvavel.Forms.Plm.Nesting
{
   [System.ComponentModel.DesignTimeVisible(false)]
   public partial class FormLinearNesting : FormNesting
    {
        private System.ComponentModel.IContainer components = null;

        internal DevComponents.DotNetBar.ButtonItem btnEditCurrentNesting;
        internal DevComponents.DotNetBar.ButtonItem btnOrder;
        internal DevComponents.DotNetBar.ButtonItem btnAllowPart;
        internal DevComponents.DotNetBar.ButtonItem btnPartDrafter;
        internal DevComponents.DotNetBar.ButtonItem btnImportOffcuts;
        internal DevComponents.DotNetBar.ButtonItem btnLinearOffcutsManager;

        public FormLinearNesting() : base()
        {
            InitializeComponent();
        }

  protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLinearNesting));
            this.btnEditCurrentNesting = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllowPart = new DevComponents.DotNetBar.ButtonItem();
            this.btnOrder = new DevComponents.DotNetBar.ButtonItem();
            this.btnPartDrafter = new DevComponents.DotNetBar.ButtonItem();
            this.btnImportOffcuts = new DevComponents.DotNetBar.ButtonItem();
            this.btnLinearOffcutsManager = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            this.cmBtnPart.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPartDrafter});
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEditCurrentNesting,
            this.btnOrder,
            this.btnImportOffcuts,
            this.btnLinearOffcutsManager});
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.btnEditCurrentNesting.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnEditCurrentNesting.Category =  "Bouton principal";
            this.btnEditCurrentNesting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEditCurrentNesting.Icon")));
            this.btnEditCurrentNesting.ImagePaddingHorizontal = 3;
            this.btnEditCurrentNesting.ImagePaddingVertical = 3;
            this.btnEditCurrentNesting.Name = "btnEditCurrentNesting";
            this.btnEditCurrentNesting.SplitButton = true;
            this.btnEditCurrentNesting.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAllowPart});
            this.btnEditCurrentNesting.Text = "Composer";
            this.btnAllowPart.AutoCheckOnClick = true;
            this.btnAllowPart.Checked = true;
            this.btnAllowPart.Name = "btnAllowPart";
            this.btnAllowPart.Text = "Autoriser les pièces";
            this.btnOrder.Category =  "Bouton principal";
            this.btnOrder.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOrder.Icon")));
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Text = "Mettre à jour la commande MP09";
            this.btnPartDrafter.BeginGroup = true;
            this.btnPartDrafter.Name = "btnPartDrafter";
            this.btnPartDrafter.Text = "Ouvrir le plan au format 2D";
            this.btnImportOffcuts.BeginGroup = true;
            this.btnImportOffcuts.CanCustomize = false;
            this.btnImportOffcuts.Category = "Tiroirs";
            this.btnImportOffcuts.GlobalItem = false;
            this.btnImportOffcuts.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImportOffcuts.Icon")));
            this.btnImportOffcuts.Name = "btnImportOffcuts";
            this.btnImportOffcuts.Text = "Importer les chutes des tiroirs";
            this.btnLinearOffcutsManager.CanCustomize = false;
            this.btnLinearOffcutsManager.Category = "Tiroirs";
            this.btnLinearOffcutsManager.GlobalItem = false;
            this.btnLinearOffcutsManager.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLinearOffcutsManager.Icon")));
            this.btnLinearOffcutsManager.Name = "btnLinearOffcutsManager";
            this.btnLinearOffcutsManager.Text = "Gestionnaire de chutes";
            this.HelpId = 37;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Name = $"Jalvavel.Forms.Plm.{nameof(FormLinearNesting)}";
            this.Titre = "Découpe à plat";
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
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
