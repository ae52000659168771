/*
 * Defines a form derived from FormStandard that hosts one PlateBizLenEditor filling the main
 * panel. InitializeComponent sizes the inherited bars, dock sites and panels to 870 by 600, sets
 * the title, help id and key label, and binds key field ecCle0 to the CPY_ID key of
 * CONSUMABLE_DELIVERY_TIME.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    [DesignTimeVisible(false)]
    public class FormPlateBizLen
        : Jalvavel.Forms.Data.FormStandard
    {
        private IContainer components_;

        #region Declaration

        /// <summary>
        /// Internal rather than private because FormPlateBizLenManager reaches it through
        /// Form.plateBizLenEditor1.
        /// </summary>
        internal ElnoRa.Data.PlateBizLen.PlateBizLenEditor plateBizLenEditor1;

        #endregion // Declaration

        #region Constructeur et Destructeur

        public FormPlateBizLen()
        {
            #region CodeGen: Initialize components 28/04/2006 13:09:09
            //CodeGen InitializeComponent
            InitializeComponent();
            #endregion // CodeGen: Initialize components

        }

        #endregion // Constructeur et Destructeur

        #region Code généré par le Concepteur Windows Form

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components_ != null)
                    components_.Dispose();
            }
            base.Dispose(disposing);
        }

        #region CodeGen: InitializeComponent 28/04/2006 13:09:09

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateBizLen));
            base.SuspendLayout();
            #region PlateBizLenEditor1
            this.plateBizLenEditor1 = new ElnoRa.Data.PlateBizLen.PlateBizLenEditor();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            // plateBizLenEditor1
            this.plateBizLenEditor1.Dock = DockStyle.Fill;
            this.plateBizLenEditor1.Location = new System.Drawing.Point(1, 1);
            this.plateBizLenEditor1.Name = "plateBizLenEditor1";
            this.plateBizLenEditor1.Size = new System.Drawing.Size(868, 525);
            this.plateBizLenEditor1.TabIndex = 0;
            #endregion // PlateBizLenEditor1
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(870, 0);
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(870, 0);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(870, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 600);
            // toolBarDockSiteLeft
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(870, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 600);
            // dockSiteLeft
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 600);
            // dockSiteBottom
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 600);
            this.dockSiteBottom.Size = new System.Drawing.Size(870, 0);
            // dockSiteTop
            this.dockSiteTop.Size = new System.Drawing.Size(870, 0);
            // tsButtonBar
            this.tsButtonBar.Size = new System.Drawing.Size(870, 43);
            // pnlRecherche
            #region pnlRecherche
            this.pnlRecherche.Location = new System.Drawing.Point(0, 43);
            this.pnlRecherche.Size = new System.Drawing.Size(870, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlRecherche.Style.GradientAngle = 90;
            #endregion // pnlRecherche
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // pnlPrincipal
            #region pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.plateBizLenEditor1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 73);
            this.pnlPrincipal.Size = new System.Drawing.Size(870, 527);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            #endregion // pnlPrincipal
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Service";
            #region FormPlateBizLen
            this.HelpId = 181;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Service";
            this.MinimumSize = new System.Drawing.Size(870, 600);
            this.Name = "FormPlateBizLen";
            this.Size = new System.Drawing.Size(870, 600);
            this.Titre = "Contraintes de débits par épaisseur des tôles";
            this.UseToolsMenu = false;
            #endregion // FormPlateBizLen
            // ecCle0
            this.ecCle0.Champ = "CONSUMABLE_DELIVERY_TIME";
            this.ecCle0.ChampCle = "CPY_ID";
            this.ecCle0.Table = "CONSUMABLE_DELIVERY_TIME";
            this.ecCle0.Titre = "Service";
            this.ecCle0.ModeRequete = true;
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            base.ResumeLayout(false);
            // Z-Order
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
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            #region Extend
            this.ActiveKey2 = false;
            #endregion // Extend
        }
        #endregion // CodeGen: InitializeComponent

        #endregion // Code généré par le Concepteur Windows Form

    }
}
