using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Plan.PlanningProject
{
    public enum PlanningProjectMode
    {
        Provisional,
        Production
    }
}
