/*
 * A functional family that can point to a parent family through its optional parent id, with a
 * name, a description, five specification strings, a family type, a dimension count and a
 * surcharge percentage.
 */
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base;

public interface IFunctionalFamily : ILogicObject
{
    int Id { get; set; }
    int? ParentId { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    string Specification1 { get; set; }
    string Specification2 { get; set; }
    string Specification3 { get; set; }
    string Specification4 { get; set; }
    string Specification5 { get; set; }
    FunctionalFamilyType FamilyType { get; set; }
    int DimensionCount { get; set; }
    double SurchargePercentage { get; set; }
}
