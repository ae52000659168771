/*
 * Names the value kinds a chart can show, as a private enum inside the manager.
 */
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        private enum ChartValueKind
        {
            Weight,
            /// <summary>
            /// TotalTime and DetailedTimes both equal 1, so they compare equal.
            /// </summary>
            TotalTime = 1,
            DetailedTimes = 1,
            Production = 2
        }
    }
}
