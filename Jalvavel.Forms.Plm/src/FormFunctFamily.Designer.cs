using ElnoRa.Data.StockProducts;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace Jalvavel.Forms.Plm

{
    [DesignTimeVisible(false)]
    public sealed class FormFunctFamily : FormStandard
    {
        private IContainer components;
        internal TvFunctFamilies tvFunctFamily;
        internal PanelEx pnlNewButtons;
        internal ButtonX btnRemove;
        internal ButtonX btnAdd;
        internal ButtonX btnDown;
        internal ButtonX btnUp;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormFunctFamily" /> class.
        /// </summary>
        public FormFunctFamily()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormFunctFamily));
            tvFunctFamily = new TvFunctFamilies();
            pnlNewButtons = new PanelEx();
            btnDown = new ButtonX();
            btnUp = new ButtonX();
            btnRemove = new ButtonX();
            btnAdd = new ButtonX();
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tvFunctFamily).BeginInit();
            pnlNewButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(839, 41);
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
            this.pnlRecherche.TabIndex = 0;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tvFunctFamily);
            this.pnlPrincipal.Controls.Add(this.pnlNewButtons);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPrincipal.Size = new System.Drawing.Size(839, 350);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // tvFunctFamily
            // 
            this.tvFunctFamily.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // pnlNewButtons
            // 
            this.pnlNewButtons.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlNewButtons.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlNewButtons.Controls.Add(this.btnDown);
            this.pnlNewButtons.Controls.Add(this.btnUp);
            this.pnlNewButtons.Controls.Add(this.btnRemove);
            this.pnlNewButtons.Controls.Add(this.btnAdd);
            this.pnlNewButtons.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlNewButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewButtons.Location = new System.Drawing.Point(3, 3);
            this.pnlNewButtons.Name = "pnlNewButtons";
            this.pnlNewButtons.Size = new System.Drawing.Size(833, 29);
            this.pnlNewButtons.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNewButtons.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNewButtons.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNewButtons.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNewButtons.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNewButtons.Style.GradientAngle = 90;
            this.pnlNewButtons.TabIndex = 1;
            this.ecCle0.Champ = "stpfamily_lib";
            this.ecCle0.ChampCle = "stpfamily_id";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "stpfamily";
            this.ecCle0.Titre = "Descriptif";
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 391);
            this.dockSiteBottom.Size = new System.Drawing.Size(839, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 391);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(839, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 391);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Descriptif";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(839, 0);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(839, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 391);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 391);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(839, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 391);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(839, 0);
            // 
            // btnDown
            // 
            this.btnDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDown.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(123, 1);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(26, 26);
            this.btnDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDown.TabIndex = 3;
            this.btnDown.Tooltip = "Descendre";
            this.btnDown.Visible = false;
            // 
            // btnUp
            // 
            this.btnUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUp.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(93, 1);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(26, 26);
            this.btnUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnUp.TabIndex = 2;
            this.btnUp.Tooltip = "Monter";
            this.btnUp.Visible = false;
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemove.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btnRemove.Image")));
            this.btnRemove.Location = new System.Drawing.Point(49, 1);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.btnRemove.Size = new System.Drawing.Size(26, 26);
            this.btnRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Tooltip = "Supprimer/Annuler";
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(19, 1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.btnAdd.Size = new System.Drawing.Size(26, 26);
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Tooltip = "Nouveau / Insérer";
            // 
            // FormFunctFamily
            // 
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.LabelKey1 = "Descriptif";
            this.MinimumSize = new System.Drawing.Size(730, 391);
            this.Name = "FormFunctFamily";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.AutoHide;
            this.Size = new System.Drawing.Size(839, 391);
            this.Titre = "Fonction / Familles";
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            ((System.ComponentModel.ISupportInitialize)tvFunctFamily).EndInit();
            pnlNewButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
