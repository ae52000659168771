#pragma warning disable 1591

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    using DevComponents.DotNetBar.SuperGrid;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm;
    using System.Windows;
    using NormeLin.Plm.Feedback;
    using ValvoNia.Base.Properties;
    using FormResources = Resources;
    using Jalvavel.Processes.Plm.Feedback;
    using Jalvavel.Forms.Data;

    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        /// <summary>
        /// Without explicit values, Day is 0 and Week is 1, so reordering members changes any
        /// stored or cast integers.
        /// </summary>
        public enum WorkloadSchedulingDisplayMode
        {
            /// <summary>
            /// The day
            /// </summary>
            Day,
            /// <summary>
            /// The week
            /// </summary>
            Week,
        }
    }
}

#pragma warning restore 1591
