/*
 * Lays out a standard form whose main panel holds a single lead-cut option editor, filling the
 * panel. The editor is bound through a binding source to the CPY_LEADCUTS_OPT column of a company
 * row. Edits reach the source on each property change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using NormeLin.Base.Company;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager.PartAction.Leadcut;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Form only hosts the lead-cut option editor; loading, locking, validation and saving are
    /// driven by FormLeadcutsCompanyOptionsManager.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormLeadcutsCompanyOptions : FormStandard
    {
        /// <summary>
        /// Owns the binding source, so disposing the form also disposes it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Internal so the manager can disable it when locked and read its options before saving.
        /// </summary>
        internal LeadcutOptionControl leadcutOptionControl;
        /// <summary>
        /// Typed to Company_Row at design time; the manager swaps in the opened row as the real
        /// data source.
        /// </summary>
        internal BindingSource bsCompanyRow;

        public FormLeadcutsCompanyOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Skipped when called from a finalizer, where managed components must not be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Begin/End init and layout suspension bracket all settings, so binding and docking apply
        /// once, after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            leadcutOptionControl = new LeadcutOptionControl();
            bsCompanyRow = new BindingSource(components);
            ((ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)errorProviderForm).BeginInit();
            ((ISupportInitialize)bsCompanyRow).BeginInit();
            SuspendLayout();
            // 
            // pnlRecherche
            // 
            pnlRecherche.Style.Alignment = StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(leadcutOptionControl);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            lblCle0.Text = "";
            // 
            // lblCle1
            // 
            lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            // 
            // ecCle0
            // 
            ecCle0.Champ = "";
            ecCle0.ChampCle = "";
            ecCle0.Table = "";
            ecCle0.Titre = "";
            // 
            // leadcutOptionControl
            // 
            leadcutOptionControl.DataBindings.Add(new Binding("LeadcutOptionsBindable", bsCompanyRow, "CPY_LEADCUTS_OPT", true, DataSourceUpdateMode.OnPropertyChanged));
            leadcutOptionControl.Dock = DockStyle.Fill;
            leadcutOptionControl.Location = new Point(1, 1);
            leadcutOptionControl.Name = "leadcutOptionControl";
            leadcutOptionControl.Size = new Size(1141, 313);
            leadcutOptionControl.TabIndex = 0;
            // 
            // bsCompanyRow
            // 
            bsCompanyRow.DataSource = typeof(Company_Row);
            // 
            // FormLeadcutsCompanyOptions
            // 
            ActiveKey2 = false;
            HelpId = 251;
            LabelKey1 = "";
            Name = "FormLeadcutsCompanyOptions";
            Titre = "";
            Controls.SetChildIndex(toolBarDockSiteBottom, 0);
            Controls.SetChildIndex(toolBarDockSiteTop, 0);
            Controls.SetChildIndex(toolBarDockSiteRight, 0);
            Controls.SetChildIndex(toolBarDockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteRight, 0);
            Controls.SetChildIndex(dockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteBottom, 0);
            Controls.SetChildIndex(dockSiteTop, 0);
            Controls.SetChildIndex(tsButtonBar, 0);
            Controls.SetChildIndex(pnlRecherche, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)errorProviderForm).EndInit();
            ((ISupportInitialize)bsCompanyRow).EndInit();
            ResumeLayout(false);
        }
    }
}
