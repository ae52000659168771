/*
 * Non-destructive weld inspection methods, most tagged with a translation keyword. The values fall
 * in three blocks: None 0 through VA 15 implicitly, the letters A to E from 90 to 94, and five
 * explicit codes from 95 to 99. The members before A have no fixed numbers, so inserting one there
 * shifts every later value up to VA.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D {

    public enum AssemblyWeldNdtInspection {

        [TradKeyWord("Soudure test aucun")]
        None,
        
        [TradKeyWord("Soudure test VT")]
        VT,
        
        [TradKeyWord("Soudure test AET")]
        AET,
        
        [TradKeyWord("Soudure test ET")]
        ET,
        
        [TradKeyWord("Soudure test LT")]
        LT,
        
        [TradKeyWord("Soudure test MT")]
        MT,
        
        [TradKeyWord("Soudure test NRT")]
        NRT,
        
        [TradKeyWord("Soudure test PT")]
        PT,
        
        [TradKeyWord("Soudure test PRT")]
        PRT,
        
        [TradKeyWord("Soudure test RT")]
        RT,
        
        [TradKeyWord("Soudure test UT")]
        UT,
        
        [TradKeyWord("Soudure test GWT")]
        GWT,
        
        [TradKeyWord("Soudure test LM")]
        LM,
        
        [TradKeyWord("Soudure test MFL")]
        MFL,
        
        [TradKeyWord("Soudure test IRT")]
        IRT,
        
        [TradKeyWord("Soudure test VA")]
        VA,
        
        /// <summary>
        /// A is pinned at 90, so B to E become 91 to 94 whatever the first block holds.
        /// </summary>
        [TradKeyWord("Soudure test A")]
        A = 90,
        
        [TradKeyWord("Soudure test B")]
        B,
        
        [TradKeyWord("Soudure test C")]
        C,
        
        [TradKeyWord("Soudure test D")]
        D,
        
        [TradKeyWord("Soudure test E")]
        E,

        // 017 ExportCAM3D (chosen)

        NoInspection = 95,

        FullNoReport = 96,

        FullWithReport = 97,

        OtherOppositeSide = 98,

        Otheralong = 99
    }
}
