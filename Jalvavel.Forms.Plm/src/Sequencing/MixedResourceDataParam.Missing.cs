// MixedResourceDataParam: the workload calendar's loading parameters, in no part; written from its callers (MixedResourcesData.AddTasks, FormWorkloadSequencingManager).
using ElnoRa.Data.Alridex.Plan.ResourceData;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public class MixedResourceDataParam : IResourceDataParam
    {
        /// <summary>Gives the workloads and processing monitors of the shown resources and dates.</summary>
        public WorkloadTableProviderDelegate WorkloadTableProvider { get; set; }

        public bool ForceReload { get; set; }

        // No project or contract filter, as the employee plan's parameters.
        int IResourceDataParam.ProjectFilterId { get { return -1; } }
        int IResourceDataParam.ContractFilterId { get { return -1; } }
    }
}
