using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data.Alridex;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    [DesignTimeVisible(false)]
    public class FormPartViewBase : FormStandard
    {
        private IContainer components;
        protected internal BindingSource bsPartView;

        public FormPartViewBase()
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartViewBase));
            this.components = new System.ComponentModel.Container();
            this.bsPartView = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPartView)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(880, 43);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 500);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(880, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(880, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 500);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(880, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(880, 30);
            // 
            // 
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "<#~I,9414~>";
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "Reference";
            this.ecCle0.ChampCle = "Reference";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "VuePiece";
            this.ecCle0.Titre = "<#~I,9414~>";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            this.lblCle1.Text = "<#~I,9422~>";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "LotSerie";
            this.ecCle1.ChampCle = "_CptKeyV";
            this.ecCle1.ForbiddenChar = new char[] {
        ','};
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "VRechPiece";
            this.ecCle1.Titre = "<#~I,9422~>";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(880, 427);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(880, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 500);
            this.dockSiteBottom.Size = new System.Drawing.Size(880, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(880, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 500);
            // 
            // bsPartView
            // 
            this.bsPartView.DataSource = typeof(PartView_Row);
            // 
            // FormPartViewBase
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "<#~I,9414~>";
            this.LabelKey2 = "<#~I,9422~>";
            this.MinimumSize = new System.Drawing.Size(880, 500);
            this.Name = "FormEditProfilParam";
            this.Size = new System.Drawing.Size(880, 500);
            this.Tag = resources.GetObject("$this.Tag");
            this.Titre = "<#~I,9422~>";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsPartView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
