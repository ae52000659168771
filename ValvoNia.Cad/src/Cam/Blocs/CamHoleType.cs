using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam.Blocs {

    /// <summary>
    /// Doit etre en corrélation directe avec Jalvavel.CAD.Base.Enums.EHoleType
    /// </summary>
    public enum CamHoleType {
        /// <summary>
        /// Values are fixed explicitly and must stay aligned with the named hole type enum. NULL is
        /// -1, P_NORMAL is 0, the types run from 0 to 16, and P_SPECIAL is 99. Never renumber a
        /// member, since the two enums correspond by value. TradKeyWord holds each type's label.
        /// </summary>
        NULL = -1,
        [TradKeyWord("NORMAL")]
        P_NORMAL = 0,
        [TradKeyWord("PERCAGE")]
        P_PERCAGE = 1,

        [TradKeyWord("POINCONNAGE")]
        P_POINCON = 2,

        [TradKeyWord("RECTANGLE")]
        P_RECT = 3,

        [TradKeyWord("OBLONG")]
        P_OBLONG = 4,

        [TradKeyWord("TRAPEZE")]
        P_TRAPEZE = 5,

        [TradKeyWord("BANANE_R")]
        P_BANANE_R = 6,

        [TradKeyWord("BANANE_O")]
        P_BANANE_O = 7,

        [TradKeyWord("FILETAGE")]
        P_FILETAGE = 8,

        [TradKeyWord("EVASEMENT")]
        P_EVASE = 9,

        [TradKeyWord("MORTAISE")]
        P_MORTAISE = 10,

        [TradKeyWord("FRAISAGE")]
        P_FRAISAGE = 11,

        [TradKeyWord("EBAVURAGE")]
        P_EBAVURE = 12,

        [TradKeyWord("POINTAGE")]
        P_POINTAGE = 13,

        [TradKeyWord("NOTCH")]
        P_NOTCH = 14,

        [TradKeyWord("TRIANGLE")]
        P_TRIANGLE = 15,

        [TradKeyWord("LAMAGE")]
        P_LAMAGE = 16,

        [TradKeyWord("SPECIAL")]
        P_SPECIAL = 99,
        // Other-version names that NormeLin.Plm (030: PrivoVik3DPartHoleExtensions.cs) reads; no part gives their values: chosen.
        DoubleHoleOrCylinder = 100,
        External = 101,
        Hollow = 102,
        HollowII = 103,
        HollowQ = 104,
        None = 105,
        Other = 106,
        RndChamfer = 107,
        RndDrilling = 108,
        RndFlat = 109,
        RndHollowFlat = 110,
        RndHollowPunch = 111,
        RndHollowSawing = 112,
        RndMilling = 113,
        RndThread = 114,
        Slot = 115,
        WC_Nibbling = 116,
        WC_Oxycutting = 117,
        // Drilling-model kinds that NormeLin.Plm (030: Part_Row.UpdateDrilling) reads under DrillingModelTypeEnum; each name carries its value.
        DrillingBlock_85 = 85,
        Spacer_86 = 86,
        ScribingBlock_87 = 87,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        Hole = 120,
        NotchFemale = 121,
        NotchMale = 122,
        NotchMark = 123,
        NotchMarkD = 124,
        NotchMarkG = 125,
        NotchMarkHD = 126,
        NotchFree4 = 127,
        NotchElementFront = 128,
        // Other-version member that 098's ZalleDex import gives its holes; own value (chosen).
        De_base = 129,
        // Other-version members that 141's DrillingEditor tests a source hole against (the types that offer the full drilling list); own values (chosen).
        ROUND = 130,
        COUNTERSUNK = 131,
        SLOTTED = 132,
        SLOTTED_COUNTERSUNK = 133,
        PUNCHED = 134,
        THREADED = 135,
        SLOPED = 136,
        // Other-version member that 116's DSTV import tests a remapped hole against (countersunk on both sides); own value (chosen).
        HOLE_COUNTERSUNK_BOTH = 137,
        // Other-version members that 116's DXF import screen (FormImportAutocadManager) gives its drilling and slotted-hole toolings; own values.
        Thru = 138, // chosen
        Slotted = 139, // chosen
        // Other-version members that 116's StruCAD import gives its round, oblong, rectangular holes and its pointings; own values.
        Round = 140, // chosen
        Oblong = 141, // chosen
        Rectangular = 142, // chosen
        Pointing = 143, // chosen
        // Other-version members that 116's PCS import gives its holes by tool code; own values.
        SmallRollerStacking = 144, // chosen
        LargeRollerStacking = 145, // chosen
        AutomaticDrilling = 146, // chosen
        Tapping = 147, // chosen
        t = 148, // chosen
        // Other-version kind of the tool-number hole that 082's notch TriangularTool lays before its drill hole; own value.
        KHB_ExcMac = 149, // chosen
        // Other-version members that 116's Tecnometal import gives its holes by the file's type and DC columns; own values.
        Depression = 150, // chosen
        NormeFileteVis = 151, // chosen
        EnfoncementFileteVis = 152, // chosen
        TroussagePoincon = 153, // chosen
        DeuxFacesSouduresCanette = 154, // chosen
        FlowDrill = 155, // chosen
        PersonnalisePointCirculaire = 156, // chosen
        Oblongs = 157, // chosen
        // Other-version members: the forbidden hole kinds 116's Tecnometal export writes shifted (type) or with no diameter (hole); own values.
        Forbidden_type = 158, // chosen
        Forbidden_hole = 159, // chosen
        // Other-version hole types that 082's CamProjectImportManager.CheckCamMachining names; own values (chosen).
        oublie = 160,
        blocage = 161,
        // Other-version hole types that 164's Seldelio counting-sheet export (Exp2) names its columns by; own values (chosen).
        InductiveProx = 162,
        Marking = 163,
        Oval = 164,
        Pocket = 165,
        Soudure = 166,
        Hexa = 167,
        Pocket2 = 168,
        Conique = 169,
        RondL = 170,
        Ronde = 171,
        Carre = 172,
        Standard = 173,
        Romain = 174,
        Texte = 175,
        // Other-version hole type that 142's project export (PrjExportObj) leaves out of its hole count; own value (chosen).
        ChapeauInterieur = 176,
        // Other-version hole types that 116's girder CAM export gives its trial drillings, its marking holes (cams) and its corner
        // holes; own values (chosen).
        DRILLING_FRONT_W_B_F_L_R = 177,
        Nocken = 178,
        izGrdSrtiPti = 179,
    }
}
