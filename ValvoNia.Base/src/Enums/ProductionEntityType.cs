namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// Feedback is set apart at 100, leaving room after Packet for more stock entity kinds.
    /// </summary>
    public enum ProductionEntityType
    {
        [TradKeyWord("Null")]
        Null = 0,
        [TradKeyWord("Barre")]
        Bar = 1,
        [TradKeyWord("Piece")]
        Part = 2,
        [TradKeyWord("Lot")]
        Bundle = 3,
        [TradKeyWord("Stock")]
        Stock = 4,
        [TradKeyWord("Lot de piece")]
        BundleItem = 5,
        [TradKeyWord("Paquet")]
        Packet = 6,
        [TradKeyWord("Feedback")]
        Feedback = 100,
        // Kinds that the feedback views of another version name (NormeLin.Plm Feedback); values chosen.
        Nesting = 101,
        Assembly = 102,
        Package = 103,
        Pallet = 104,
        Lot = 105,
        Placard = 106,
        Charge = 107,
        BestLab = 108,
        Machine = 109,
        Operator = 110,
        Undefined = 111,
        Unknow = 112,
        All = 113,
        // Other-version members that NormeLin.Plm (CheckDataNestingMef, NestDetViewTable) names; own values (chosen).
        ACT_QTY = 114,
        NEST_BAR = 115,
        NestBar = 116,
        Nestdet = 117,
        Nested = 118,
        // Other-version kinds that NormeLin.Plm's production entities (Production folder) look entities up by; own values (chosen).
        Accessory = 200,
        Elt = 201,
        NestElem = 202,
        Piece = 203,
        Product = 204,
        Produit = 205,
        SubAssembly = 206,
        SubBarOpt = 207,
        Tube = 208,
        // Other-version kind (ply rows summed from bar rows) that Jalvavel.Processes.Plm's CheckWeightAreaProcess (082) names; own value (chosen).
        Pli = 209,
        // Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
        Fiber = 210,
        BarBundle = 211,
        StockItem = 212,
        PartBundle = 213,
        BarPack = 214,
        // Other-version member (plate nestings) that 145 FeedbackMobileRepository names; own value (chosen).
        Plate = 215,
        // Other-version kinds that Jalvavel.Processes.Plm's TimeCalculationProcess (082) tells apart; own values (chosen).
        PartAssemblyTest = 216,
        Manual = 217,
        // Other-version kinds that 082's NewProductionTreeHelper names its bars and bar segments by; own values (chosen).
        None = 218,
        BarSegment = 219,
        Order = 220,
        Batch = 221,
        Barcode = 222,
        // Other-version kind whose processings 011's handling screen reads bars of by bundle; own value (chosen).
        Material = 223,
        // Other-version kinds (production orders, their lines, checkings) whose jobs 085's current-jobs list (FormListCurrentProductionJobsManager) shows columns for; own values (chosen).
        PRODUCTIONORDER = 224,
        PRODUCTIONORDERLINE = 225,
        PRODUCTIONCHECKING = 226,
        // Other-version kind: the production entity of a bar's UST_ID, which 053's base nesting manager marks for checking; own value (chosen).
        Ust = 227,
        // Other-version kind that 053's send-to-production screen tests its selected entities for; own value (chosen).
        FabricationPhase = 228,
        // Other-version kinds that 085's feedback screen (FormFeedbackManager) names: the operations tab, the kinds of
        // another version's tabs (customisations, profiles, fabrication orders, worktops, boards); own values (chosen).
        Operation = 229,
        Customization = 230,
        Profile = 231,
        OF = 232,
        Worktop = 233,
        Board = 234
    }
}
