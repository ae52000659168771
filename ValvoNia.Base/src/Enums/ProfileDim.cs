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
        /// <summary>Dimensions of another version's profile-auto columns (NormeLin.Base Profile_Factory.GetFieldNameForDim: PRF_D, PRF_H2..H6, PRF_W1..W9); no part gives their values.</summary>
        [TradKeyWord("D")]
        D = 21,
        [TradKeyWord("H2")]
        H2 = 22,
        [TradKeyWord("H3")]
        H3 = 23,
        [TradKeyWord("H4")]
        H4 = 24,
        [TradKeyWord("H5")]
        H5 = 25,
        [TradKeyWord("H6")]
        H6 = 26,
        [TradKeyWord("W1")]
        W1 = 27,
        [TradKeyWord("W2")]
        W2 = 28,
        [TradKeyWord("W3")]
        W3 = 29,
        [TradKeyWord("W4")]
        W4 = 30,
        [TradKeyWord("W5")]
        W5 = 31,
        [TradKeyWord("W6")]
        W6 = 32,
        [TradKeyWord("W7")]
        W7 = 33,
        [TradKeyWord("W8")]
        W8 = 34,
        [TradKeyWord("W9")]
        W9 = 35,
        // Other-version dimensions that 112's profile management screen (FormProfileManagementManager) names: the angles it gives
        // no column, the letters its cleaning groups by, the auto profile's fixed dimensions and its flat list's columns; no part
        // gives their values (chosen).
        ANGLE_1 = 36, ANGLE_2,
        F, G, I, J, K, L, M,
        PieceInBatch, Length, Qty, TotalLength, Width, WebHeight,
        DimH_Code, Specific, DimH_Family, DimH_Description, DimR5_Family, Materiau, Classify, Scale, Quality, Weight, Surface,
        Max_Length, Max_Thikness_Ep, Max_Mass, Max_Section, Min_Length, Min_Section, Min_Thikness_Ep, Min_Mass,
    }
}
