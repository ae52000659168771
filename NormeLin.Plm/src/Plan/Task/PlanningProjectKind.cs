/*
 * Kind of planning project: Normal, Standard, or Both kinds together.
 */
using NormeLin.Plm.Plan.PlanningProject;

namespace NormeLin.Plm.Plan.Task
{
    public enum PlanningProjectKind
    {
        Both,
        Normal,
        Standard
    }
}
