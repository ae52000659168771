using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Base;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormAutoMarkCompanyOptions : FormStandard
    {
        private IContainer components;

        internal Jalvavel.Forms.Plm.ProjectManager.PartAction.AutoMarkOptionsControl autoMarkOptionsControl;
        internal System.Windows.Forms.BindingSource bsCompanyRow;

        public FormAutoMarkCompanyOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoMarkCompanyOptions));
            this.autoMarkOptionsControl = new Jalvavel.Forms.Plm.ProjectManager.PartAction.AutoMarkOptionsControl();
            this.bsCompanyRow = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(779, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Location = new System.Drawing.Point(0, 43);
            this.pnlRecherche.Size = new System.Drawing.Size(779, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.autoMarkOptionsControl);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 73);
            this.pnlPrincipal.Size = new System.Drawing.Size(779, 639);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(779, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 712);
            this.dockSiteBottom.Size = new System.Drawing.Size(779, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 712);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(779, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 712);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(779, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 712);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(779, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 712);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(779, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 712);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "Nom";
            this.ecCle0.ChampCle = "Nom";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "Company";
            this.ecCle0.Titre = "Nom";
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Nom";
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // autoMarkOptionsControl
            // 
            this.autoMarkOptionsControl.AutoMarkOptionsBindable = "";
            this.autoMarkOptionsControl.BackColor = System.Drawing.Color.Transparent;
            this.autoMarkOptionsControl.DataBindings.Add(new System.Windows.Forms.Binding("AutoMarkOptionsBindable", this.bsCompanyRow, "AutoMarkOptions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.autoMarkOptionsControl.Location = new System.Drawing.Point(20, 20);
            this.autoMarkOptionsControl.Name = "autoMarkOptionsControl";
            this.autoMarkOptionsControl.Size = new System.Drawing.Size(738, 598);
            this.autoMarkOptionsControl.TabIndex = 0;
            // 
            // bsCompanyRow
            // 
            this.bsCompanyRow.DataSource = typeof(NormeLin.Base.Company.Company_Row);
            // 
            // FormAutoMarkCompanyOptions
            // 
            this.ActiveKey2 = false;
            this.HelpId = 175;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Nom";
            this.MinimumSize = new System.Drawing.Size(779, 548);
            this.Name = "FormAutoMarkCompanyOptions";
            this.Size = new System.Drawing.Size(779, 712);
            this.Titre = "Création des rôles automatiques des entreprises";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
