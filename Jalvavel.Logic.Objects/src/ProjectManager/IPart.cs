/*
 * Describes a part by name and description with required profile and material identifiers and an
 * optional treatment identifier, each paired with a name string.
 */
using ZalneBex.Enums.ProjectManager;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    /// <summary>
    /// Part interface.
    /// </summary>
    public interface IPart : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        int ProfileId { get; set; }
        string ProfileName { get; set; }

        int MaterialId { get; set; }
        string MaterialName { get; set; }

        int? TreatmentId { get; set; }
        string TreatmentName { get; set; }
    }
}
