/*
 * Carries a caller-supplied function that returns the ToolingPriority to use for a given Part.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Processes.Plm.RotationAnalyse;

using System;







namespace Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction

{
    public class TubesCheckingPartActionArgs

    {
        public Func<Part, ToolingPriority> ToolingPriorityForPart { get; set; }

    }

}
