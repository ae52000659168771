using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    [DesignTimeVisible(false)]
    public class FormWeldSymbolCompanyOptions : Jalvavel.Forms.Data.FormStandard
    {
        private IContainer components;
        internal Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.WeldSymbolOptionControl weldSymbolOptionControl;
        internal BindingSource bsCompanyRow;

        public FormWeldSymbolCompanyOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWeldSymbolCompanyOptions));
            this.components = new System.ComponentModel.Container();
            this.weldSymbolOptionControl = new AssemblyAction.WeldSymbolOptionControl();
            this.bsCompanyRow = new BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Société";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 449);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 449);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 449);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 449);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 449);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 449);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "ShortName";
            this.ecCle0.ChampCle = "ShortName";
            this.ecCle0.Table = "Company";
            this.ecCle0.Titre = "Société";
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Controls.Add(this.weldSymbolOptionControl);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 378);
            // 
            // weldSymbolOptionControl
            // 
            this.weldSymbolOptionControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.weldSymbolOptionControl.DataBindings.Add(new System.Windows.Forms.Binding("WeldingSymbolOptionsBindable", this.bsCompanyRow, "CPY_WELD_SYMBOL_OPT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.weldSymbolOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weldSymbolOptionControl.Location = new System.Drawing.Point(0, 0);
            this.weldSymbolOptionControl.Name = "weldSymbolOptionControl";
            this.weldSymbolOptionControl.Size = new System.Drawing.Size(881, 378);
            this.weldSymbolOptionControl.TabIndex = 0;
            this.weldSymbolOptionControl.WeldingSymbolOptionsBindable = "$Token<initial>";
            // 
            // bsCompanyRow
            // 
            this.bsCompanyRow.DataSource = typeof(NormeLin.Base.Company.Company_Row);
            // 
            // FormWeldSymbolCompanyOptions
            // 
            this.ActiveKey2 = false;
            this.HelpId = 221;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormWeldSymbolCompanyOptions";
            this.LabelKey1 = "Société";
            this.Size = new System.Drawing.Size(881, 449);
            this.Titre = "Options de cotation soudage par Société";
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
