namespace Jalvavel.Logic.Objects.Base;

/// <summary>
/// Interface represention a database write of the association of a material code to a material
/// </summary>
public interface IMaterialCodeMaterialSave : ILogicObject
{
    /// <summary>
    /// Links one material code to one material; a row is either added or removed as a whole.
    /// </summary>
    int MaterialCodeId { get; set; }
    int MaterialId { get; set; }
}
