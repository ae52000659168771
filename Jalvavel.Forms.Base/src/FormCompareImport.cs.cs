/*
 * Configures an inherited comparison form for import: it hides the standard buttons and bottom
 * panels, sizes both trees, and puts "Ajouter" and "Mettre à jour" buttons on the comparison bar.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;
using NormeLin;
using System.Collections.Generic;

namespace Jalvavel.Forms.Base
{
    public class FormCompareImport : FormCompareGraphics
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnBarUpdate;
        internal DevComponents.DotNetBar.ButtonItem btnBarAdd;

        public FormCompareImport()
        {
            // The base constructor has already run, so inherited controls such as compareControl1
            // exist when this restyles them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Only the components container is disposed here; the buttons and inherited controls are
        /// released by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base class always gets its own cleanup
            // call.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two buttons are created before the tree and bar setup, because BarComparaison adds
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCompareImport));
            this.btnBarUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.btnBarAdd = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).BeginInit();
            this.compareControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // compareControl1
            // 
            this.compareControl1.AdvTreeLeft.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeLeft.Size = new System.Drawing.Size(424, 237);
            this.compareControl1.AdvTreeRight.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeRight.Size = new System.Drawing.Size(424, 237);
            // 
            // compareControl1.BarComparaison
            // 
            this.compareControl1.BarComparaison.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnBarAdd,
            this.btnBarUpdate});
            this.compareControl1.ButtonStandardVisible = false;
            // 
            // compareControl1.PnlBasLeft
            // 
            this.compareControl1.PnlBasLeft.Size = new System.Drawing.Size(424, 126);
            this.compareControl1.PnlBasLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.compareControl1.PnlBasLeft.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.compareControl1.PnlBasLeft.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.compareControl1.PnlBasLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.compareControl1.PnlBasLeft.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.compareControl1.PnlBasLeft.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(55)))), ((int)(((byte)(114)))));
            this.compareControl1.PnlBasLeft.Style.GradientAngle = 90;
            // 
            // compareControl1.PnlBasRight
            // 
            this.compareControl1.PnlBasRight.Size = new System.Drawing.Size(424, 126);
            this.compareControl1.PnlBasRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.compareControl1.PnlBasRight.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.compareControl1.PnlBasRight.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.compareControl1.PnlBasRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.compareControl1.PnlBasRight.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.compareControl1.PnlBasRight.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(55)))), ((int)(((byte)(114)))));
            this.compareControl1.PnlBasRight.Style.GradientAngle = 90;
            this.compareControl1.ShowPanelBas = false;
            this.compareControl1.Size = new System.Drawing.Size(881, 317);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnBarUpdate
            // 
            this.btnBarUpdate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarUpdate.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBarUpdate.Icon")));
            this.btnBarUpdate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarUpdate.Name = "btnBarUpdate";
            this.btnBarUpdate.Text = "Mettre à jour";
            // 
            // btnBarAdd
            // 
            this.btnBarAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarAdd.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBarAdd.Icon")));
            this.btnBarAdd.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarAdd.Name = "btnBarAdd";
            this.btnBarAdd.Text = "Ajouter";
            // 
            // FormCompareImport
            // 
            this.ButtonStandardVisible = false;
            this.HelpId = 147;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FormRecherche";
            this.Titre = "Pr&oImport";
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).EndInit();
            this.compareControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
