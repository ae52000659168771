// The production planning-project builder dialog, which no part holds: written from its manager
// (FormProductionPlanningProjectBuilderManager.cs), with only the controls the manager reads: the select-mode combo (job or
// nesting) and the select all / unselect all / invert selection buttons in the top bar, the OK and cancel buttons in the
// dialog's state bar, the list tvData of the jobs or nestings to build from (a check box per row; the row's text, then
// its code, nesting code, date and contract cells under their columns, the nesting and contract columns shown by the
// manager) and the load worker.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Plan
{
    [DesignTimeVisible(false)]
    public class FormProductionPlanningProjectBuilder : FormBaseDialog
    {
        internal Bar barSelection;
        internal ComboBoxItem cbSelectMode;
        internal ButtonItem btnSelectAll;
        internal ButtonItem btnUnselectAll;
        internal ButtonItem btnSelectionInvert;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal ElnoRa.SpTreeView tvData;
        internal DevComponents.AdvTree.ColumnHeader chSelect;
        internal DevComponents.AdvTree.ColumnHeader chCode;
        internal DevComponents.AdvTree.ColumnHeader chNesting;
        internal DevComponents.AdvTree.ColumnHeader chDate;
        internal DevComponents.AdvTree.ColumnHeader chContracts;
        internal BackgroundWorker bgwLoadData;

        public FormProductionPlanningProjectBuilder()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            barSelection = new Bar();
            cbSelectMode = new ComboBoxItem();
            btnSelectAll = new ButtonItem();
            btnUnselectAll = new ButtonItem();
            btnSelectionInvert = new ButtonItem();
            btnOk = new ButtonItem();
            btnCancel = new ButtonItem();
            tvData = new ElnoRa.SpTreeView();
            chSelect = new DevComponents.AdvTree.ColumnHeader();
            chCode = new DevComponents.AdvTree.ColumnHeader();
            chNesting = new DevComponents.AdvTree.ColumnHeader();
            chDate = new DevComponents.AdvTree.ColumnHeader();
            chContracts = new DevComponents.AdvTree.ColumnHeader();
            bgwLoadData = new BackgroundWorker();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // barSelection: the select mode and the selection buttons
            //
            cbSelectMode.Name = "cbSelectMode";
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Text = "Tout sélectionner";
            btnUnselectAll.Name = "btnUnselectAll";
            btnUnselectAll.Text = "Tout désélectionner";
            btnSelectionInvert.Name = "btnSelectionInvert";
            btnSelectionInvert.Text = "Inverser la sélection";
            barSelection.Dock = DockStyle.Top;
            barSelection.Name = "barSelection";
            barSelection.Items.AddRange(new BaseItem[] { cbSelectMode, btnSelectAll, btnUnselectAll, btnSelectionInvert });
            //
            // tvData: the jobs or nestings, one checked row each
            //
            chSelect.Name = "chSelect";
            chCode.Name = "chCode";
            chCode.Text = "Code";
            chNesting.Name = "chNesting";
            chNesting.Text = "Nesting";
            chDate.Name = "chDate";
            chDate.Text = "Date";
            chContracts.Name = "chContracts";
            chContracts.Text = "Contrat";
            tvData.Columns.Add(chSelect);
            tvData.Columns.Add(chCode);
            tvData.Columns.Add(chNesting);
            tvData.Columns.Add(chDate);
            tvData.Columns.Add(chContracts);
            tvData.Dock = DockStyle.Fill;
            tvData.Name = "tvData";
            //
            // the state bar: OK and cancel
            //
            btnOk.ItemAlignment = eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "Ok";
            btnCancel.ItemAlignment = eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Annuler";
            stateBar.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(tvData);
            pnlPrincipal.Controls.Add(barSelection);
            //
            // FormProductionPlanningProjectBuilder
            //
            Name = "FormProductionPlanningProjectBuilder";
            Text = "Projets de planification de production";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
