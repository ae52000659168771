/*
 * Two DXF drilling kinds, each tagged with a translation keyword; Normal is zero.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Autocad {
    public enum DxfDrillingType {
        [TradKeyWord("Normal")]
        Normal,
        [TradKeyWord("Pointage")]
        Pointage
    }
}
