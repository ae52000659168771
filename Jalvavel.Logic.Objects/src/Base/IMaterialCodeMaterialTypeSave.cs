namespace Jalvavel.Logic.Objects.Base;

/// <summary>
/// Interface represention a database write of the association of a material code to a material type
/// </summary>
public interface IMaterialCodeMaterialTypeSave : ILogicObject
{
    /// <summary>
    /// Links one material code to one material type; the association is written as a whole row.
    /// </summary>
    int MaterialCodeId { get; set; }
    int MaterialTypeId { get; set; }
}
