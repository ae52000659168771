/*
 * Builds a window derived from FormStandard whose main panel holds one dual-list picker in details
 * view, under a search strip with a material key. The constructor does all the setup, and Dispose
 * releases the component container before handing off to the base form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa.Data;
using Jalvavel.Forms.Data;

using Padding = System.Windows.Forms.Padding;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Formulaire de sélection des profilés matières associés à une matière.
    /// </summary>
    [DesignTimeVisible(false)]
    public sealed class FormProfMat : FormStandard
    {
        private IContainer components;

        /// <summary>
        /// Dual-list picker filled by the form; ShowSource2 is set, and it fills pnlPrincipal minus
        /// its 20-pixel padding.
        /// </summary>
        internal SourceDest sdProfMat;

        /// <summary>
        /// Layout and key setup happen here, before any caller can reach the inherited panels.
        /// </summary>
        public FormProfMat()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not from a finalizer path.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Runs in both cases so FormStandard can release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the layout and the keys inherited from FormStandard; the material code comes
        /// from COD_MATERE in REFMATIEREPTIG, and the second key is switched off.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProfMat));
            this.sdProfMat = new SourceDest();
            this.tsButtonBar.BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.errorProviderForm).BeginInit();
            base.SuspendLayout();
            this.tsButtonBar.Size = new Size(730, 0x2b);
            this.pnlRecherche.Location = new Point(0, 0x2b);
            this.pnlRecherche.Size = new Size(730, 0x1e);
            this.pnlRecherche.Style.Alignment = StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.sdProfMat);
            this.pnlPrincipal.Location = new Point(0, 0x49);
            this.pnlPrincipal.Margin = new Padding(0);
            this.pnlPrincipal.Padding = new Padding(0x14);
            this.pnlPrincipal.Size = new Size(730, 0x14f);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCle0.Location = new Point(4, 3);
            this.lblCle0.Text = "matière";
            this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCle1.Location = new Point(0x15f, 3);
            this.ecCle1.Location = new Point(0x1c9, 4);
            this.dockSiteTop.Size = new Size(730, 0);
            this.dockSiteBottom.Location = new Point(0, 408);
            this.dockSiteBottom.Size = new Size(730, 0);
            this.dockSiteLeft.Size = new Size(0, 408);
            this.dockSiteRight.Location = new Point(730, 0);
            this.dockSiteRight.Size = new Size(0, 408);
            this.toolBarDockSiteLeft.Size = new Size(0, 408);
            this.toolBarDockSiteRight.Location = new Point(730, 0);
            this.toolBarDockSiteRight.Size = new Size(0, 408);
            this.toolBarDockSiteTop.Size = new Size(730, 0);
            this.toolBarDockSiteBottom.Location = new Point(0, 408);
            this.toolBarDockSiteBottom.Size = new Size(730, 0);
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "RENOIRMATERE";
            this.ecCle0.ChampCle = "COD_MATERE";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "REFMATIEREPTIG";
            this.ecCle0.Titre = "code";
            this.sdProfMat.BackColor = Color.Transparent;
            this.sdProfMat.Dock = DockStyle.Fill;
            this.sdProfMat.Location = new Point(20, 20);
            this.sdProfMat.Margin = new Padding(0);
            this.sdProfMat.MinimumSize = new Size(150, 300);
            this.sdProfMat.Name = "sdProfMat";
            this.sdProfMat.ShowSource2 = true;
            this.sdProfMat.Size = new Size(690, 300);
            this.sdProfMat.TabIndex = 0;
            this.sdProfMat.View = View.Details;
            base.ActiveKey2 = false;
            base.HelpId = 0x3b;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.LabelKey1 = "matière";
            this.MinimumSize = new Size(730, 300);
            base.Name = "FormProfMat";
            base.Size = new Size(730, 0x198);
            base.Titre = "Sélection des profilés matières associés à cette matière";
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
            this.tsButtonBar.EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.errorProviderForm).EndInit();
            base.ResumeLayout(false);
        }
    }
}
