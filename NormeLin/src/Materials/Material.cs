using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace NormeLin.Materials;

/// <summary>
/// Properties are settable, so record value equality reflects the current values and can change
/// after the record is placed in a hash set or dictionary key.
/// </summary>
public record Material(string Name, string Description, double Density, MaterialScope Scope, string Code, int? MaterialTypeId) : IMaterialShared
{
    public string Name { get; set; } = Name;
    public string Description { get; set; } = Description;
    public double Density { get; set; } = Density;
    public MaterialScope Scope { get; set; } = Scope;
    public string Code { get; set; } = Code;
    public int? MaterialTypeId { get; set; } = MaterialTypeId;

    /// <summary>
    /// Defaults give density 7.85, usable in production (as DataMaterialDto's default) and a MaterialTypeId of -1, which is not null, so
    /// an unset type is -1 here.
    /// </summary>
    public Material() : this("", "", 7.85, MaterialScope.UsableInProduction, "", -1)
    {
    }
}
