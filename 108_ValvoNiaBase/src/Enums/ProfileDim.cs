namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// The values are dense from 0 to 20, so they can serve as indexes. Append new dimensions at
    /// the end rather than inserting them.
    /// </summary>
    public enum ProfileDim
    {
        [TradKeyWord("H")]
        H = 0,
        [TradKeyWord("H1")]
        H1 = 1,
        [TradKeyWord("B")]
        B = 2,
        [TradKeyWord("C")]
        C = 3,
        [TradKeyWord("A")]
        A = 4,
        [TradKeyWord("A1")]
        A1 = 5,
        [TradKeyWord("E")]
        E = 6,
        [TradKeyWord("R")]
        R = 7,
        [TradKeyWord("B1")]
        B1 = 8,
        [TradKeyWord("C1")]
        C1 = 9,
        [TradKeyWord("E1")]
        E1 = 10,
        [TradKeyWord("R1")]
        R1 = 11,
        [TradKeyWord("R2")]
        R2 = 12,
        [TradKeyWord("EX")]
        EX = 13,
        [TradKeyWord("EY")]
        EY = 14,
        [TradKeyWord("TR")]
        TR = 15,
        [TradKeyWord("TR1")]
        TR1 = 16,
        [TradKeyWord("PRC")]
        PRC = 17,
        [TradKeyWord("PRC1")]
        PRC1 = 18,
        [TradKeyWord("GEO")]
        GEO = 19,
        [TradKeyWord("IMG")]
        IMG = 20,
    }
}
