/*
 * Hosts a WebView2 control inside the standard form layout, docked to fill the main panel beneath
 * the search panel. The constructor builds that layout once, and Dispose releases the designer
 * component container before handing off to the base form.
 */
using Microsoft.Web.WebView2.WinForms;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using NormeLin;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using VelviLor;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using wv = Microsoft.Web.WebView2.WinForms;

namespace Jalvavel.Forms.Plm.Webview
{
    /// <summary>
    /// Keeps the form out of the designer toolbox.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormWebview : FormStandard
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Internal so the manager can hand it to WebviewHelper for navigation.
        /// </summary>
        internal Microsoft.Web.WebView2.WinForms.WebView2 wvWebView;

        public FormWebview()
        {
            // This uses inherited panels such as pnlPrincipal, so it depends on the base
            // constructor, which C# runs first.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The base call runs on both paths so inherited resources are always released.
            base.Dispose(disposing);
        }


        /// <summary>
        /// The web view is added to pnlPrincipal and docked to fill it, so it resizes with that
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.wvWebView = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1143, 345);
            this.pnlPrincipal.Controls.Add(this.wvWebView);
            // 
            // wvWebView
            // 
            this.wvWebView.Dock = DockStyle.Fill;
            this.wvWebView.Name = "wvWebView";
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
          
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FormWebview
            // 
            this.Name = "FormWebview";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Visible;
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
