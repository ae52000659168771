/*
 * Shows a document list filling the main panel of a standard form, with a category selector on the
 * CatDoc table as the first search key. The manager builds a record lock on CatDoc_Id, sets its
 * key from the key passed to Open, and gives the list a new DocLink_Table after each open or new.
 */
namespace Jalvavel.Forms.Base
{
    using ElnoRa;
    using ElnoRa.Data.Documents;
    using ValvoNia.Base.Enums;
    using NormeLin.Base.DocLink;
    using NormeLin.Base.Lock;
    using Jalvavel.Forms.Data;
    using System.Windows.Forms;

    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormDocuments : FormStandard
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so the manager can reach it through base.Form when it assigns the link table.
        /// </summary>
        internal DocumentList doclistMain;

        [System.Diagnostics.DebuggerNonUserCode]
        public FormDocuments()
        {
            this.InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode]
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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.doclistMain = new DocumentList();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.doclistMain);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 404);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // doclistMain
            // 
            this.doclistMain.DocLinkTable = null;
            this.doclistMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doclistMain.Location = new System.Drawing.Point(0, 0);
            this.doclistMain.Name = "doclistMain";
            this.doclistMain.SimpleMode = true;
            this.doclistMain.Size = new System.Drawing.Size(881, 404);
            this.doclistMain.TabIndex = 0;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 475);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 475);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 475);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 475);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 475);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 475);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Catégorie";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "Name";
            this.ecCle0.ChampCle = "CatDoc_Id";
            this.ecCle0.Table = "CatDoc";
            this.ecCle0.Titre = "Catégorie";
            // 
            // FormDocuments
            // 
            this.ActiveKey2 = false;
            this.LabelKey1 = "Catégorie";
            this.Name = "FormDocuments";
            this.Size = new System.Drawing.Size(881, 475);
            this.UseToolsMenu = false;
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Gestionnaire de fiche <see cref="FormDocuments"/>.
    /// </summary>
    public class FormDocumentsManager : FormStandardManager<FormDocuments>
    {
        public FormDocumentsManager()
        {
            // The key column matches ecCle0.ChampCle, so the lock covers the same category key the
            // selector edits.
            this.LockStandard = new LockStandard(this.Name, "CatDoc_Id");
        }

        protected override void Open(string Key)
        {
            this.LockStandard.Key = LockKey.Key(Key);
        }

        protected override void AfterOpenAndNew()
        {
            // Replaces the null DocLinkTable left by InitializeComponent, so each open or new
            // starts from a fresh table.
            base.Form.doclistMain.DocLinkTable = new DocLink_Table();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
    }
}
