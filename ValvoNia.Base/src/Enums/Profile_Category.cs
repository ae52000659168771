namespace ValvoNia.Base.Enums
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Each member's integer value is the character code of its letter or digit, so casting a char
    /// such as 'C' gives C. Null is the space character.
    /// </summary>
    [Serializable()]
    public enum Profile_Category
    {
        /// <summary>
        /// XmlEnum names are the serialized text. Changing one breaks reading of files already
        /// written.
        /// </summary>
        [XmlEnum(Name = "Null")]
        Null = ' ',

        [XmlEnum(Name = "A")]
        A = 'A',
        [XmlEnum(Name = "B")]
        B = 'B',
        [XmlEnum(Name = "C")]
        C = 'C',
        [XmlEnum(Name = "D")]
        D = 'D',
        [XmlEnum(Name = "E")]
        E = 'E',
        [XmlEnum(Name = "F")]
        F = 'F',
        [XmlEnum(Name = "G")]
        G = 'G',
        [XmlEnum(Name = "H")]
        H = 'H',
        [XmlEnum(Name = "I")]
        I = 'I',
        [XmlEnum(Name = "J")]
        J = 'J',
        [XmlEnum(Name = "K")]
        K = 'K',
        [XmlEnum(Name = "L")]
        L = 'L',
        [XmlEnum(Name = "M")]
        M = 'M',
        [XmlEnum(Name = "N")]
        N = 'N',
        [XmlEnum(Name = "O")]
        O = 'O',
        [XmlEnum(Name = "P")]
        P = 'P',
        [XmlEnum(Name = "Q")]
        Q = 'Q',
        [XmlEnum(Name = "R")]
        R = 'R',
        [XmlEnum(Name = "S")]
        S = 'S',
        [XmlEnum(Name = "T")]
        T = 'T',
        [XmlEnum(Name = "U")]
        U = 'U',
        [XmlEnum(Name = "V")]
        V = 'V',
        [XmlEnum(Name = "W")]
        W = 'W',
        [XmlEnum(Name = "X")]
        X = 'X',
        [XmlEnum(Name = "Y")]
        Y = 'Y',
        [XmlEnum(Name = "Z")]
        Z = 'Z',
        /// <summary>
        /// Digit members need a leading underscore because C# names cannot start with a digit, but
        /// they serialize as the bare digit.
        /// </summary>
        [XmlEnum(Name = "0")]
        _0 = '0',
        [XmlEnum(Name = "1")]
        _1 = '1',
        [XmlEnum(Name = "2")]
        _2 = '2',
        [XmlEnum(Name = "3")]
        _3 = '3',
        [XmlEnum(Name = "4")]
        _4 = '4',
        [XmlEnum(Name = "5")]
        _5 = '5',
        [XmlEnum(Name = "6")]
        _6 = '6',
        [XmlEnum(Name = "7")]
        _7 = '7',
        [XmlEnum(Name = "8")]
        _8 = '8',
        [XmlEnum(Name = "9")]
        _9 = '9',
        /// <summary>
        /// The categories the automatic marking tells apart beyond the one-letter codes: multi-plate
        /// (MP) and constructed (CONST) I, U, L and T sections, and standard flats.
        /// </summary>
        [XmlEnum(Name = "IMP")]
        IMP,
        [XmlEnum(Name = "ICONST")]
        ICONST,
        [XmlEnum(Name = "UMP")]
        UMP,
        [XmlEnum(Name = "UCONST")]
        UCONST,
        [XmlEnum(Name = "LCONST")]
        LCONST,
        [XmlEnum(Name = "TMP")]
        TMP,
        [XmlEnum(Name = "StdFlats")]
        StdFlats,
        /// <summary>
        /// Names of the DSTV import and the CAM code that no letter is pinned to: each keeps a value of its own,
        /// above the character codes, so no two members share a value.
        /// </summary>
        [XmlEnum(Name = "NON_REQUEST")]
        NON_REQUEST = 256,
        [XmlEnum(Name = "PRF_BI")]
        PRF_BI,
        [XmlEnum(Name = "PRF_CAISSON")]
        PRF_CAISSON,
        [XmlEnum(Name = "PRF_G")]
        PRF_G,
        [XmlEnum(Name = "PRF_OMEGA")]
        PRF_OMEGA,
        [XmlEnum(Name = "PRF_OUV")]
        PRF_OUV,
        [XmlEnum(Name = "PRF_PLAQUE")]
        PRF_PLAQUE,
        [XmlEnum(Name = "PRF_PLATELAGE")]
        PRF_PLATELAGE,
        [XmlEnum(Name = "PRF_TOLE")]
        PRF_TOLE,
        [XmlEnum(Name = "PRF_Z")]
        PRF_Z,
        [XmlEnum(Name = "PROFIL_D")]
        PROFIL_D,
        [XmlEnum(Name = "PROFIL_RO_50")]
        PROFIL_RO_50,
        [XmlEnum(Name = "PROFIL_RU_50")]
        PROFIL_RU_50,
        [XmlEnum(Name = "PROF_B")]
        PROF_B,
        [XmlEnum(Name = "PROF_C")]
        PROF_C,
        [XmlEnum(Name = "PROF_D")]
        PROF_D,
        [XmlEnum(Name = "PROF_H")]
        PROF_H,
        [XmlEnum(Name = "PROF_I")]
        PROF_I,
        [XmlEnum(Name = "PROF_L")]
        PROF_L,
        [XmlEnum(Name = "PROF_PLAQUE")]
        PROF_PLAQUE,
        [XmlEnum(Name = "PROF_T")]
        PROF_T,
        [XmlEnum(Name = "PROF_U")]
        PROF_U,
        [XmlEnum(Name = "Plate")]
        Plate,
        [XmlEnum(Name = "Unknown")]
        Unknown,
        [XmlEnum(Name = "AC")]
        AC,
        [XmlEnum(Name = "ANGLE")]
        ANGLE,
        [XmlEnum(Name = "AsymmetricI")]
        AsymmetricI,
        [XmlEnum(Name = "BF")]
        BF,
        [XmlEnum(Name = "BFM")]
        BFM,
        [XmlEnum(Name = "BI")]
        BI,
        [XmlEnum(Name = "BLOC")]
        BLOC,
        [XmlEnum(Name = "BLOCAREAS")]
        BLOCAREAS,
        [XmlEnum(Name = "BLOCK5")]
        BLOCK5,
        [XmlEnum(Name = "BLOCK6")]
        BLOCK6,
        [XmlEnum(Name = "Beams")]
        Beams,
        [XmlEnum(Name = "Biais")]
        Biais,
        [XmlEnum(Name = "Boite")]
        Boite,
        [XmlEnum(Name = "C1")]
        C1,
        [XmlEnum(Name = "C2")]
        C2,
        [XmlEnum(Name = "C3")]
        C3,
        [XmlEnum(Name = "CAD_COLUMN_H")]
        CAD_COLUMN_H,
        [XmlEnum(Name = "CAD_COLUMN_I")]
        CAD_COLUMN_I,
        [XmlEnum(Name = "CC")]
        CC,
        [XmlEnum(Name = "CC_R")]
        CC_R,
        [XmlEnum(Name = "CHANEAU")]
        CHANEAU,
        [XmlEnum(Name = "CLOSED_JOIST")]
        CLOSED_JOIST,
        [XmlEnum(Name = "CNA")]
        CNA,
        [XmlEnum(Name = "CNIC")]
        CNIC,
        [XmlEnum(Name = "CORNIERC")]
        CORNIERC,
        [XmlEnum(Name = "CORNIERE")]
        CORNIERE,
        [XmlEnum(Name = "CORNIERE_ANGLE")]
        CORNIERE_ANGLE,
        [XmlEnum(Name = "CORNIERE_BREVIAIRE")]
        CORNIERE_BREVIAIRE,
        [XmlEnum(Name = "CORNIERE_LAMINEE")]
        CORNIERE_LAMINEE,
        [XmlEnum(Name = "CORNIER_INEGAUX")]
        CORNIER_INEGAUX,
        [XmlEnum(Name = "CSEC")]
        CSEC,
        [XmlEnum(Name = "CTUBE")]
        CTUBE,
        [XmlEnum(Name = "CUST")]
        CUST,
        [XmlEnum(Name = "C_HALF_SECTION")]
        C_HALF_SECTION,
        [XmlEnum(Name = "C_R")]
        C_R,
        [XmlEnum(Name = "C_SECTION")]
        C_SECTION,
        [XmlEnum(Name = "Cadre")]
        Cadre,
        [XmlEnum(Name = "Cassette")]
        Cassette,
        [XmlEnum(Name = "Catie")]
        Catie,
        [XmlEnum(Name = "Chambranle")]
        Chambranle,
        [XmlEnum(Name = "Chanfrein")]
        Chanfrein,
        [XmlEnum(Name = "Charniere")]
        Charniere,
        [XmlEnum(Name = "Circulaire")]
        Circulaire,
        [XmlEnum(Name = "Clei")]
        Clei,
        [XmlEnum(Name = "Coffre")]
        Coffre,
        [XmlEnum(Name = "Cone")]
        Cone,
        [XmlEnum(Name = "Conformateur_3_Cotes_OPF")]
        Conformateur_3_Cotes_OPF,
        [XmlEnum(Name = "Conformateur_Opf_C_Inv")]
        Conformateur_Opf_C_Inv,
        [XmlEnum(Name = "Cornier_Non_Symetrique")]
        Cornier_Non_Symetrique,
        [XmlEnum(Name = "Corrugated")]
        Corrugated,
        [XmlEnum(Name = "Curved")]
        Curved,
        [XmlEnum(Name = "Custom")]
        Custom,
        [XmlEnum(Name = "Cylindre")]
        Cylindre,
        [XmlEnum(Name = "D1")]
        D1,
        [XmlEnum(Name = "D2")]
        D2,
        [XmlEnum(Name = "Dimension")]
        Dimension,
        [XmlEnum(Name = "E1")]
        E1,
        [XmlEnum(Name = "E2")]
        E2,
        [XmlEnum(Name = "E3")]
        E3,
        [XmlEnum(Name = "EH")]
        EH,
        [XmlEnum(Name = "Essential_Contour")]
        Essential_Contour,
        [XmlEnum(Name = "Essential_contour")]
        Essential_contour,
        [XmlEnum(Name = "FABRICATED_BEAM")]
        FABRICATED_BEAM,
        [XmlEnum(Name = "FB")]
        FB,
        [XmlEnum(Name = "FEUILLARD")]
        FEUILLARD,
        [XmlEnum(Name = "FLAT")]
        FLAT,
        [XmlEnum(Name = "FU02")]
        FU02,
        [XmlEnum(Name = "FU02S")]
        FU02S,
        [XmlEnum(Name = "Fillet")]
        Fillet,
        [XmlEnum(Name = "Flat")]
        Flat,
        [XmlEnum(Name = "Flog")]
        Flog,
        [XmlEnum(Name = "Fraise1")]
        Fraise1,
        [XmlEnum(Name = "Fraise2")]
        Fraise2,
        [XmlEnum(Name = "Fraise3")]
        Fraise3,
        [XmlEnum(Name = "Fraise4")]
        Fraise4,
        [XmlEnum(Name = "Fraise5")]
        Fraise5,
        [XmlEnum(Name = "Fraise6")]
        Fraise6,
        [XmlEnum(Name = "Fraise7")]
        Fraise7,
        [XmlEnum(Name = "Fraise8")]
        Fraise8,
        [XmlEnum(Name = "Fraise9")]
        Fraise9,
        [XmlEnum(Name = "GUSSET")]
        GUSSET,
        [XmlEnum(Name = "HAUNCHED_BEAM")]
        HAUNCHED_BEAM,
        [XmlEnum(Name = "HB")]
        HB,
        [XmlEnum(Name = "HEA")]
        HEA,
        [XmlEnum(Name = "HEB")]
        HEB,
        [XmlEnum(Name = "HEM")]
        HEM,
        [XmlEnum(Name = "H_DELTABEAM")]
        H_DELTABEAM,
        [XmlEnum(Name = "H_INSIDE_DELTABEAM")]
        H_INSIDE_DELTABEAM,
        [XmlEnum(Name = "Hexagone")]
        Hexagone,
        [XmlEnum(Name = "Hsshss")]
        Hsshss,
        [XmlEnum(Name = "I1")]
        I1,
        [XmlEnum(Name = "I2")]
        I2,
        [XmlEnum(Name = "I3")]
        I3,
        [XmlEnum(Name = "II")]
        II,
        [XmlEnum(Name = "II_R")]
        II_R,
        [XmlEnum(Name = "IPE")]
        IPE,
        [XmlEnum(Name = "IPER")]
        IPER,
        [XmlEnum(Name = "IPET")]
        IPET,
        [XmlEnum(Name = "IPN")]
        IPN,
        [XmlEnum(Name = "ISO")]
        ISO,
        [XmlEnum(Name = "IShapedAtypicalProfile")]
        IShapedAtypicalProfile,
        [XmlEnum(Name = "IShapedProfile")]
        IShapedProfile,
        [XmlEnum(Name = "IShapedStiffenerProfile")]
        IShapedStiffenerProfile,
        [XmlEnum(Name = "J_PLATE")]
        J_PLATE,
        [XmlEnum(Name = "L1")]
        L1,
        [XmlEnum(Name = "L135")]
        L135,
        [XmlEnum(Name = "L2")]
        L2,
        [XmlEnum(Name = "L30")]
        L30,
        [XmlEnum(Name = "LL")]
        LL,
        [XmlEnum(Name = "LOW_BEAM")]
        LOW_BEAM,
        [XmlEnum(Name = "Milled__circular_mold_")]
        Milled__circular_mold_,
        [XmlEnum(Name = "NO_PROCESSING")]
        NO_PROCESSING,
        [XmlEnum(Name = "NULL")]
        NULL,
        [XmlEnum(Name = "OMEGA")]
        OMEGA,
        [XmlEnum(Name = "OPENED_JOIST")]
        OPENED_JOIST,
        [XmlEnum(Name = "Other")]
        Other,
        [XmlEnum(Name = "Oust")]
        Oust,
        [XmlEnum(Name = "P2")]
        P2,
        [XmlEnum(Name = "P8")]
        P8,
        [XmlEnum(Name = "PALPLANCHE")]
        PALPLANCHE,
        [XmlEnum(Name = "PALPLANCHE_Z")]
        PALPLANCHE_Z,
        [XmlEnum(Name = "PHONIX")]
        PHONIX,
        [XmlEnum(Name = "PLAT")]
        PLAT,
        [XmlEnum(Name = "PLATE")]
        PLATE,
        [XmlEnum(Name = "PLATINE")]
        PLATINE,
        [XmlEnum(Name = "PLAT_LAMINE")]
        PLAT_LAMINE,
        [XmlEnum(Name = "PLAT_LAMINE_EPAIS")]
        PLAT_LAMINE_EPAIS,
        [XmlEnum(Name = "PLAT_LAMINE_EPAIS_ANGLE")]
        PLAT_LAMINE_EPAIS_ANGLE,
        [XmlEnum(Name = "PROF_PLAN")]
        PROF_PLAN,
        [XmlEnum(Name = "PROF_TOLE_DEVELLOPPE")]
        PROF_TOLE_DEVELLOPPE,
        [XmlEnum(Name = "PROF_TOLE_PLAN")]
        PROF_TOLE_PLAN,
        [XmlEnum(Name = "P_C")]
        P_C,
        [XmlEnum(Name = "P_Omega")]
        P_Omega,
        [XmlEnum(Name = "P_SECTION")]
        P_SECTION,
        [XmlEnum(Name = "P_U")]
        P_U,
        [XmlEnum(Name = "Parcloses")]
        Parcloses,
        [XmlEnum(Name = "Pipe")]
        Pipe,
        [XmlEnum(Name = "Planche")]
        Planche,
        [XmlEnum(Name = "Plat")]
        Plat,
        [XmlEnum(Name = "Plat_INF")]
        Plat_INF,
        [XmlEnum(Name = "Plate_Part_Assembly")]
        Plate_Part_Assembly,
        [XmlEnum(Name = "Plate_Part_Weld")]
        Plate_Part_Weld,
        [XmlEnum(Name = "Plate_Weld")]
        Plate_Weld,
        [XmlEnum(Name = "Plates")]
        Plates,
        [XmlEnum(Name = "Prb_Custom")]
        Prb_Custom,
        [XmlEnum(Name = "Prb_Mex")]
        Prb_Mex,
        [XmlEnum(Name = "Prb_Sms")]
        Prb_Sms,
        [XmlEnum(Name = "Profilé_HP")]
        Profilé_HP,
        [XmlEnum(Name = "Prisme")]
        Prisme,
        [XmlEnum(Name = "Pyramide")]
        Pyramide,
        [XmlEnum(Name = "QSPEC")]
        QSPEC,
        [XmlEnum(Name = "RCT")]
        RCT,
        [XmlEnum(Name = "RD")]
        RD,
        [XmlEnum(Name = "RD_TUBE")]
        RD_TUBE,
        [XmlEnum(Name = "RHS")]
        RHS,
        [XmlEnum(Name = "RND")]
        RND,
        [XmlEnum(Name = "RO")]
        RO,
        [XmlEnum(Name = "RU")]
        RU,
        [XmlEnum(Name = "RectangleHollow")]
        RectangleHollow,
        [XmlEnum(Name = "Rectangular")]
        Rectangular,
        [XmlEnum(Name = "Rhsmm")]
        Rhsmm,
        [XmlEnum(Name = "Round_Bar")]
        Round_Bar,
        [XmlEnum(Name = "S0")]
        S0,
        [XmlEnum(Name = "S1")]
        S1,
        [XmlEnum(Name = "SB")]
        SB,
        [XmlEnum(Name = "SE_LIST")]
        SE_LIST,
        [XmlEnum(Name = "SHS")]
        SHS,
        [XmlEnum(Name = "SIMPLE_WAIST_BEAM")]
        SIMPLE_WAIST_BEAM,
        [XmlEnum(Name = "SOLIN")]
        SOLIN,
        [XmlEnum(Name = "Simple_Queue_Hironde")]
        Simple_Queue_Hironde,
        [XmlEnum(Name = "Slot")]
        Slot,
        [XmlEnum(Name = "SquaredTube")]
        SquaredTube,
        [XmlEnum(Name = "Surfacique")]
        Surfacique,
        [XmlEnum(Name = "T1")]
        T1,
        [XmlEnum(Name = "T2")]
        T2,
        [XmlEnum(Name = "T45")]
        T45,
        [XmlEnum(Name = "TE")]
        TE,
        [XmlEnum(Name = "TOP")]
        TOP,
        [XmlEnum(Name = "TPRL")]
        TPRL,
        [XmlEnum(Name = "TT")]
        TT,
        [XmlEnum(Name = "TU")]
        TU,
        [XmlEnum(Name = "TUBE")]
        TUBE,
        [XmlEnum(Name = "TUBE_RECTANGULAIRE")]
        TUBE_RECTANGULAIRE,
        [XmlEnum(Name = "TUBULAR_PROFILE")]
        TUBULAR_PROFILE,
        [XmlEnum(Name = "Tambour")]
        Tambour,
        [XmlEnum(Name = "Tetra")]
        Tetra,
        [XmlEnum(Name = "Tole")]
        Tole,
        [XmlEnum(Name = "Trapezoide")]
        Trapezoide,
        [XmlEnum(Name = "TrapezoideH")]
        TrapezoideH,
        [XmlEnum(Name = "TrapezoideV")]
        TrapezoideV,
        [XmlEnum(Name = "Triangle")]
        Triangle,
        [XmlEnum(Name = "Tround")]
        Tround,
        [XmlEnum(Name = "Tube")]
        Tube,
        [XmlEnum(Name = "Tube1")]
        Tube1,
        [XmlEnum(Name = "Tube2")]
        Tube2,
        [XmlEnum(Name = "Tube_Carre")]
        Tube_Carre,
        [XmlEnum(Name = "Tube_Rectangulaire")]
        Tube_Rectangulaire,
        [XmlEnum(Name = "Tube_Rond")]
        Tube_Rond,
        [XmlEnum(Name = "Tubulaire_Carre")]
        Tubulaire_Carre,
        [XmlEnum(Name = "Tubulaire_Fermee_Carre")]
        Tubulaire_Fermee_Carre,
        [XmlEnum(Name = "Tubulaire_Fermee_Rectangulaire")]
        Tubulaire_Fermee_Rectangulaire,
        [XmlEnum(Name = "Tubulaire_Rectangulaire")]
        Tubulaire_Rectangulaire,
        [XmlEnum(Name = "Tuyau")]
        Tuyau,
        [XmlEnum(Name = "U1")]
        U1,
        [XmlEnum(Name = "U2")]
        U2,
        [XmlEnum(Name = "U3")]
        U3,
        [XmlEnum(Name = "UU")]
        UU,
        [XmlEnum(Name = "UW")]
        UW,
        [XmlEnum(Name = "U_")]
        U_,
        [XmlEnum(Name = "U_Non_Symetrique")]
        U_Non_Symetrique,
        [XmlEnum(Name = "U_Symetrique")]
        U_Symetrique,
        [XmlEnum(Name = "Ufo")]
        Ufo,
        [XmlEnum(Name = "Undefined")]
        Undefined,
        [XmlEnum(Name = "Unknown1")]
        Unknown1,
        [XmlEnum(Name = "Unknown2")]
        Unknown2,
        [XmlEnum(Name = "VARIABLE_OPENED_JOIST")]
        VARIABLE_OPENED_JOIST,
        [XmlEnum(Name = "Xround")]
        Xround,
        [XmlEnum(Name = "Z1")]
        Z1,
        [XmlEnum(Name = "Z2")]
        Z2,
        [XmlEnum(Name = "Z3")]
        Z3,
        [XmlEnum(Name = "Zround")]
        Zround,
        [XmlEnum(Name = "boi")]
        boi,
        /// <summary>Category read from a row that holds none (NormeLin.Base ProfileMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        Unknow,
        /// <summary>No category (NormeLin.Base StorageThresholdMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        None,
        /// <summary>Categories that part checking skips (UBOLT to FLANGE) and that lock a project (SUPPORTSTRUCTURE, SITE, DETAIL), in NormeLin.Base Project_Row; named by NormeLin.Base (another version); no part gives their values.</summary>
        [XmlEnum(Name = "UBOLT")]
        UBOLT,
        [XmlEnum(Name = "SLEEVE")]
        SLEEVE,
        [XmlEnum(Name = "SPOTFACING")]
        SPOTFACING,
        [XmlEnum(Name = "FLANGE")]
        FLANGE,
        [XmlEnum(Name = "SUPPORTSTRUCTURE")]
        SUPPORTSTRUCTURE,
        [XmlEnum(Name = "SITE")]
        SITE,
        [XmlEnum(Name = "DETAIL")]
        DETAIL,
        /// <summary>Invalid category (NormeLin.Base Profile_Factory, another version); no part gives its value.</summary>
        [XmlEnum(Name = "Profile_Category_INVALIDE")]
        Profile_Category_INVALIDE,
        /// <summary>Metric and inch profile types (NormeLin.Base Profile_Factory, another version); no part gives their values.</summary>
        [XmlEnum(Name = "Milimetrique")]
        Milimetrique,
        [XmlEnum(Name = "Pouce")]
        Pouce,
        /// <summary>Square, rectangle and plate sections (NormeLin.Base Profile_Table, another version); no part gives their values.</summary>
        [XmlEnum(Name = "square")]
        square,
        [XmlEnum(Name = "rectangle")]
        rectangle,
        [XmlEnum(Name = "plaque")]
        plaque,
        /// <summary>Manufacturing-percentage and to-delete categories Project_Factory leaves out (NormeLin.Base, another version); own values.</summary>
        [XmlEnum(Name = "PctManu")]
        PctManu,
        [XmlEnum(Name = "PourSuppr")]
        PourSuppr,
        /// <summary>Categories named by Jalvavel.Fnc (FncConverter, another version); own values.</summary>
        [XmlEnum(Name = "IB")]
        IB,
        [XmlEnum(Name = "IC")]
        IC,
        [XmlEnum(Name = "IP")]
        IP,
        [XmlEnum(Name = "UD")]
        UD,
        [XmlEnum(Name = "RR")]
        RR,
        [XmlEnum(Name = "ZQ")]
        ZQ,
        [XmlEnum(Name = "FL")]
        FL,
        [XmlEnum(Name = "IPLANK")]
        IPLANK,
        [XmlEnum(Name = "SO")]
        SO,
        [XmlEnum(Name = "Round1")]
        Round1,
        [XmlEnum(Name = "Round2")]
        Round2,
        [XmlEnum(Name = "Round3")]
        Round3,
        [XmlEnum(Name = "Unknown3")]
        Unknown3,
        /// <summary>T sections and non-standard plates (Jalvavel.Processes.Base ProjectEntity.IsT and IsPlate, another version); own values.</summary>
        [XmlEnum(Name = "T_Profile")]
        T_Profile,
        [XmlEnum(Name = "TNS")]
        TNS,
        [XmlEnum(Name = "PlateNonStandard")]
        PlateNonStandard,
        /// <summary>No category (ElnoRa.Graphics VGraphic options, another version); own value.</summary>
        [XmlEnum(Name = "Empty")]
        Empty,
        /// <summary>Any category (ElnoRa ProfileButton's default, another version); own value.</summary>
        [XmlEnum(Name = "Any")]
        Any,
        /// <summary>Beam (ElnoRa ProfileCatWatcher's default, another version); own value.</summary>
        [XmlEnum(Name = "POUTRELLE")]
        POUTRELLE,
        /// <summary>Z sections and sheets, stocked with two dimensions (ElnoRa.Data StockProductsList, another version); own values.</summary>
        [XmlEnum(Name = "ZED")]
        ZED,
        [XmlEnum(Name = "SH")]
        SH,
        // Other-version names that NormeLin.Plm (030: Part_Row.ConvertDoubleCutsToSawMacro.cs, Part_Row.NotifyPropertyChanged.cs) reads; no part gives their values: chosen.
        ANGA = 540,
        LIV = 541,
        T0 = 542,
        TC3 = 543,
        TOL = 544,
        TUB = 545,
        // Other-version members that NormeLin.Plm (NestingExtensions, NestBar_Factory, FoldingParameters_Table) names; own values (chosen).
        FLAT_PROFILE = 546,
        PROFILE = 547,
        PROFIL_BOIS = 548,
        Profile = 549,
        SHEET = 550,
        // Other-version categories that NormeLin.Plm's PartTool_Factory and PartView name; own values (chosen).
        Pavement,
        Pavement3D,
        Pavement_Flat,
        Circle,
        FoldedSheet,
        GOUSSET,
        INSERT1,
        I_E,
        L_P,
        PI,
        PLSPEC52,
        PP,
        PROCUSTOM,
        Panel,
        SECTION5,
        SECTION51,
        SECTION62,
        STD24,
        STD34,
        STD_FLANGE,
        Shape,
        T_P,
        // Other-version members that NormeLin.Plm's LinearAuto and LinearNesting pieces name; own values (chosen).
        Autres = 573,
        HP = 574,
        Photon = 575,
        Profilé_IPE = 576,
        Profilé_UPN = 577,
        Profilé_U_U = 578,
        RoundTube = 579,
        Technique = 580,
        TubeRect = 581,
        TubeRond = 582,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Equerre = 583,
        Sheet = 584,
        u = 585,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        C_CT_MONO = 586,
        Cassettes = 587,
        Corrugated_Plate = 588,
        Custom_profile = 589,
        D_DT_C_POST = 590,
        Diabolo = 591,
        H_E_IPE_IPN = 592,
        H_E_IPE_IPN_MONO = 593,
        HEA_UBP_UPN_POST = 594,
        HEB_UB_UPE_POST = 595,
        HEM_UBPL = 596,
        Junctions = 597,
        L_DT_LT_G = 598,
        Panels = 599,
        PL_LD_LT = 600,
        PL_L_T_MONO = 601,
        RectangularTubes = 602,
        Rounds = 603,
        Squares = 604,
        Troughs = 605,
        // Other-version name that ElnoRa.Graphics (169: ViewportCAM2D) tests for a CAM record whose profile is in error; no part gives its value: chosen.
        Error = 606,
        // Other-version name that ElnoRa.Graphics (169: PartPreviewEyeshotCam2DWorkUnit2D) tests for light channel profiles; no part gives its value: chosen.
        LW_Channel_profil = 607,
        // The name 082's ProfileWeightChecker (DataChecker) gives ANGLE.
        Angle = ANGLE,
        // Other-version name that 082's TNestingProfileChecker (DataChecker) nests as a T-nesting profile; no part gives its value: chosen.
        Listel = 608,
        // Other-version names that 082's TimeCalculationBase measures a profile's length by (channel with corner, solid round, round tube, flat, trapezoid); no part gives their values: chosen.
        U_Eck = 609,
        Ring = 610,
        Toroidal = 611,
        FlatSectionSteel = 612,
        Stainless_steel_products = 613,
        // Other-version name that 111's DstvOptionsControl gives a new prefix row (a category that maps nothing); no part gives its value: chosen.
        Not_Used = 614,
        // Other-version names that Jalvavel.Interfaces.Dalsanix's nesting export (163) maps to its file's categories or renames the tubes of; no part gives their values: chosen.
        ND = 615,
        RT = 616,
        IX = 617,
        UX = 618,
        IVX = 619,
        UVX = 620,
        TX = 621,
        HX = 622,
        ProfilTube = 623,
        // Other-version name that 082's PsrCreator keeps apart when it weighs a bar's remainder; no part gives its value: chosen.
        MESH = 624,
        // Other-version name that 116's Excel import gives a part with no known profile and no width (a bar); no part gives its value: chosen.
        Barre = 625,
        // Other-version name that 116's DSTV import gives an assembly-category shape (stored as Undefined); no part gives its value: chosen.
        Assemblage = 626,
        // Other-version names that 082's Pni parts import tells apart (frames, Blum and U-Blum shapes, DSTV P32 profiles); no part gives their values: chosen.
        CADRE = 627,
        BLUM = 628,
        UGLOBLUM = 629,
        PROFIL_DSTVP32 = 630,
        // Other-version names whose H may not be smaller than B in 062's StockManagementService; no part gives their values: chosen.
        PROTECTED_ANGLE = 631,
        LAMINATED = 632,
        COMPUTED = 633,
        // Other-version names that 112's FormProfileManager tells apart (3D profiles with a geometry, connection profiles, custom profiles weighed in total); no part gives their values: chosen.
        Profile3D = 634,
        CPro = 635,
        Custom1 = 636,
        // Other-version name among the sections whose cuts 116's CAM import analyses again (tube, panel, U channel); no part gives its value: chosen.
        U_Channel = 637,
        // Other-version names that 116's StruCAD import gives the file's shapes (UB and UC beams, unequal angle, square, round and oval tubes, plate); own values (chosen).
        UB = 638,
        UC = 639,
        UA = 640,
        TUBE_SQR = 641,
        TUBE_RND = 642,
        TUBE_OVL = 643,
        My = 644,
        // Other-version names that 074's Excel stock import tests a profile by (any round, crown sector, components, plates, beads); chosen.
        Rond_quelconque = 645,
        Secteur_de_couronne = 646,
        Composants = 647,
        Plaques = 648,
        Perles = 649,
        // Other-version name: the entry of 082's cutting zone options that a category without its own takes (CutCheckingZoneManager.GetForPart); chosen.
        Default = 650,
        // Other-version names: the paired-profile and cladding categories, which 141's cutting-zone tab list offers no zone set for; no part gives their values (chosen).
        PAIRE = 651,
        REVETEMENT = 652,
        // Other-version names that 116's Tecnometal import tells its sections by (zinc-coated steel, U channel, angles); no part gives their values (chosen).
        LE_Acier_Zinc = 653,
        U_P = 654,
        Cornieres = 655,
        // Other-version names that 082's project import (ProjectImportManagerBase: profiles matched by name prefix only, rolled sections
        // whose width the part gives) tells its profiles by; no part gives their values (chosen).
        CompoundAngle = 656,
        CompoundChannel = 657,
        CompoundPlate = 658,
        TWSaddle = 659,
        TWOpenSection = 660,
        TWSleeve = 661,
        TWWebStiffenedTSections = 662,
        Rolle = 663,
        // Other-version names that 082's Part_Import (the parts whose width it keeps) and Profile_Import (a CAM shape without a category)
        // tell their profiles by; no part gives their values (chosen).
        profil = 664,
        jonton = 665,
        rainurable = 666,
        CustomProfile = 667,
        // Other-version names that 116's Tecnometal export (.ept writer) writes each part's geometry lines by (plate, rectangular and square
        // frames in tube, flag plate, top plate); no part gives their values (chosen).
        PROFIL_TOLE = 668,
        PROFIL_RECTANGULAR_FRAME_IN_TUBE = 669,
        PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION1 = 670,
        PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION29_RD = 671,
        PROFIL_SQUARE_FRAME_IN_TUBE = 672,
        PROFIL_RECTANGULAR_FRAME_IN_TUBE_AND_TUBE_SECTION1_29 = 673,
        PROFIL_TOLE_DRAPEAU1_0 = 674,
        PROFIL_TOLE_TOP1_43 = 675,
        // Other-version category that 116's nomenclature (BOM) import matches profiles of without its flange-thickness check; own value (chosen).
        CAG_TC3 = 676,
        // Other-version categories that 082's ProbingAssignAction leaves without a probing reference; no part gives their values (chosen).
        Miscellaneous_Profile = 677,
        Longitudinal_Web_Frame = 678,
        Solid_Bar = 679,
        // Other-version categories that 082's ShortenPartAction never shortens (with Beams); no part gives their values (chosen).
        Column = 680,
        Rafter = 681,
        // Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
        MarkingOnly = 682,
        TrailerProfile = 683,
        WheelProfile = 684,
        BarPart = 685,
        NotchProfile = 686,
        AssemblyWeldProfile = 687,
        // Other-version categories that 082's part check (CheckPartProcess .cs, .OnRun) names: pallet parts, and the EEP and PLANE parts the
        // external checks skip; own values (chosen).
        Pallet = 688,
        EEP = 689,
        PLANE = 690,
        // Other-version categories that 082's CamProjectImportManager (.ImportDstvCam, .SetFacetteMacro, .CheckCamMachining: coping holes, probing, the hole bound check, DSTV
        // stiffeners) names; no part gives their values (chosen).
        WF = 691,
        WS = 692,
        PSTEEL = 693,
        LSTEEL = 694,
        _01_3_PNO = 695,
        _01_4_PNA = 696,
        fer_marque_cadre = 697,
        // Other-version category: the plain section, for which 053's bar-order screen (FormBarOrderManager) shows no
        // category icon; no part gives its value (chosen).
        SECTION = 698,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        ActDetect,
        Goutelette,
        Lame,
        TreadPlate,
        // Other-version members that 093's stock import names (aluminium and aluminium rectangle stock, welded T and welded rectangle parts); own values (chosen).
        Aluminium,
        AluminiumRectangle,
        WeldT,
        WeldRectangle,
        // Other-version members that 194's stock import names (solid bars, which in a parametric stiffener nesting also take the flat bars of
        // the same A dimension); own values (chosen).
        SolidBar,
        FlatBar,
        // Other-version categories that 053's scribing option control (ScribingOptionControl) gives its profile buttons BP, HEA, CNL and UPN; own values (chosen).
        Platband,
        I_Beam,
        Channel,
        Rolled_Beam,
        // Other-version categories that 053's dimensioning options manager (FormDimensioningOptionManager) pairs with its codes l.16 and
        // tu.15, beside L/LL and T/TU; own values (chosen).
        LLL,
        TUL,
        // Other-version category that 053's affair screen turns bars by (beside SHT_STL -> SHEET); own value (chosen).
        BAR,
        // Other-version categories the affair screen's part actions test (the TJ, IPE-A and IPN-A beams kept out of the
        // chamfer and cope actions, LI beside L among the angles); own values (chosen).
        TjH,
        IpeA,
        IpnA,
        LI,
        // Other-version category that 116's girder CAM export gives its girder shape and header; own value (chosen).
        GIRDER,
    }
}
