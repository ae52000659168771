/*
 * Three DXF export unit choices with translation keywords; Metric is zero and Default is last.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Autocad {

    public enum DxfExportUnitType {

        [TradKeyWord("Metrique")]
        Metric,

        [TradKeyWord("Imperial")]
        Imperial,

        [TradKeyWord("Defaut")]
        Default,
    }
}
