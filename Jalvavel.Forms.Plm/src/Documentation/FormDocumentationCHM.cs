/*
 * Builds a documentation form whose fill-docked inner panel holds a CHM viewer, an initially
 * hidden XPS viewer, a .chm open dialog and an F8 document-list button under Tools; the fields are
 * internal so that other code in the assembly can drive them.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Documentation
{
    /// <summary>
    /// Hosts both viewers in one panel; the manager docks them to fill it and toggles their
    /// visibility.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormDocumentationCHM : Jalvavel.Forms.Data.FormStandard
    {
        public FormDocumentationCHM()
        {
            InitializeComponent();
        }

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
        /// Layout is suspended and BeginInit is called before any setting is changed, then both are
        /// released only after every child is added, so docking and child order are worked out
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocumentationCHM));
            this.dlgOpenChm = new System.Windows.Forms.OpenFileDialog();
            this.pnlPrincipal1 = new DevComponents.DotNetBar.PanelEx();
            this.xpsViewer = new ElnoRa.DocViewer.XpsViewer.XpsViewer();
            this.ctlChmViewer = new Jalvavel.Forms.Plm.Documentation.ChmHelper.UIComponents.ctlChmViewer();
            this.btnShowDocList = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlPrincipal1.SuspendLayout();
            this.SuspendLayout();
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
            this.pnlPrincipal.Controls.Add(this.pnlPrincipal1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 347);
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
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnShowDocList });
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dlgOpenChm
            // 
            this.dlgOpenChm.Filter = "HTML Help (*.chm)|*.chm";
            this.dlgOpenChm.InitialDirectory = "C:";
            // 
            // pnlPrincipal1
            // 
            this.pnlPrincipal1.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipal1.Controls.Add(this.xpsViewer);
            this.pnlPrincipal1.Controls.Add(this.ctlChmViewer);
            this.pnlPrincipal1.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipal1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal1.Location = new System.Drawing.Point(1, 1);
            this.pnlPrincipal1.Name = "pnlPrincipal1";
            this.pnlPrincipal1.Size = new System.Drawing.Size(879, 345);
            this.pnlPrincipal1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal1.Style.GradientAngle = 90;
            this.pnlPrincipal1.TabIndex = 2;
            this.pnlPrincipal1.Text = "panelEx1";
            // 
            // xpsViewer
            // 
            this.xpsViewer.Location = new System.Drawing.Point(520, 87);
            this.xpsViewer.Name = "xpsViewer";
            this.xpsViewer.Size = new System.Drawing.Size(297, 242);
            this.xpsViewer.TabIndex = 1;
            this.xpsViewer.Visible = false;
            // 
            // ctlChmViewer
            // 
            this.ctlChmViewer.Location = new System.Drawing.Point(14, 16);
            this.ctlChmViewer.Name = "ctlChmViewer";
            this.ctlChmViewer.Size = new System.Drawing.Size(465, 177);
            this.ctlChmViewer.TabIndex = 0;
            // 
            // btnShowDocList
            // 
            this.btnShowDocList.Category = "Tools";
            this.btnShowDocList.Checked = true;
            this.btnShowDocList.GlobalItem = false;
            this.btnShowDocList.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowDocList.Icon")));
            this.btnShowDocList.KeyTips = "L";
            this.btnShowDocList.Name = "btnShowDocList";
            this.btnShowDocList.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.btnShowDocList.Text = "Liste de documents";
            this.btnShowDocList.Tooltip = "Liste de documents";
            // 
            // FormDocumentationCHM
            // 
            this.Name = "FormDocumentationCHM";
            this.PnlRechercheVisible = PnlRechercheStatus.Masque;
            this.Titre = "Documentation";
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
            this.pnlPrincipal1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.OpenFileDialog dlgOpenChm;
        private System.ComponentModel.IContainer components;
        internal ElnoRa.DocViewer.XpsViewer.XpsViewer xpsViewer;
        internal ChmHelper.UIComponents.ctlChmViewer ctlChmViewer;
        private DevComponents.DotNetBar.PanelEx pnlPrincipal1;
        /// <summary>
        /// Starts checked so the document list is shown when the form opens.
        /// </summary>
        internal ButtonItem btnShowDocList;
    }
}
