/*
 * Savable treatment record with identifier, name, description, scope and tooling part type and
 * status, matching ITreatment member for member.
 */
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base
{
    public interface ITreatmentSave : ILogicObject
    {
        int Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        TreatmentScope Scope { get; set; }
        ToolingPartType ToolingPartType { get; set; }
        ToolingStatus ToolingStatus { get; set; }
    }
}
