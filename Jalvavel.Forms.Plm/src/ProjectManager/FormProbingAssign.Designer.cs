using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Forms.Data;
namespace Jalvavel.Forms.Plm.ProjectManager
{
    [System.ComponentModel.DesignTimeVisible(false)]
    sealed public class FormProbingAssign : Jalvavel.Forms.Data.FormStandard
    {
        #region Initialisation

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormProbingAssign() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clear resources being used
        /// </summary>
        /// <param name="disposing">Determine si les ressources managed doivent être aussi disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) { components?.Dispose(); }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Initialisation
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProbingAssign));
            this.uiPanelPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.uiPanelDoc = new DevComponents.DotNetBar.PanelEx();
            this.probingAssignControl1 = new Jalvavel.Forms.Plm.ProjectManager.PartAction.ProbingAssignControl();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.bsCompanyRow = new System.Windows.Forms.BindingSource(this.components);
            this.node1 = new DevComponents.AdvTree.Node();
            this.btnReset = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.uiPanelPrincipal.SuspendLayout();
            this.uiPanelDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(823, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(823, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.uiPanelPrincipal);
            this.pnlPrincipal.Size = new System.Drawing.Size(823, 505);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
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
            this.lblCle0.Text = "lblCle0";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnReset});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(823, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 578);
            this.dockSiteBottom.Size = new System.Drawing.Size(823, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 578);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(823, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 578);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 578);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(823, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 578);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(823, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 578);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(823, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "PA_REF";
            this.ecCle0.ChampCle = "PA_ID";
            this.ecCle0.Table = "PART_ASSIGN";
            this.ecCle0.Titre = "lblCle0";
            // 
            // uiPanelPrincipal
            // 
            this.uiPanelPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.uiPanelPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.uiPanelPrincipal.Controls.Add(this.uiPanelDoc);
            this.uiPanelPrincipal.Controls.Add(this.tsGeneral);
            this.uiPanelPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.uiPanelPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanelPrincipal.Location = new System.Drawing.Point(1, 1);
            this.uiPanelPrincipal.Name = "uiPanelPrincipal";
            this.uiPanelPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.uiPanelPrincipal.Size = new System.Drawing.Size(821, 503);
            // 
            // 
            // 
            this.uiPanelPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.uiPanelPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.uiPanelPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.uiPanelPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.uiPanelPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.uiPanelPrincipal.Style.GradientAngle = 90;
            this.uiPanelPrincipal.TabIndex = 22;
            // 
            // uiPanelDoc
            // 
            this.uiPanelDoc.CanvasColor = System.Drawing.SystemColors.Control;
            this.uiPanelDoc.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.uiPanelDoc.Controls.Add(this.probingAssignControl1);
            this.uiPanelDoc.DisabledBackColor = System.Drawing.Color.Empty;
            this.uiPanelDoc.Location = new System.Drawing.Point(20, 47);
            this.uiPanelDoc.Name = "uiPanelDoc";
            this.uiPanelDoc.Size = new System.Drawing.Size(781, 436);
            // 
            // 
            // 
            this.uiPanelDoc.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.uiPanelDoc.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.uiPanelDoc.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.uiPanelDoc.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.uiPanelDoc.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.uiPanelDoc.Style.GradientAngle = 90;
            this.uiPanelDoc.TabIndex = 0;
            // 
            // probingAssignControl1
            // 
            this.probingAssignControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.probingAssignControl1.Location = new System.Drawing.Point(0, 0);
            this.probingAssignControl1.Name = "probingAssignControl1";
            this.probingAssignControl1.Size = new System.Drawing.Size(781, 436);
            this.probingAssignControl1.TabIndex = 0;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(781, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tsGeneral.TabIndex = 17;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.uiPanelDoc;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // bsCompanyRow
            // 
            this.bsCompanyRow.DataSource = typeof(NormeLin.Base.Company.Company_Row);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // btnReset
            // 
            this.btnReset.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReset.Icon")));
            this.btnReset.Name = "btnReset";
            this.btnReset.Text = "Réinitialiser";
            // 
            // FormProbingAssign
            // 
            this.ActiveKey2 = false;
            this.HelpId = 258;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "lblCle0";
            this.MinimumSize = new System.Drawing.Size(823, 578);
            this.Name = "FormProbingAssign";
            this.Size = new System.Drawing.Size(823, 578);
            this.Titre = "Devis";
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
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.uiPanelPrincipal.ResumeLayout(false);
            this.uiPanelDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private PanelEx uiPanelPrincipal;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        private PanelEx uiPanelDoc;
        internal System.Windows.Forms.BindingSource bsCompanyRow;
        private DevComponents.AdvTree.Node node1;
        internal DevComponents.DotNetBar.ButtonItem btnReset;
        internal ProbingAssignControl probingAssignControl1;

        #endregion

        #endregion
    }
}
