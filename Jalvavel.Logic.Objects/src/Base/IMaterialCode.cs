/*
 * A material code of one company with a code type, optionally tied to a material or a material
 * type.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base;

public interface IMaterialCode : ILogicObject
{
    int Id{ get; set; }
    int CompanyId{ get; set; }
    string Name{ get; set; }
    string Description{ get; set; }
    MaterialCodeType Type{ get; set; }
    int? MaterialId{ get; set; }
    int? MaterialTypeId{ get; set; }
}
