/*
 * Hosts a comparison control filling the form's main panel, with its left and right trees,
 * comparison bar and bottom panels laid out in InitializeComponent and the bottom panels turned
 * off through ShowPanelBas. ButtonStandardVisible keeps no state of its own and reads and writes
 * the hosted control directly. The constructor must run InitializeComponent first, because
 * compareControl1 is only created there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Fiche standard
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormCompare : FormStandard
    {
        #region Champs

        private System.ComponentModel.IContainer components = null;
        public DevComponents.DotNetBar.ElementStyle elementStyle1;
        public DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem4;
        /// <summary>
        /// Public so the comparison form manager can call LoadControl and subscribe to
        /// AfterDiffClick on this control.
        /// </summary>
        public Jalvavel.Forms.Base.CompareControl compareControl1;

        #endregion

        #region Propriétés

        /// <summary>
        /// Afficher les boutons Différence/Déplier/Replier
        /// </summary>
        [Category("Comparaison")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Afficher les boutons Différence/Déplier/Replier")]
        public bool ButtonStandardVisible
        {
            // Forwards straight to the hosted control, so it fails with a NullReferenceException
            // if read before InitializeComponent has created compareControl1.
            get { return this.compareControl1.ButtonStandardVisible; }
            set { this.compareControl1.ButtonStandardVisible = value; }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Fiche standard
        /// </summary>
        public FormCompare()
        {
            InitializeComponent();
        }

        #endregion

        #region Méthodes

        #region InitializeComponent

        /// <summary>
        /// Méthode nécessaire pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.layoutControlItem4 = new DevComponents.DotNetBar.Layout.LayoutControlItem();
            this.compareControl1 = new Jalvavel.Forms.Base.CompareControl();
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
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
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
            // layoutControlItem4
            // 
            this.layoutControlItem4.Name = "layoutControlItem4";
            // 
            // compareControl1
            // 
            // 
            // compareControl1.AdvTreeLeft
            // 
            this.compareControl1.AdvTreeLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.compareControl1.AdvTreeLeft.AllowDrop = true;
            this.compareControl1.AdvTreeLeft.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeLeft.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.AdvTreeLeft.DragDropEnabled = false;
            this.compareControl1.AdvTreeLeft.DragDropNodeCopyEnabled = false;
            this.compareControl1.AdvTreeLeft.EnableMassageOverlay = false;
            this.compareControl1.AdvTreeLeft.EnableWaitAnim = false;
            this.compareControl1.AdvTreeLeft.LicenseKey = "Zenrera Compare, Université Lordera 1 - France: Site: PARTOUT, Version: PARTOUT: R" +
    "9EA27-334E9527-D0953903-70D51B7A-3CC2802E-2";
            this.compareControl1.AdvTreeLeft.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.AdvTreeLeft.MessageOverlay = "";
            this.compareControl1.AdvTreeLeft.Name = "AdvTreeLeft";
            this.compareControl1.AdvTreeLeft.PathSeparator = ";";
            this.compareControl1.AdvTreeLeft.Size = new System.Drawing.Size(357, 312);
            this.compareControl1.AdvTreeLeft.SuspendExpandChanging = false;
            this.compareControl1.AdvTreeLeft.TabIndex = 6;
            this.compareControl1.AdvTreeLeft.VScrollBarVisible = false;
            // 
            // compareControl1.AdvTreeRight
            // 
            this.compareControl1.AdvTreeRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.compareControl1.AdvTreeRight.AllowDrop = true;
            this.compareControl1.AdvTreeRight.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeRight.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.AdvTreeRight.DragDropEnabled = false;
            this.compareControl1.AdvTreeRight.DragDropNodeCopyEnabled = false;
            this.compareControl1.AdvTreeRight.EnableMassageOverlay = false;
            this.compareControl1.AdvTreeRight.EnableWaitAnim = false;
            this.compareControl1.AdvTreeRight.LicenseKey = "Zenrera Compare, Université Lordera 1 - France: Site: PARTOUT, Version: PARTOUT: R" +
    "9EA27-334E9527-D0953903-70D51B7A-3CC2802E-2";
            this.compareControl1.AdvTreeRight.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.AdvTreeRight.Margin = new System.Windows.Forms.Padding(0);
            this.compareControl1.AdvTreeRight.MessageOverlay = "";
            this.compareControl1.AdvTreeRight.Name = "AdvTreeRight";
            this.compareControl1.AdvTreeRight.PathSeparator = ";";
            this.compareControl1.AdvTreeRight.Size = new System.Drawing.Size(357, 312);
            this.compareControl1.AdvTreeRight.SuspendExpandChanging = false;
            this.compareControl1.AdvTreeRight.TabIndex = 5;
            // 
            // compareControl1.BarComparaison
            // 
            this.compareControl1.BarComparaison.AntiAlias = true;
            this.compareControl1.BarComparaison.Dock = System.Windows.Forms.DockStyle.Top;
            this.compareControl1.BarComparaison.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.compareControl1.BarComparaison.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.compareControl1.BarComparaison.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.BarComparaison.Name = "BarComparaison";
            this.compareControl1.BarComparaison.RoundCorners = false;
            this.compareControl1.BarComparaison.Size = new System.Drawing.Size(747, 41);
            this.compareControl1.BarComparaison.Stretch = true;
            this.compareControl1.BarComparaison.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.compareControl1.BarComparaison.TabIndex = 12;
            this.compareControl1.BarComparaison.TabStop = false;
            this.compareControl1.BarComparaison.Text = "barBasGauche";
            // 
            // compareControl1.PnlBasLeft
            // 
            this.compareControl1.PnlBasLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.compareControl1.PnlBasLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.compareControl1.PnlBasLeft.DisabledBackColor = System.Drawing.Color.Empty;
            this.compareControl1.PnlBasLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.PnlBasLeft.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.PnlBasLeft.Name = "PnlBasLeft";
            this.compareControl1.PnlBasLeft.Size = new System.Drawing.Size(214, 86);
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
            this.compareControl1.PnlBasRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.compareControl1.PnlBasRight.DisabledBackColor = System.Drawing.Color.Empty;
            this.compareControl1.PnlBasRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.PnlBasRight.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.PnlBasRight.Name = "PnlBasRight";
            this.compareControl1.PnlBasRight.Size = new System.Drawing.Size(214, 86);
            this.compareControl1.PnlBasRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.compareControl1.PnlBasRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.compareControl1.PnlBasRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.compareControl1.PnlBasRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.compareControl1.PnlBasRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.compareControl1.PnlBasRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.compareControl1.PnlBasRight.Style.GradientAngle = 90;
            this.compareControl1.PnlBasRight.TabIndex = 0;
            this.compareControl1.ShowPanelBas = false;
            this.compareControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compareControl1.Location = new System.Drawing.Point(0, 0);
            this.compareControl1.Name = "compareControl1";
            this.compareControl1.Size = new System.Drawing.Size(747, 392);
            this.compareControl1.TabIndex = 0;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "ElementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // FormCompare
            // 
            this.Size = new System.Drawing.Size(747, 433);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 433);
            this.dockSiteBottom.Size = new System.Drawing.Size(747, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 433);
            this.dockSiteRight.Location = new System.Drawing.Point(747, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 433);
            this.dockSiteTop.Size = new System.Drawing.Size(747, 0);
            this.MinimumSize = new System.Drawing.Size(747, 433);
            this.Name = "FormCompare";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.FromSetting;
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 433);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(747, 0);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 433);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(747, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 433);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(747, 0);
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

        #endregion

        #region Dispose

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true en cas de suppression d'objets managés ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. On the finalizer path
            // only the base cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so FormStandard can always release its own
            // resources.
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
