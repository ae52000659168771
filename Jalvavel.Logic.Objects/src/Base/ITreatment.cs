/*
 * Describes a treatment by name, description, scope and tooling part type and status, with the
 * same members as ITreatmentSave.
 */
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base
{
    public interface ITreatment : ILogicObject
    {
        int Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        TreatmentScope Scope { get; set; }
        ToolingPartType ToolingPartType { get; set; }
        ToolingStatus ToolingStatus { get; set; }
    }
}
