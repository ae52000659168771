/*
 * Material codes, each tagged with a broader category attribute, so plain and striped versions of
 * one metal share a category but keep distinct values.
 */
namespace ValvoNia.Base.Fnc
{
    using Attributes;
    using Enums;

    public enum FncMaterialCode
    {

        [MaterialCodeType(MaterialCodeType.Nothing)] Undefined = 0x00,

        [MaterialCodeType(MaterialCodeType.Steel)] MildSteel = 0x01,
        [MaterialCodeType(MaterialCodeType.Inox)] StainlessSteel = 0x02,
        [MaterialCodeType(MaterialCodeType.Aluminium)] Aluminium = 3,


        /// <summary>
        /// Striped codes sit ten above their plain counterparts, for example 0x0b = 11 = MildSteel
        /// 1 + 10.
        /// </summary>
        [MaterialCodeType(MaterialCodeType.Steel)] StripedMildSteel = 0x0b,
        [MaterialCodeType(MaterialCodeType.Inox)] StripedStainlessSteel = 0x0c,
        [MaterialCodeType(MaterialCodeType.Aluminium)] StripedAluminium = 13
    }

}
