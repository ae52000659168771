using Jalvavel.Forms.Data.RabbitMQ.MessageAction;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    public class FormMessageStandard : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.BindingSource bsMessageStandard;
        private DevComponents.DotNetBar.ItemPanel ipMessagAction;
        internal MessageActionControl messageStandard;
        private DevComponents.DotNetBar.ItemPanel itemPanelHead;
        private DevComponents.DotNetBar.Controls.GroupPanel gpHead;
        internal ElnoRa.SPTextBox txNom;

        public FormMessageStandard()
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
            this.bsMessageStandard = new System.Windows.Forms.BindingSource(this.components);
            this.itemPanelHead = new DevComponents.DotNetBar.ItemPanel();
            this.gpHead = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txNom = new ElnoRa.SPTextBox();
            this.ipMessagAction = new DevComponents.DotNetBar.ItemPanel();
            this.messageStandard = new MessageActionControl();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMessageStandard)).BeginInit();
            this.itemPanelHead.SuspendLayout();
            this.gpHead.SuspendLayout();
            this.ipMessagAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(800, 43);
            // 
            // pnlRecherche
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
            this.pnlPrincipal.Controls.Add(this.ipMessagAction);
            this.pnlPrincipal.Controls.Add(this.itemPanelHead);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(800, 557);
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
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.dockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // bsMessageStandard
            // 
            this.bsMessageStandard.AllowNew = false;
            this.bsMessageStandard.DataSource = typeof(NormeLin.Base.Messagerie.MessageStandard_Row);
            // 
            // itemPanelHead
            // 
            this.itemPanelHead.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelHead.ContainerControlProcessDialogKey = true;
            this.itemPanelHead.Controls.Add(this.gpHead);
            this.itemPanelHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemPanelHead.DragDropSupport = true;
            this.itemPanelHead.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelHead.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanelHead.Location = new System.Drawing.Point(1, 1);
            this.itemPanelHead.Margin = new System.Windows.Forms.Padding(0);
            this.itemPanelHead.Name = "itemPanelHead";
            this.itemPanelHead.ReserveLeftSpace = false;
            this.itemPanelHead.Size = new System.Drawing.Size(798, 72);
            this.itemPanelHead.TabIndex = 0;
            // 
            // gpHead
            // 
            this.gpHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gpHead.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpHead.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpHead.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpHead.Controls.Add(this.txNom);
            this.gpHead.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpHead.Location = new System.Drawing.Point(3, 5);
            this.gpHead.Name = "gpHead";
            this.gpHead.Size = new System.Drawing.Size(792, 51);
            // 
            // 
            // 
            this.gpHead.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpHead.Style.BackColorGradientAngle = 90;
            this.gpHead.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpHead.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHead.Style.BorderBottomWidth = 1;
            this.gpHead.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpHead.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHead.Style.BorderLeftWidth = 1;
            this.gpHead.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHead.Style.BorderRightWidth = 1;
            this.gpHead.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHead.Style.BorderTopWidth = 1;
            this.gpHead.Style.CornerDiameter = 4;
            this.gpHead.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpHead.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpHead.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpHead.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpHead.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpHead.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpHead.TabIndex = 3;
            this.gpHead.Text = "Message standard";
            // 
            // txNom
            // 
            this.txNom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txNom.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txNom.Border.Class = "TextBoxBorder";
            this.txNom.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txNom.DisabledBackColor = System.Drawing.Color.White;
            this.txNom.ForeColor = System.Drawing.Color.Black;
            this.txNom.Location = new System.Drawing.Point(14, 3);
            this.txNom.Name = "txNom";
            this.txNom.PreventEnterBeep = true;
            this.txNom.Size = new System.Drawing.Size(755, 20);
            this.txNom.TabIndex = 0;
            // 
            // ipMessagAction
            // 
            this.ipMessagAction.BackgroundStyle.Class = "";
            this.ipMessagAction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipMessagAction.ContainerControlProcessDialogKey = true;
            this.ipMessagAction.Controls.Add(this.messageStandard);
            this.ipMessagAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipMessagAction.DragDropSupport = true;
            this.ipMessagAction.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ipMessagAction.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ipMessagAction.Location = new System.Drawing.Point(1, 73);
            this.ipMessagAction.Name = "ipMessagAction";
            this.ipMessagAction.ReserveLeftSpace = false;
            this.ipMessagAction.Size = new System.Drawing.Size(798, 483);
            this.ipMessagAction.TabIndex = 2;
            // 
            // messageStandard
            // 
            this.messageStandard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageStandard.Location = new System.Drawing.Point(0, 0);
            this.messageStandard.Name = "messageStandard";
            this.messageStandard.Size = new System.Drawing.Size(798, 483);
            this.messageStandard.TabIndex = 0;
            // 
            // FormMessageStandard
            // 
            this.ActiveKey2 = false;
            this.FermetureSurAutreSaisie = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormMessageStandard";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Desactiver;
            this.Size = new System.Drawing.Size(800, 600);
            this.Titre = "Messages standards";
            this.UseMessageButton = false;
            this.UseToolsMenu = false;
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
            ((System.ComponentModel.ISupportInitialize)(this.bsMessageStandard)).EndInit();
            this.itemPanelHead.ResumeLayout(false);
            this.gpHead.ResumeLayout(false);
            this.ipMessagAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
