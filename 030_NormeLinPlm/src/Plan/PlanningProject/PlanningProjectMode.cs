using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Interfaces;

namespace NormeLin.Plm.Plan.PlanningProject
{
    public enum PlanningProjectMode
    {
        Provisional,
        Production
    }
}
