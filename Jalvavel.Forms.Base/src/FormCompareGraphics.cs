/*
 * A base form that fills its inherited main panel with one CompareGraphicsControl and hides the
 * search panel. ButtonStandardVisible passes straight through to that control. The constructor
 * runs InitializeComponent, which configures the control's trees, bar and bottom panels and sizes
 * the inherited panels and dock sites to 747x433. Dispose then releases the components container.
 */
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using System.ComponentModel;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// classe de base pour les formulaire de comparaison de graphiques
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormCompareGraphics : FormStandard
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so derived screens can reach the trees and bar directly; it stays null until
        /// InitializeComponent has run.
        /// </summary>
        public CompareGraphicsControl compareControl1;

        /// <summary>
        /// Forwards straight to the embedded compare control, so the value lives there.
        /// DefaultValue only keeps the designer from writing false into derived screens.
        /// </summary>
        [System.ComponentModel.Category("Comparaison")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Afficher les boutons Différence/Déplier/Replier")]
        public bool ButtonStandardVisible
        {
            get
            {
                return compareControl1.ButtonStandardVisible;
            }
            set
            {
                compareControl1.ButtonStandardVisible = value;
            }
        }

        public FormCompareGraphics()
        {
            // This call must come before any use of ButtonStandardVisible, because both of its
            // accessors dereference compareControl1.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called whether or not disposing is true, so the inherited form's cleanup always
            // runs.
            base.Dispose(disposing);
        }

        /// <summary>
        /// compareControl1 is created first because every later line reaches into its trees, bar
        /// and bottom panels. The other panels and dock sites are inherited from FormStandard and
        /// only resized here.
        /// </summary>
        private void InitializeComponent()
        {
            this.compareControl1 = new CompareGraphicsControl();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).BeginInit();
            this.compareControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(747, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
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
            this.pnlPrincipal.Controls.Add(this.compareControl1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new System.Drawing.Size(747, 392);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
            this.dockSiteTop.Size = new System.Drawing.Size(747, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 433);
            this.dockSiteBottom.Size = new System.Drawing.Size(747, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 433);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(747, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 433);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 433);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(747, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 433);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(747, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 433);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(747, 0);
            // 
            // compareControl1.AdvTreeLeft
            // 
            this.compareControl1.AdvTreeLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.compareControl1.AdvTreeLeft.AllowDrop = true;
            this.compareControl1.AdvTreeLeft.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.AdvTreeLeft.DragDropEnabled = false;
            this.compareControl1.AdvTreeLeft.DragDropNodeCopyEnabled = false;
            this.compareControl1.AdvTreeLeft.EnableMassageOverlay = false;
            this.compareControl1.AdvTreeLeft.EnableWaitAnim = false;
            this.compareControl1.AdvTreeLeft.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.AdvTreeLeft.MessageOverlay = "";
            this.compareControl1.AdvTreeLeft.Size = new System.Drawing.Size(357, 200);
            this.compareControl1.AdvTreeLeft.SuspendExpandChanging = false;
            this.compareControl1.AdvTreeLeft.TabIndex = 6;
            this.compareControl1.AdvTreeLeft.VScrollBarVisible = false;
            // 
            // compareControl1.AdvTreeRight
            // 
            this.compareControl1.AdvTreeRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.compareControl1.AdvTreeRight.AllowDrop = true;
            this.compareControl1.AdvTreeRight.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.AdvTreeRight.DragDropEnabled = false;
            this.compareControl1.AdvTreeRight.DragDropNodeCopyEnabled = false;
            this.compareControl1.AdvTreeRight.EnableMassageOverlay = false;
            this.compareControl1.AdvTreeRight.EnableWaitAnim = false;
            this.compareControl1.AdvTreeRight.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.AdvTreeRight.Margin = new System.Windows.Forms.Padding(0);
            this.compareControl1.AdvTreeRight.MessageOverlay = "";
            this.compareControl1.AdvTreeRight.Size = new System.Drawing.Size(357, 200);
            this.compareControl1.AdvTreeRight.SuspendExpandChanging = false;
            this.compareControl1.AdvTreeRight.TabIndex = 5;
            // 
            // compareControl1.BarComparaison
            // 
            this.compareControl1.BarComparaison.AntiAlias = true;
            this.compareControl1.BarComparaison.Dock = System.Windows.Forms.DockStyle.Top;
            this.compareControl1.BarComparaison.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.compareControl1.BarComparaison.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.BarComparaison.RoundCorners = false;
            this.compareControl1.BarComparaison.Size = new System.Drawing.Size(747, 41);
            this.compareControl1.BarComparaison.Stretch = true;
            this.compareControl1.BarComparaison.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.compareControl1.BarComparaison.TabIndex = 12;
            this.compareControl1.BarComparaison.TabStop = false;
            // 
            // compareControl1
            // 
            this.compareControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.MinimumSize = new System.Drawing.Size(460, 270);
            // 
            // compareControl1.PnlBasLeft
            // 
            this.compareControl1.PnlBasLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.compareControl1.PnlBasLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.compareControl1.PnlBasLeft.DisabledBackColor = System.Drawing.Color.Empty;
            this.compareControl1.PnlBasLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.PnlBasLeft.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.PnlBasLeft.Size = new System.Drawing.Size(357, 108);
            this.compareControl1.PnlBasLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.compareControl1.PnlBasLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.compareControl1.PnlBasLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.compareControl1.PnlBasLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.compareControl1.PnlBasLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareControl1.PnlBasLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.compareControl1.PnlBasLeft.Style.GradientAngle = 90;
            this.compareControl1.PnlBasLeft.TabIndex = 0;
            // 
            // compareControl1.PnlBasRight
            // 
            this.compareControl1.PnlBasRight.CanvasColor = System.Drawing.SystemColors.Control;
            this.compareControl1.PnlBasRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.compareControl1.PnlBasRight.DisabledBackColor = System.Drawing.Color.Empty;
            this.compareControl1.PnlBasRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.PnlBasRight.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.PnlBasRight.Size = new System.Drawing.Size(357, 108);
            this.compareControl1.PnlBasRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.compareControl1.PnlBasRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.compareControl1.PnlBasRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.compareControl1.PnlBasRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.compareControl1.PnlBasRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareControl1.PnlBasRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.compareControl1.PnlBasRight.Style.GradientAngle = 90;
            this.compareControl1.PnlBasRight.TabIndex = 0;
            this.compareControl1.Size = new System.Drawing.Size(747, 392);
            this.compareControl1.TabIndex = 0;
            // 
            // FormCompareGraphics
            // 
            this.MinimumSize = new System.Drawing.Size(747, 433);
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.Size = new System.Drawing.Size(747, 433);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).EndInit();
            this.compareControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
