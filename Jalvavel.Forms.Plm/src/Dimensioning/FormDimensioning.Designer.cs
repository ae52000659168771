namespace Jalvavel.Forms.Plm.Dimensioning
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormDimensioning : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components = null;

        private ElnoRa.SpDockingExtender dockExtender1;

        internal DevComponents.DotNetBar.PanelEx pnlPartInfo;
        internal ElnoRa.Data.Alridex.PartInfo.PartInfoControl partInfoControl;
        internal System.Windows.Forms.BindingSource bsForm;
        internal ElnoRa.Graphics.Dimensioning.ToolbarDimensioning toolbarDimensioning;
        internal ElnoRa.Graphics.Dimensioning.DimensioningControl vptDimensioning;
        internal DevComponents.DotNetBar.ButtonItem btnView3D;

        public FormDimensioning()
        {
            InitializeComponent();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDimensioning));
            this.dockExtender1 = new ElnoRa.SpDockingExtender();
            this.pnlPartInfo = new DevComponents.DotNetBar.PanelEx();
            this.partInfoControl = new ElnoRa.Data.Alridex.PartInfo.PartInfoControl();
            this.bsForm = new System.Windows.Forms.BindingSource(this.components);
            this.vptDimensioning = new ElnoRa.Graphics.Dimensioning.DimensioningControl();
            this.toolbarDimensioning = new ElnoRa.Graphics.Dimensioning.ToolbarDimensioning();
            this.btnView3D = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlPartInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsForm)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(957, 43);
            this.dockExtender1.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.dockExtender1.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.vptDimensioning);
            this.pnlPrincipal.Controls.Add(this.pnlPartInfo);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(957, 453);
            this.dockExtender1.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockExtender1.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.Default;
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnView3D,
            this.toolbarDimensioning});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockExtender1.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.dockExtender1.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(957, 0);
            this.dockExtender1.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 496);
            this.dockSiteBottom.Size = new System.Drawing.Size(957, 0);
            this.dockExtender1.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 496);
            this.dockExtender1.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(957, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 496);
            this.dockExtender1.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 496);
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(957, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 496);
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(957, 0);
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 496);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(957, 0);
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.dockExtender1.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // dockExtender1
            // 
            this.dockExtender1.FormDockingMode = ElnoRa.DockingMode.Manual;
            // 
            // pnlPartInfo
            // 
            this.pnlPartInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPartInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPartInfo.Controls.Add(this.partInfoControl);
            this.pnlPartInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPartInfo.Location = new System.Drawing.Point(27, 26);
            this.pnlPartInfo.Name = "pnlPartInfo";
            this.pnlPartInfo.Size = new System.Drawing.Size(216, 126);
            this.dockExtender1.GetSpDockProperties(this.pnlPartInfo).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.pnlPartInfo).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.pnlPartInfo).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dockExtender1.GetSpDockProperties(this.pnlPartInfo).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.pnlPartInfo).StateButton = null;
            this.dockExtender1.GetSpDockProperties(this.pnlPartInfo).Title = "Part";
            this.pnlPartInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPartInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPartInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPartInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPartInfo.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPartInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPartInfo.Style.GradientAngle = 90;
            this.pnlPartInfo.TabIndex = 4;
            // 
            // partInfoControl
            // 
            this.partInfoControl.DataBindings.Add(new System.Windows.Forms.Binding("DataSource", this.bsForm, "DataSource", true));
            this.partInfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partInfoControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.partInfoControl.Location = new System.Drawing.Point(0, 0);
            this.partInfoControl.Name = "partInfoControl";
            this.partInfoControl.Part = null;
            this.partInfoControl.Size = new System.Drawing.Size(216, 126);
            this.dockExtender1.GetSpDockProperties(this.partInfoControl).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.partInfoControl).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.partInfoControl).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.partInfoControl).StateButton = null;
            this.partInfoControl.TabIndex = 0;
            // 
            // vptDimensioning
            // 
            this.vptDimensioning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vptDimensioning.Location = new System.Drawing.Point(1, 1);
            this.vptDimensioning.Margin = new System.Windows.Forms.Padding(0);
            this.vptDimensioning.Name = "vptDimensioning";
            this.vptDimensioning.Size = new System.Drawing.Size(955, 451);
            this.dockExtender1.GetSpDockProperties(this.vptDimensioning).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this.vptDimensioning).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this.vptDimensioning).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this.vptDimensioning).StateButton = null;
            this.vptDimensioning.TabIndex = 11;
            this.vptDimensioning.Text = "vptDimensioning";
            // 
            // toolbarDimensioning
            // 
            this.toolbarDimensioning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolbarDimensioning.Enabled = false;
            this.toolbarDimensioning.GraphicControl = this.vptDimensioning;
            this.toolbarDimensioning.ItemSpacing = 2;
            this.toolbarDimensioning.Name = "toolbarDimensioning";
            this.toolbarDimensioning.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolbarDimensioning.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnView3D
            // 
            this.btnView3D.AutoCheckOnClick = true;
            this.btnView3D.BeginGroup = true;
            this.btnView3D.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnView3D.Checked = true;
            this.btnView3D.Icon = ((System.Drawing.Icon)(resources.GetObject("btnView3D.Icon")));
            this.btnView3D.Name = "btnView3D";
            this.btnView3D.Text = "3D";
            // 
            // FormDimensioning
            // 
            this.DockingExtender = this.dockExtender1;
            this.HelpId = 250;
            this.Name = "FormDimensioning";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Ouvert;
            this.Size = new System.Drawing.Size(957, 496);
            this.dockExtender1.GetSpDockProperties(this).ConfigSerializationName = "";
            this.dockExtender1.GetSpDockProperties(this).DockPanel = null;
            this.dockExtender1.GetSpDockProperties(this).ImageIndex = -1;
            this.dockExtender1.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Dimensioning";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsForm)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
