namespace Jalvavel.Forms.Base.Blueprint
{
	[global::System.ComponentModel.DesignTimeVisible(false)]
	public class FormBlueprintStatus : global::Jalvavel.Forms.Data.FormStandard
	{
		public FormBlueprintStatus()
            {
                  this.InitializeComponent();
}
	protected override void Dispose(bool disposing)
{
 	if (disposing)
if (this.components != null)
				this.components.Dispose();
		base.Dispose(disposing);
}
        internal global::System.Windows.Forms.BindingSource blueprintStatusBS;
        private global::DevComponents.DotNetBar.Controls.GroupPanel custOccGroupPanel1;
        private global::DevComponents.DotNetBar.LabelX labelX2;
        private global::DevComponents.DotNetBar.LabelX labelX1;
        internal global::ElnoRa.SPTextBox tbStatusDescription;
        internal global::ElnoRa.SPTextBox tbStatusName;
        private global::System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.custOccGroupPanel1 = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX2 = new global::DevComponents.DotNetBar.LabelX();
            this.tbStatusDescription = new global::ElnoRa.SPTextBox();
            this.labelX1 = new global::DevComponents.DotNetBar.LabelX();
            this.tbStatusName = new global::ElnoRa.SPTextBox();
            this.blueprintStatusBS = new global::System.Windows.Forms.BindingSource( this.components );
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            this.custOccGroupPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.blueprintStatusBS)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new global::System.Drawing.Size( 730, 30 );
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add( this.custOccGroupPanel1 );
            this.pnlPrincipal.Size = new global::System.Drawing.Size( 730, 129 );
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new global::System.Drawing.Size( 730, 43 );
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new global::System.Drawing.Point( 0, 202 );
            this.dockSiteBottom.Size = new global::System.Drawing.Size( 730, 0 );
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new global::System.Drawing.Size( 730, 0 );
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new global::System.Drawing.Size( 0, 202 );
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new global::System.Drawing.Point( 730, 0 );
            this.dockSiteRight.Size = new global::System.Drawing.Size( 0, 202 );
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size( 0, 202 );
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point( 730, 0 );
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size( 0, 202 );
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size( 730, 0 );
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point( 0, 202 );
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size( 730, 0 );
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = global::bl.bfi( 64658 );
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = global::bl.bfi( 64747 );
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // custOccGroupPanel1
            // 
            this.custOccGroupPanel1.BackColor = global::System.Drawing.Color.FromArgb( 255, 255, 255 );
            this.custOccGroupPanel1.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.custOccGroupPanel1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.custOccGroupPanel1.Controls.Add( this.labelX2 );
            this.custOccGroupPanel1.Controls.Add( this.tbStatusDescription );
            this.custOccGroupPanel1.Controls.Add( this.labelX1 );
            this.custOccGroupPanel1.Controls.Add( this.tbStatusName );
            this.custOccGroupPanel1.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.custOccGroupPanel1.Location = new global::System.Drawing.Point( 24, 20 );
            this.custOccGroupPanel1.Name = global::bl.bfi( 50022 );
            this.custOccGroupPanel1.Size = new global::System.Drawing.Size( 461, 86 );
            // 
            // 
            // 
            this.custOccGroupPanel1.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.custOccGroupPanel1.Style.BackColorGradientAngle = 90;
            this.custOccGroupPanel1.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.custOccGroupPanel1.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.custOccGroupPanel1.Style.BorderBottomWidth = 1;
            this.custOccGroupPanel1.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.custOccGroupPanel1.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.custOccGroupPanel1.Style.BorderLeftWidth = 1;
            this.custOccGroupPanel1.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.custOccGroupPanel1.Style.BorderRightWidth = 1;
            this.custOccGroupPanel1.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.custOccGroupPanel1.Style.BorderTopWidth = 1;
            this.custOccGroupPanel1.Style.CornerDiameter = 4;
            this.custOccGroupPanel1.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.custOccGroupPanel1.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.custOccGroupPanel1.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.custOccGroupPanel1.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.custOccGroupPanel1.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.custOccGroupPanel1.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.custOccGroupPanel1.TabIndex = 0;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.labelX2.Location = new global::System.Drawing.Point( 20, 44 );
            this.labelX2.Name = global::bl.bfi( 64645 );
            this.labelX2.Size = new global::System.Drawing.Size( 75, 23 );
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = global::bl.bfi( 64648 );
            // 
            // tbStatusDescription
            // 
            this.tbStatusDescription.BackColor = global::System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbStatusDescription.Border.Class = global::bl.bfi( 49311 );
            this.tbStatusDescription.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbStatusDescription.DataBindings.Add( new global::System.Windows.Forms.Binding( global::bl.bfi( 49396 ), this.blueprintStatusBS, global::bl.bfi( 49379 ), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.tbStatusDescription.DisabledBackColor = global::System.Drawing.Color.White;
            this.tbStatusDescription.ForeColor = global::System.Drawing.Color.Black;
            this.tbStatusDescription.Location = new global::System.Drawing.Point( 125, 44 );
            this.tbStatusDescription.MaxLength = 128;
            this.tbStatusDescription.Name = global::bl.bfi( 64767 );
            this.tbStatusDescription.PreventEnterBeep = true;
            this.tbStatusDescription.Size = new global::System.Drawing.Size( 240, 20 );
            this.tbStatusDescription.TabIndex = 2;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.labelX1.Location = new global::System.Drawing.Point( 20, 18 );
            this.labelX1.Name = global::bl.bfi( 64722 );
            this.labelX1.Size = new global::System.Drawing.Size( 75, 23 );
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = global::bl.bfi( 64730 );
            // 
            // tbStatusName
            // 
            this.tbStatusName.BackColor = global::System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbStatusName.Border.Class = global::bl.bfi( 49311 );
            this.tbStatusName.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbStatusName.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.tbStatusName.DataBindings.Add( new global::System.Windows.Forms.Binding( global::bl.bfi( 49396 ), this.blueprintStatusBS, global::bl.bfi( 64658 ), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.tbStatusName.DisabledBackColor = global::System.Drawing.Color.White;
            this.tbStatusName.ForeColor = global::System.Drawing.Color.Black;
            this.tbStatusName.Location = new global::System.Drawing.Point( 125, 18 );
            this.tbStatusName.MaxLength = 64;
            this.tbStatusName.Name = global::bl.bfi( 49944 );
            this.tbStatusName.PreventEnterBeep = true;
            this.tbStatusName.Size = new global::System.Drawing.Size( 240, 20 );
            this.tbStatusName.TabIndex = 0;
            // 
            // ecCle0
            // 
            this.ecCle0.ChampCle = global::bl.bfi( 64710 );
            this.ecCle0.MaxLength = 64;
            this.ecCle0.Table = global::bl.bfi( 64717 );
            // 
            // blueprintStatusBS
            // 
            this.blueprintStatusBS.AllowNew = false;
            this.blueprintStatusBS.DataSource = typeof( global::NormeLin.Base.BlueprintStatus.BlueprintStatus_Row );
            // 
            // FormBlueprintStatus
            // 
            this.ActiveKey2 = false;
            this.LabelKey1 = global::bl.bfi( 64747 );
            this.Name = global::bl.bfi( 49982 );
            this.Size = new global::System.Drawing.Size( 730, 202 );
            this.Titre = global::bl.bfi( 49962 );
            this.Controls.SetChildIndex( this.toolBarDockSiteBottom, 0 );
            this.Controls.SetChildIndex( this.toolBarDockSiteTop, 0 );
            this.Controls.SetChildIndex( this.toolBarDockSiteRight, 0 );
            this.Controls.SetChildIndex( this.toolBarDockSiteLeft, 0 );
            this.Controls.SetChildIndex( this.dockSiteRight, 0 );
            this.Controls.SetChildIndex( this.dockSiteLeft, 0 );
            this.Controls.SetChildIndex( this.dockSiteBottom, 0 );
            this.Controls.SetChildIndex( this.dockSiteTop, 0 );
            this.Controls.SetChildIndex( this.tsButtonBar, 0 );
            this.Controls.SetChildIndex( this.pnlRecherche, 0 );
            this.Controls.SetChildIndex( this.pnlPrincipal, 0 );
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout( false );
            this.pnlPrincipal.ResumeLayout( false );
            this.custOccGroupPanel1.ResumeLayout( false );
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.blueprintStatusBS)).EndInit();
            this.ResumeLayout( false );
        }
    }
}
