/*
 * A material type with a name, a description and its material code type.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base;

public interface IMaterialType : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    MaterialCodeType MaterialCodeType { get; set; }
}
