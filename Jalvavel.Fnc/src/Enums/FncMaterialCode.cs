using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;

namespace Jalvavel.Fnc.Enums
{
    /// <summary>
    /// The attribute ties each code to a base material. Striped codes add 10 and gridded codes add
    /// 20 to the base value. For example, StripedAluminium is 13 = 3 + 10 and maps to Aluminium,
    /// like Aluminium (3).
    /// </summary>
    public enum FncMaterialCode
    {
        [MaterialCodeType(MaterialCodeType.Nothing)]
        Undefined = 0,
        [MaterialCodeType(MaterialCodeType.Steel)]
        MildSteel = 1,
        [MaterialCodeType(MaterialCodeType.Inox)]
        StainlessSteel = 2,
        [MaterialCodeType(MaterialCodeType.Aluminium)]
        Aluminium = 3,
        [MaterialCodeType(MaterialCodeType.Steel)]
        StripedMildSteel = 11,
        [MaterialCodeType(MaterialCodeType.Inox)]
        StripedStainlessSteel = 12,
        [MaterialCodeType(MaterialCodeType.Aluminium)]
        StripedAluminium = 13,
        [MaterialCodeType(MaterialCodeType.Steel)]
        GriddedMildSteel = 21,
        [MaterialCodeType(MaterialCodeType.Inox)]
        GriddedStainlessSteel = 22,
        [MaterialCodeType(MaterialCodeType.Aluminium)]
        GriddedAluminium = 23,
        // Other-version member: the European grade code that the Telsazo export (116) gives a bar's stock material; own value (chosen).
        [MaterialCodeType(MaterialCodeType.Steel)]
        European = 31,
    }
}
