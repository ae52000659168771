/*
 * Which comes first, web or flanges. WebBeforeFlanges is the zero default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum Priority {
        [TradKeyWord("Ames avant ailes")]
        WebBeforeFlanges,
        [TradKeyWord("Ailes avant ames")]
        FlangesBeforeWeb
    }
}
