// The planning-project composer form, which no part holds: written from its manager (FormPlanningProjectComposerManager.cs),
// with only the controls the manager reads beside FormStandard's own (the project key box ecCle0): the standard plans'
// tree, bound to the binding source of their tasks, each template a root row over its task rows (the columns PLP_NAM
// and TSK_NAM the manager titles), with check boxes the manager shows and cascades.
using System.Windows.Forms;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Plan
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormPlanningProjectComposer : FormStandard
    {
        internal ElnoRa.SpTreeView sptvSourcePlPs;
        internal BindingSource bsStandardPlPList;
        private System.ComponentModel.IContainer components;

        public FormPlanningProjectComposer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            sptvSourcePlPs = new ElnoRa.SpTreeView();
            bsStandardPlPList = new BindingSource(components);
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // sptvSourcePlPs: the standard plans (root rows) and their tasks
            //
            sptvSourcePlPs.Dock = DockStyle.Fill;
            sptvSourcePlPs.Name = "sptvSourcePlPs";
            sptvSourcePlPs.GroupingMembers = "PLP_NAM";
            sptvSourcePlPs.DisplayMembers = "PLP_NAM,TSK_NAM";
            sptvSourcePlPs.DataSource = bsStandardPlPList;
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(sptvSourcePlPs);
            //
            // FormPlanningProjectComposer
            //
            Name = "FormPlanningProjectComposer";
            Text = "Composition des projets de planification";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
