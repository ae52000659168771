// The phase composer form, which no part holds: written from its manager (FormPhaseComposerManager.cs), with only the
// controls the manager reads: the search bar (the job and phase search boxes the manager creates and hosts in its two
// container items, the drawing/assembly/part level boxes, the merge box and the OK, automatic-weight and refresh
// buttons), the phase grid over its binding source (its panel) and the merge list of jobs (its panel, shown instead of
// the grid while the merge box is checked), and the load worker the manager waits for on closing.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormPhaseComposer : FormStandard
    {
        internal Bar bar1;
        internal ControlContainerItem cciDnstbJob;
        internal ControlContainerItem cciDnstbPhase;
        internal CheckBoxItem cbDrawing;
        internal CheckBoxItem cbAssembly;
        internal CheckBoxItem cbPart;
        internal CheckBoxItem cbFusion;
        internal ButtonItem btnOkJob;
        internal ButtonItem btnWeightJobAuto;
        internal ButtonItem btnRefresh;
        internal Panel pnlPhaseView;
        internal ElnoRa.SP_DataGridView dgvPhaseComposer;
        internal BindingSource bsPhaseView;
        internal Panel pnlMerge;
        internal ElnoRa.SpListView lvMerge;
        internal ValvoNia.UI.SpBackgroundWorker bgwLoadData;
        private System.ComponentModel.IContainer components;

        public FormPhaseComposer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bar1 = new Bar();
            cciDnstbJob = new ControlContainerItem();
            cciDnstbPhase = new ControlContainerItem();
            cbDrawing = new CheckBoxItem();
            cbAssembly = new CheckBoxItem();
            cbPart = new CheckBoxItem();
            cbFusion = new CheckBoxItem();
            btnOkJob = new ButtonItem();
            btnWeightJobAuto = new ButtonItem();
            btnRefresh = new ButtonItem();
            pnlPhaseView = new Panel();
            dgvPhaseComposer = new ElnoRa.SP_DataGridView();
            bsPhaseView = new BindingSource(components);
            pnlMerge = new Panel();
            lvMerge = new ElnoRa.SpListView();
            bgwLoadData = new ValvoNia.UI.SpBackgroundWorker();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // bar1: the job and phase search boxes, the level and merge boxes and the buttons
            //
            cciDnstbJob.Name = "cciDnstbJob";
            cciDnstbPhase.Name = "cciDnstbPhase";
            cbDrawing.Name = "cbDrawing";
            cbDrawing.Text = "Repère";
            cbAssembly.Name = "cbAssembly";
            cbAssembly.Text = "Assemblage";
            cbPart.Name = "cbPart";
            cbPart.Text = "Pièce";
            cbFusion.Name = "cbFusion";
            cbFusion.Text = "Regroupement";
            btnOkJob.Name = "btnOkJob";
            btnOkJob.Text = "Ok";
            btnWeightJobAuto.Name = "btnWeightJobAuto";
            btnWeightJobAuto.Text = "Poids";
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = "Rafraîchir";
            bar1.Dock = DockStyle.Top;
            bar1.Name = "bar1";
            bar1.Items.AddRange(new BaseItem[] { cciDnstbJob, cciDnstbPhase, cbDrawing, cbAssembly, cbPart, cbFusion, btnOkJob, btnWeightJobAuto, btnRefresh });
            //
            // pnlPhaseView: the phase grid
            //
            dgvPhaseComposer.DataSource = bsPhaseView;
            dgvPhaseComposer.Dock = DockStyle.Fill;
            dgvPhaseComposer.Name = "dgvPhaseComposer";
            pnlPhaseView.Dock = DockStyle.Fill;
            pnlPhaseView.Name = "pnlPhaseView";
            pnlPhaseView.Controls.Add(dgvPhaseComposer);
            //
            // pnlMerge: the jobs to merge (hidden until the merge box is checked)
            //
            lvMerge.Dock = DockStyle.Fill;
            lvMerge.Name = "lvMerge";
            pnlMerge.Dock = DockStyle.Fill;
            pnlMerge.Name = "pnlMerge";
            pnlMerge.Visible = false;
            pnlMerge.Controls.Add(lvMerge);
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(pnlPhaseView);
            pnlPrincipal.Controls.Add(pnlMerge);
            pnlPrincipal.Controls.Add(bar1);
            //
            // FormPhaseComposer
            //
            Name = "FormPhaseComposer";
            Text = "Composition des phases";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
