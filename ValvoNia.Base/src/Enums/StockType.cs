namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Numbers are stored, so keep each value fixed. Contract, project and plan variants repeat the
    /// same stock kinds.
    /// </summary>
    public enum StockType
    {
        Approvisionnement = 0,
        Commande = 1,
        Stock = 2,
        Chute_stock = 3,
        Commande_affaire = 4,
        Stock_reserve_affaire = 5,
        Stock_chute_affaire = 6,
        Stock_Sortie_Mise_en_barre = 7,
        Stock_Non_Gere = 8,
        Chute_Option = 9,
        Commande_Plan = 10,
        Stock_reserve_Plan = 11,
        Stock_chute_plan = 12,
        Approvisionnement_Non_Gere = 13,

        /// <summary>Bar kinds named only by CamBar.BarTyp, a piece of another version; nothing else in this version sets them.</summary>
        TUBE = 14,
        PROFILE = 15,
        ROUND = 16,
        ROUND_FREE = 17,
        TUBE_FREE = 18,

        /// <summary>Named by Jalvavel.Solrozo.Base: the type a new nesting sheet (StockPlate) starts with.</summary>
        IntermediateRectangular = 19,

        /// <summary>Named by Jalvavel.Processes.Base (another version): the type a new stock bar (StockBarEntity) and a nesting bar (BarEntity) start with; own values.</summary>
        Standard = 20,
        Beams = 21,
        // Other-version members that NormeLin.Plm (Neststk, PlateNesting, CheckDataNestingMef) names; own values (chosen).
        Irregular = 22,
        Physical = 23,
        Piece = 24,
        Plate = 25,
        Rebut = 26,
        Reel = 27,
        Remains = 28,
        Remnant = 29,
        Reserved = 30,
        Scrap = 31,
        Virtual = 32,
        // Other-version members that NormeLin.Plm's CamBuilder and LinearNestingBarAuto name; own values (chosen).
        Bar = 33,
        Ebeg = 34,
        // Other-version member that NormeLin.Plm's LinearNestingBarAuto names; own value (chosen).
        None = 35,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Commercial = 36,
        Neuf = 37,
        Off = 38,
        PurchaseCreated = 39,
        // Other-version members that Jalvavel.Solrozo.Base's AgiApplication (018) orders its stock plates by; own values (chosen).
        RivetProfil = 40,
        MainMaterial = 41,
        CottrellMaterial = 42,
        WallMaterial = 43,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        In_Order = 44,
        Out_Delivered = 45,
        CommissionDetail = 46,
        PurchaseRequestDetail = 47,
        Production = 48,
        Delivery = 49,
        MATERIAL = 50,
        Client = 51,
        Assembly = 52,
        PO = 53,
        Booking = 54,
        Nesting = 55,
        OrderDetailProject = 56,
        // Other-version members that Jalvavel.Interfaces.Dalsanix's nesting export (163) maps a bar's stock type from; own values (chosen).
        OffCut = 57,
        Part = 58,
        RemainderPart = 59,
        WipPart = 60,
        NonStandardPart = 61,
        // Other-version member that Jalvavel.Interfaces.Zenrera's bar save (179) leaves laminated bars out of its cutting file by; own value (chosen).
        Lam = 62,
        // Other-version member: the stock type 082's Pni nestings import gives the bar of a laser plate nesting; own value (chosen).
        PlateLaser = 63,
        // Other-version member: the parent stock rows whose origin (a booking) Jalvavel.Logic's NestingStockService (062) looks up with offcuts (Chute_stock); own value (chosen).
        Parent = 64,
        // Other-version names that the 4.0.1 CAM wrapper (123) reads; no part pins their values (chosen, each its own).
        Chute = 65,
        FichePerceuse = 66,
        Tole = 67,
        // Other-version names that the 4.0.2 CAM wrapper (135) reads; no part pins their values (chosen, each its own).
        FlatStock = 68,
        CAD_Plate = 69,
        PreCutPlate = 70,
        // Other-version names that 074's Excel stock import gives a row's stock type (its default, and the plate type it tests); chosen.
        LINEAR = 71,
        PLATE = 72,
        // Other-version names that the 4.1.3 CAM wrapper (042) orders the sheets it hands the engine by; chosen.
        TYPE_SLAB = 73,
        TYPE_UGS = 74,
        // Other-version names that 053's stock anomaly list (Nesting/NestDorrevikAnomaly) labels a stock row by (half product,
        // paper certificate, bar and plate offcut); chosen, each its own.
        HALF_PRODUCT = 75,
        PAPER_CERTIFICATE = 76,
        CHUTE_BAR = 77,
        CHUTE_BOARD = 78,
        // Other-version names that the 4.1.0 CAM wrapper (067) orders the sheets it hands the engine by (a cut-down blank, a
        // replacing sheet); chosen, each its own.
        ReducedBlank = 79,
        ReplacedSheet = 80,
        // Other-version names that the 4.1.2 R1 CAM wrapper (178) orders the stock it hands the engine by (sections, sections
        // with an offset, tubes); chosen, each its own.
        StockSection = 81,
        StockSectionWithOffset = 82,
        StockTube = 83,
        // Other-version bar kinds that 015's BranoLia bar row (Imb_Stock_Bar_Row) gives its bar type by (aluminium and magnetic
        // bars and sheets, special bars, rectangular and round tubes, aluminium angles); chosen, each its own.
        BAR_ALU = 84,
        TOLE_AIMANTEE = 85,
        TOLE_ALU = 86,
        BAR_SPECIAL_AIMANTEE = 87,
        BAR_SPECIAL_ALU = 88,
        TUBE_RECTANGULAIRE = 89,
        TUBE_ROND = 90,
        CORNIERE_ALU = 91,
        // Other-version members that the 4.1.1 CAM wrapper's (040) stock manager orders its stock plates by; own values (chosen).
        DropPlate = 92,
        Sheet = 93,
        // Other-version member that 053's agi file manager (AgiFileManager) hands the plate business-length stock run as its default
        // stock type (a stock of one kind); own value (chosen).
        Homogenious = 94,
        // Other-version member that 053's stock update (UpdateStockPlmNesting) never sends: the optimize-cutting stage's own stock rows;
        // own value (chosen).
        OptimizeCutting = 95,
        // Other-version members that the 4.1.1 CAM wrapper's (040) user interface orders the stock it hands the engine by (after
        // the plates); own values (chosen, each its own).
        Cpl = 96,
        Frame = 97,
        UserProfile = 98,
        // Other-version members that the 4.1.3 CAM wrapper's (042) user interface orders the sheets it hands the engine by (in this
        // order, within one priority); own values (chosen, each its own).
        Arbitrary = 99,
        Rectangular = 100,
        UsableOffcut = 101,
        Triangular = 102,
        // Other-version members that the 4.1.2 R1 CAM wrapper's (178) user interface orders the sheets it hands the engine by (in
        // this order, within one priority: the stock of its steel service's remnants, new sheets and offcuts, then new sheets);
        // own values (chosen, each its own).
        Pelnemex_Remnant = 110,
        Pelnemex_NewStock = 111,
        Pelnemex_Offcut = 112,
        StockPlate_NewStock = 113,
        // Other-version members that the 4.0.3 CAM wrapper's (080) user interface orders the sheets it hands the engine by (in
        // this order, within one priority: remainder sheets, new sheets, coils, prepierced sheets, then all but Sobit) and
        // filters its stock plates by (Dorrevik_Stkin); own values (chosen, each its own).
        RemaindSheet = 114,
        NewSheet = 115,
        Coil = 116,
        Prepierced = 117,
        Sobit = 118,
        Dorrevik_Stkin = 119,
        // Other-version members that the 4.0.2 CAM wrapper's (135) user interface orders the sheets it hands the engine by (in
        // this order, within one priority: "H", "Q", "Z", then undefined); own values (chosen, each its own).
        H = 120,
        Q = 121,
        Z = 122,
        UNDEFINED = 123,
        // The stock kind the 4.0.1 CAM wrapper's (123) nesting reader starts a format's stock type with, before it reads the
        // engine's; an own value (chosen).
        SA = 124,
        // The long plates the 4.0.1 CAM wrapper's (123) user interface orders the sheets it hands the engine by (after the
        // remnants, before the scrap and standard plates); an own value (chosen).
        LONG_PLATE = 125,
        // Other-version members that the 4.1.2 R2 CAM wrapper's (102) user interface orders the sheets it hands the engine by (user
        // stock, rectangles, skeletons, steel drops, then the rest); own values (chosen).
        UserStock = 126,
        Rectangle = 127,
        Skelleton = 128,
        SteelDrop = 129,
        // Other-version members that the 4.1.0 CAM wrapper's (067) user interface orders the sheets it hands the engine by (in
        // this order, within one priority: usable, remains, notch-excluded, casual, catalog, imported, then pseudo sheets); own
        // values (chosen).
        Usable = 130,
        ExcludeNotch = 131,
        Casual = 132,
        Catalog = 133,
        Imported = 134,
        Pseudo = 135,
        // Other-version members: the stock types for which 053's nesting preview (CurrentNestingPreview) hides its stock-change button
        // on a plate nesting; own values (chosen).
        Block = 136,
        SBP = 137,
        SBO = 138,
        SAS = 139,
        // Other-version stock kinds that 082's StockImport gives a found stock row by its status key (A, R, S, PO, C, AC) and
        // locks by; no piece shows their stored numbers (its Supply and Order are Approvisionnement and Commande); chosen.
        Unsold = 440,
        Available = 441,
        Restrain = 442,
        Sale = 443,
        Ascending = 444,
        Remainder = 445,
    }
}
