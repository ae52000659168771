/*
 * Weld finishing methods, each tagged with a translation keyword. None is zero and the others
 * follow implicitly up to Smooth_Transition at five, so reordering them changes the stored
 * numbers.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D {

    public enum AssemblyWeldFinish {

        [TradKeyWord("Aucun")]
        None,
        
        [TradKeyWord("Meuler")]
        Grind,
        
        [TradKeyWord("Usiner")]
        Machine,
        
        [TradKeyWord("Tailler")]
        Chip,
        
        [TradKeyWord("Aligner soudure terminee")]
        Finished_Weld,
        
        [TradKeyWord("Lisser face combinee")]
        Smooth_Transition
    }
}
