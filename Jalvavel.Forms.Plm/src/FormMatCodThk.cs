/*
 * Lays out a form whose main panel holds one editor filling it, with a key field looking up
 * ccpy_id in the company table; the editor starts at CompanyId -1 with copying disabled.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using ElnoRa.Data.MatCodThk;

namespace Jalvavel.Forms.Plm {
    [DesignTimeVisible(false)]
    public class FormMatCodThk :FormStandard {
        public FormMatCodThk() {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;
        internal MatCodThkEditor matCodThkEditor1;


        protected override void Dispose(bool disposing){ if (disposing){ if (components!=null){ components.Dispose();}} base.Dispose(disposing);}


        private void InitializeComponent(){
            var resources= new System.ComponentModel.ComponentResourceManager(typeof(FormMatCodThk));
            this.matCodThkEditor1=new ElnoRa.Data.MatCodThk.MatCodThkEditor();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size=new System.Drawing.Size(870,43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Location=new System.Drawing.Point(0,43);
            this.pnlRecherche.Size=new System.Drawing.Size(870,30);
            this.pnlRecherche.Style.Alignment=System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border=DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide=DevComponents.DotNetBar.eBorderSide.Bottom|DevComponents.DotNetBar.eBorderSide.Left|DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle=90;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType=DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size=new System.Drawing.Size(870,0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location=new System.Drawing.Point(0,600);
            this.dockSiteBottom.Size=new System.Drawing.Size(870,0);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size=new System.Drawing.Size(870,0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location=new System.Drawing.Point(0,600);
            this.toolBarDockSiteBottom.Size=new System.Drawing.Size(870,0);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location=new System.Drawing.Point(870,0);
            this.toolBarDockSiteRight.Size=new System.Drawing.Size(0,600);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size=new System.Drawing.Size(0,600);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size=new System.Drawing.Size(0,600);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location=new System.Drawing.Point(870,0);
            this.dockSiteRight.Size=new System.Drawing.Size(0,600);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType=DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text="lblCle0";
            // 
            // ecCle0
            // 
            this.ecCle0.Champ="ccpy_id";
            this.ecCle0.ChampCle="ccpy_id";
            this.ecCle0.ModeRequete=true;
            this.ecCle0.Table="company";
            this.ecCle0.Titre="lblCle0";
            // 
            // OrdreFabEditor1
            // 
            this.matCodThkEditor1.CompanyId=-1;
            this.matCodThkEditor1.CopyAllowed=false;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.matCodThkEditor1);
            this.pnlPrincipal.Location=new System.Drawing.Point(0,73);
            this.pnlPrincipal.Size=new System.Drawing.Size(870,527);
            this.pnlPrincipal.Style.Alignment=System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border=DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide=DevComponents.DotNetBar.eBorderSide.Bottom|DevComponents.DotNetBar.eBorderSide.Left|DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart=DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle=90;
            // 
            // OrdreFabEditor1
            // 
            this.matCodThkEditor1.Dock=System.Windows.Forms.DockStyle.Fill;
            this.matCodThkEditor1.Location=new System.Drawing.Point(1,1);
            this.matCodThkEditor1.Name="OrdreFabEditor1";
            this.matCodThkEditor1.Size=new System.Drawing.Size(868,525);
            this.matCodThkEditor1.TabIndex=0;
            // 
            // FormMatCodThk
            // 
            base.ActiveKey2 = false;
            this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1="lblCle0";
            this.MinimumSize=new System.Drawing.Size(870,600);
            this.Name="FormMatCodThk";
            this.Size=new System.Drawing.Size(870,600);
            this.Titre="FormTfpManager";
            this.UseToolsMenu=false;
            const int helpId_ = 183 ;
            this.HelpId = helpId_;
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom,0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop,0);
            this.Controls.SetChildIndex(this.dockSiteBottom,0);
            this.Controls.SetChildIndex(this.dockSiteTop,0);
            this.Controls.SetChildIndex(this.tsButtonBar,0);
            this.Controls.SetChildIndex(this.pnlRecherche,0);
            this.Controls.SetChildIndex(this.pnlPrincipal,0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight,0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft,0);
            this.Controls.SetChildIndex(this.dockSiteRight,0);
            this.Controls.SetChildIndex(this.dockSiteLeft,0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
