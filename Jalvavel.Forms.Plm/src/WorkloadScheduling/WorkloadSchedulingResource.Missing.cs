// The current production item of a workstation resource, which the workload scheduling manager (FormWorkloadSchedulingManager) compares scheduling rows with; written from that caller (the class made partial): no piece shows which item it is, so it throws.
using System;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingResource
    {
        public ProductionItem CurrentProductionItem => throw new NotImplementedException("WorkloadSchedulingResource.CurrentProductionItem: no piece shows which item is current");
    }
}
