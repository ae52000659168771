/*
 * An equivalence row to save, pairing a material or a profile with its equivalent, optionally
 * scoped by company and project, with a priority.
 */
namespace Jalvavel.Logic.Objects.Base;

public interface IEquivalenceSave : ILogicObject
{
    int? MaterialId { get; set; }
    int? MaterialIdEquivalence { get; set; }
    int? ProfileId { get; set; }
    int? ProfileIdEquivalence { get; set; }
    int? CompanyId { get; set; }
    int? ProjectId { get; set; }
    int Priority { get; set; }
}
