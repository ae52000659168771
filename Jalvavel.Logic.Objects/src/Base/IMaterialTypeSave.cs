/*
 * The material type fields written on save, the same four that the read type has.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base;

public interface IMaterialTypeSave : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    MaterialCodeType MaterialCodeType { get; set; }
}
