/*
 * A material with density, optional type id, scope and short code, plus optional equivalence
 * fields giving an equivalent material, its company and a priority.
 */
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base;

public interface IMaterial : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    double Density { get; set; }
    int? TypeId { get; set; }
    MaterialScope MaterialScope { get; set; }
    string ShortCode { get; set; }
    int? EquivalenceMaterialId { get; set; }
    int? EquivalenceCompanyId { get; set; }
    int? EquivalencePriority { get; set; }
}
