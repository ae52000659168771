/*
 * Values start at 1, so default(PathOrientation), which is 0, names no member.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum PathOrientation {
        [TradKeyWord("Compensation")]
        ByCompensation=1,
        [TradKeyWord("Parcours")]
        ByPath=2
    }
}
