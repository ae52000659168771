/*
 * Hosts a stock products editor control that fills the main panel of a standard data form, and
 * points the first key lookup at the Product table, showing FlushedName and keyed by ID.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Kept out of the designer toolbox; the form is only opened through
    /// FormStockProductsEditorManager.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockProductsEditor : Jalvavel.Forms.Data.FormStandard
    {
        /// <summary>
        /// Internal so the manager in the same assembly can load, clear and cancel the editor.
        /// </summary>
        internal ElnoRa.Data.StockProducts.StockProductsEditor stockProductsEditor1;
        private System.ComponentModel.IContainer components;

        public FormStockProductsEditor()
        {
            // Creates stockProductsEditor1, so it exists once the constructor returns.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The editor fills pnlPrincipal, so the form size sets its size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockProductsEditor));
            this.stockProductsEditor1 = new ElnoRa.Data.StockProducts.StockProductsEditor();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(870, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.stockProductsEditor1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new System.Drawing.Size(870, 559);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stockProductsEditor1
            // 
            this.stockProductsEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stockProductsEditor1.Location = new System.Drawing.Point(0, 0);
            this.stockProductsEditor1.Name = "stockProductsEditor1";
            this.stockProductsEditor1.Size = new System.Drawing.Size(870, 559);
            this.stockProductsEditor1.TabIndex = 0;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "FlushedName";
            this.ecCle0.ChampCle = "ID";
            this.ecCle0.Table = "Product";
            this.ecCle0.Titre = "Désignation";
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Désignation";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(870, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 600);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(870, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(870, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 600);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(870, 0);
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(870, 41);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(870, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.dockSiteBottom.Size = new System.Drawing.Size(870, 0);
            // 
            // FormStockProductsEditor
            // 
            this.MinimumSize = new System.Drawing.Size(870, 600);
            this.Name = "FormStypeMotorisation";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Visible;
            this.Size = new System.Drawing.Size(870, 600);
            this.Titre = "Editeur de produits";
            this.UseToolsMenu = false;
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Désignation";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
