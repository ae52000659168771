/*
 * Weld surface contour choices, each with a translation keyword; None is zero, then Flush, Convex
 * and Concave.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D {

    public enum AssemblyWeldContour {

        [TradKeyWord("Aucun")]
        None,
        
        [TradKeyWord("Affleure")]
        Flush,
        
        [TradKeyWord("Convexe")]
        Convex,
        
        [TradKeyWord("Concave")]
        Concave
    }
}
