/*
 * Edits one company's punching tool options in a standard record form. The form binds
 * NotchToolsControl.Data to the CPY_NOTCH_TOOL_OPT member of a Company_Row binding source. The
 * manager's Open loads the company by the id in its key, makes the first row that source's data
 * and adds the table to SpDatabase. Load turns off deletion and limits the code lookup to the
 * current user's companies.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.ProjectManager.NotchTool
{
    [DesignTimeVisible(false)]
    public class FormNotchToolCompanyOptions : FormStandard
    {


        public FormNotchToolCompanyOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Data binding uses OnPropertyChanged mode, so each change the control reports is
        /// written to the row at once, with formatting enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            //
            // bsCompanyRow
            //
            this.bsCompanyRow = new BindingSource(this.components);

            //
            // NotchToolsControl
            //
            this.notchToolsControl = new Jalvavel.Forms.Plm.ProjectManager.NotchTool.NotchToolsControl();
            this.notchToolsControl.Location = new Point(20, 20);
            this.notchToolsControl.Name = "notchToolsControl";
            this.notchToolsControl.Size = new Size(600, 368);
            this.notchToolsControl.TabIndex = 0;

            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(949, 43);

            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(949, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.notchToolsControl);
            this.pnlPrincipal.Size = new System.Drawing.Size(949, 419);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.dockSiteTop.Size = new System.Drawing.Size(949, 0);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 492);
            this.dockSiteBottom.Size = new System.Drawing.Size(949, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 492);
            this.dockSiteRight.Location = new System.Drawing.Point(949, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 492);
            this.ecCle0.Champ = "CompanyCode";
            this.ecCle0.ChampCle = "CompanyId";
            this.ecCle0.Table = "dbo.Company";
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Code";
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ecCle0.Titre = "Code";
            this.bsCompanyRow.DataSource = typeof(NormeLin.Base.Company.Company_Row);
            this.ActiveKey2 = false; // non utilisé
            this.LabelKey1 = "Code";
            this.Name = "FormCompanyOptions";
            this.Titre = "Options de gestion poinçonnage";
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 492);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(949, 0);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 492);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(949, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 492);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(949, 0);
            this.notchToolsControl.Config = null;
            this.notchToolsControl.DataBindings.Add(new System.Windows.Forms.Binding("Data", bsCompanyRow, "CPY_NOTCH_TOOL_OPT", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Size = new System.Drawing.Size(949, 492);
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

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Internal so the manager can set its DataSource when a record is opened.
        /// </summary>
        internal BindingSource bsCompanyRow;
        private NotchToolsControl notchToolsControl;
    }

    /// <summary>
    /// Opens one company record by its key, binds it to the form and keeps deletion disabled.
    /// </summary>
    public sealed class FormNotchToolCompanyOptionsManager : FormStandardManager<FormNotchToolCompanyOptions>
    {
        private Company_Table company_Table = null;
        private Company_Row company_Row = null;

        public FormNotchToolCompanyOptionsManager()
        {
            this.LockStandard = new LockStandard(this.Name, "Parameter");
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            if(this.Verrou != ValvoNia.Base.Enums.Verrou.BloqueEnEcriture)
                return;

        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            // Key holds the company id as text; 0 is passed to ToInt32 as its fallback value.
            this.company_Table = Company_Factory.GetById(Key.ToInt32(0), null);
            // Only the first row of the returned table is bound and edited.
            this.company_Row = this.company_Table.GetFirst();
            // This feeds the Data binding set up in InitializeComponent, so the notch tool control
            // shows and edits this row's CPY_NOTCH_TOOL_OPT.
            this.Form.bsCompanyRow.DataSource = this.company_Row;
            this.SpDatabase.Add(this.company_Table);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        public override void Load()
        {
            base.Load();
            // Companies cannot be deleted from this options window.
            this.DisableBtnDelete = true;
            // The code lookup only offers the companies returned by the query for the current
            // user.
            this.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }
    }
}
