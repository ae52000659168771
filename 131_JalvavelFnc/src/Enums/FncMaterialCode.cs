using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;

namespace Jalvavel.Fnc.Enums
{
    /// <summary>
    /// The attribute ties each code to a base material. Striped codes add 10 and gridded codes add
    /// 20 to the base value. For example, StripedAluminium is 13 = 3 + 10 and maps to Aluminum,
    /// like Aluminium (3).
    /// </summary>
    public enum FncMaterialCode
    {
        [MaterialCodeType(MaterialCodeType.Undefined)]
        Undefined = 0,
        [MaterialCodeType(MaterialCodeType.MildSteel)]
        MildSteel = 1,
        [MaterialCodeType(MaterialCodeType.StainlessSteel)]
        StainlessSteel = 2,
        [MaterialCodeType(MaterialCodeType.Aluminum)]
        Aluminium = 3,
        [MaterialCodeType(MaterialCodeType.MildSteel)]
        StripedMildSteel = 11,
        [MaterialCodeType(MaterialCodeType.StainlessSteel)]
        StripedStainlessSteel = 12,
        [MaterialCodeType(MaterialCodeType.Aluminum)]
        StripedAluminium = 13,
        [MaterialCodeType(MaterialCodeType.MildSteel)]
        GriddedMildSteel = 21,
        [MaterialCodeType(MaterialCodeType.StainlessSteel)]
        GriddedStainlessSteel = 22,
        [MaterialCodeType(MaterialCodeType.Aluminum)]
        GriddedAluminium = 23,
    }
}
