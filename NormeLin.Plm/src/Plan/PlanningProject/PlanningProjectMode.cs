using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Plan.PlanningProject
{
    public enum PlanningProjectMode
    {
        Provisional,
        Production,
        // Other-version members that PlanningProject_Factory and TaskItem_Factory name; own values (chosen).
        Planning = 2,
        Model = 3,
        // The task editor's (053 FormTaskEditorManager) edit and create modes of another version; own values (chosen).
        Edition = 4,
        Create = 5
    }
}
