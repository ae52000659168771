using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormFeedbackMain : FormStandard
    {
        private System.ComponentModel.IContainer components;

        public FormFeedbackMain()
        {
            InitializeComponent();
        }

        //Form remplace la méthode Dispose pour nettoyer la liste des composants.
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

        /// <summary>
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedbackMain));
            this.btnForceCollectBoxes = new DevComponents.DotNetBar.ButtonItem();
            this.btnFixMissmatch = new DevComponents.DotNetBar.ButtonItem();
            this.btnEditConnections = new DevComponents.DotNetBar.ButtonItem();
            this.btnRawData = new DevComponents.DotNetBar.ButtonItem();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnFbkMan = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnAttendance = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(730, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.pnlPrincipal.Size = new System.Drawing.Size(730, 376);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Bottom) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "Main";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnForceCollectBoxes,
            this.btnFixMissmatch,
            this.btnEditConnections,
            this.btnRawData,
            this.btnFbkMan,
            this.btnAttendance,
            this.btnExport,
            this.btnImport,
            this.btnEdition,
            this.btnRefresh});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            this.lblCle1.Text = "Nouveau";
            // 
            // ecCle1
            // 
            this.ecCle1.Champ = "Menge";
            this.ecCle1.ChampCle = "SheetNumber";
            this.ecCle1.Location = new System.Drawing.Point(457, 5);
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "feedback_import";
            this.ecCle1.Titre = "SheetNumber";
            // 
            // dockSites
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(730, 0);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 417);
            this.dockSiteBottom.Size = new System.Drawing.Size(730, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 417);
            this.dockSiteRight.Location = new System.Drawing.Point(730, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 417);
            // 
            // toolBarDockSites
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 417);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(730, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 417);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(730, 0);
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 417);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(730, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "ArticleNumber";
            this.ecCle0.ChampCle = "SheetNumber";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "feedback_present";
            this.ecCle0.Titre = "Main";
            // 
            // btnForceCollectBoxes
            // 
            this.btnForceCollectBoxes.Icon = ((System.Drawing.Icon)(resources.GetObject("BtnForceCollect.Icon")));
            this.btnForceCollectBoxes.Name = "BtnForceCollectBoxes";
            this.btnForceCollectBoxes.Text = "Force collect";
            // 
            // btnFixMissmatch
            // 
            this.btnFixMissmatch.Image = global::Jalvavel.Forms.Plm.Properties.Resources.analyse_affichage_elements;
            this.btnFixMissmatch.Name = "BtnFixMissmatch";
            this.btnFixMissmatch.Text = "Fix mismatch";
            // 
            // btnEditConnections
            // 
            this.btnEditConnections.Image = global::Jalvavel.Forms.Plm.Properties.Resources.analyse_affichage_suppression;
            this.btnEditConnections.Name = "BtnEditConnections";
            this.btnEditConnections.Text = "Editer les liaisons";
            // 
            // btnRawData
            // 
            this.btnRawData.Image = global::Jalvavel.Forms.Plm.Properties.Resources.donnees_non_consolidees;
            this.btnRawData.Name = "BtnRawData";
            this.btnRawData.Text = "Données non consolidées";
            // 
            // btnExport
            // 
            this.btnExport.BeginGroup = true;
            this.btnExport.Category = "Main";
            this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExport.Icon")));
            this.btnExport.Name = "BtnExport";
            this.btnExport.Text = "Exporter";
            // 
            // btnImport
            // 
            this.btnImport.Category = "Main";
            this.btnImport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImport.Icon")));
            this.btnImport.Name = "BtnImport";
            this.btnImport.Text = "Immport";
            // 
            // btnFbkMan
            // 
            this.btnFbkMan.BeginGroup = true;
            this.btnFbkMan.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStartPool.Icon")));
            this.btnFbkMan.Name = "BtnStartPool";
            this.btnFbkMan.Text = "Démarrer le service";
            // 
            // btnAttendance
            // 
            this.btnAttendance.BeginGroup = true;
            this.btnAttendance.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAttendance.Icon")));
            this.btnAttendance.Name = "BtnAttendance";
            this.btnAttendance.Text = "Pointage";
            // 
            // btnEdition
            // 
            this.btnEdition.Category = "Main";
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEditConnect.Icon")));
            this.btnEdition.Name = "BtnEditConnect";
            this.btnEdition.Text = "Editer les connexions";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Category = "Main";
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "BtnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Retracer les liaisons manquantes";
            // 
            // FormFeedbackMain
            // 
            this.ActiveKey2 = false;
            this.HelpId = 187;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Main";
            this.LabelKey2 = "Nouveau";
            this.MinimumSize = new System.Drawing.Size(730, 417);
            this.Name = "fbk_main";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Visible;
            this.Size = new System.Drawing.Size(730, 417);
            this.Titre = "Tracer des connexions";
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
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }

        internal ButtonItem btnForceCollectBoxes;
        internal ButtonItem btnFixMissmatch;
        internal ButtonItem btnEditConnections;
        internal ButtonItem btnRawData;
        internal ButtonItem btnExport;
        internal ButtonItem btnImport;
        internal ButtonItem btnFbkMan;
        internal ButtonItem btnEdition;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnAttendance;
    }

}
