// WorkloadAndMonitors: what the workload provider hands the calendar, in no part; written from its callers (FormWorkloadSequencingManager, MixedResourcesData).
using System.Collections.Generic;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Sequencing.Workload;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public class WorkloadAndMonitors
    {
        public Workload_Table Worloads { get; set; }

        public Processing_Monitor_Table ProcessingMonitors { get; set; }

        /// <summary>Production id to its MEF id, from Processing_Factory.GetProcessingMefChkProd.</summary>
        public Dictionary<int, int> ProcessingMefChkProd { get; set; }
    }
}
