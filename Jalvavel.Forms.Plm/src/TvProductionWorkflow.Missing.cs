// The workflow screens' workstation tree (the base form's tvProductionWorkflow), whose type no part holds: written
// from the base manager's uses (its name chosen after the field, as TvMef/TvFeedbackTypeDates): it takes the company
// name, the workflow mode and its sources (the workstation view table, the layout, the site rights) and reports a
// double-clicked workstation row; the supervisor binds its quantity/time/weight columns and resets its binding.
using System.Data;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using NormeLin.Plm.WorkstationView;

namespace Jalvavel.Forms.Plm
{
    public class TvProductionWorkflow : UserControl
    {
        public event WorkstationViewRowEventHandler WorkstationDoubleClic;

        public string CompanyName { get; set; }
        public WorkflowMode Mode { get; set; }
        public WorkstationViewTable WorkstationViewTable { get; private set; }
        public LayoutXmlSerialize LayoutXmlSerialize { get; private set; }
        public DataTable SiteRight { get; private set; }
        // The quantity, time, weight and cost columns the supervisor binds to its fields (FormSupervisorManager) or hides (.BindWsTable).
        public DevComponents.AdvTree.ColumnHeader QtyColumn { get; } = new DevComponents.AdvTree.ColumnHeader();
        public DevComponents.AdvTree.ColumnHeader QtyTotalColumn { get; } = new DevComponents.AdvTree.ColumnHeader();
        public DevComponents.AdvTree.ColumnHeader TimColumn { get; } = new DevComponents.AdvTree.ColumnHeader();
        public DevComponents.AdvTree.ColumnHeader TimTotalColumn { get; } = new DevComponents.AdvTree.ColumnHeader();
        public DevComponents.AdvTree.ColumnHeader PdsColumn { get; } = new DevComponents.AdvTree.ColumnHeader();
        public DevComponents.AdvTree.ColumnHeader WsCshColumn { get; } = new DevComponents.AdvTree.ColumnHeader();

        /// <summary>Shows its sources again after they changed (the supervisor calls it once the workload is bound); it binds no rows yet: it redraws.</summary>
        public void ResetBinding()
        {
            Refresh();
        }

        public void SetDataSource(WorkstationViewTable workstationViewTable, LayoutXmlSerialize layoutXmlSerialize, DataTable siteRight)
        {
            WorkstationViewTable = workstationViewTable;
            LayoutXmlSerialize = layoutXmlSerialize;
            SiteRight = siteRight;
        }

        protected virtual void OnWorkstationDoubleClic(WorkstationViewRow row)
        {
            WorkstationDoubleClic?.Invoke(this, new WorkstationViewRowEventArgs(row));
        }
    }
}
