/*
 * Holds the callback that AnglesCheckingPartAction calls to get a part's tooling priority order;
 * when it is unset, no analysis runs.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Processes.Plm.RotationAnalyse;
using System;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction
{
    public class AnglesCheckingPartActionArgs
    {
        public Func<Part, ToolingPriority> ToolingPriorityForPart { get; set; }
    }
}
