using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Bar nesting state, with explicit values.
    /// </summary>
    public enum BarNestingState
    {
        /// <summary>
        /// Zero value, so an unset state reads as Default.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Name used as it stands. Its meaning is not defined here.
        /// </summary>
        TIntoI = 1,
    }

    /// <summary>
    /// Type of element defined by the software part which uses this library
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// Record kinds, grouped by hundreds (100 base data, 200 company, 300 profile items, 400
        /// production, 500 lotting, 600 project structure, 700 toolings, 800 part data, 900
        /// optimizing, 1000 fabrication, 1100 nesting data, 10000 metadata). Within each group, the
        /// round number names the group and the members that follow number its records. New members
        /// belong in the free slots of their own group.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Cam3D = 1 sits outside the hundred-based groups.
        /// </summary>
        Cam3D = 1,
        BaseData = 100,
        Material = 101,
        Treatment = 102,
        Profile = 103,
        Painting = 104,
        Address = 105,
        Country = 106,
        Customer = 107,
        CustomerAddress = 108,
        MaterialType = 109,
        ProfileGroup = 110,
        Typology = 111,
        Category = 112,
        Employee = 113,
        Product = 114,
        ProductFamily = 115,
        CompanyData = 200,
        FoldingParameter = 201,
        FeedbackType = 202,
        ProfileItems = 300,
        ProfileItem = 301,
        PartProfileItem = 302,
        StockProfileItem = 303,
        CuttingProfileItem = 304,
        Production = 400,
        ProductionFeedback = 401,
        Lotting = 500,
        Phase = 501,
        Job = 502,
        JobComposition = 503,
        ProjectStructure = 600,
        Contract = 601,
        Project = 602,
        Drawing = 603,
        Assembly = 604,
        AssemblyItem = 605,
        AssemblyDrawing = 606,
        AssemblyGuid = 607,
        Part = 608,
        PartItem = 609,
        PartAssembly = 610,
        PartGuid = 611,
        ProjectAddress = 612,
        /// <summary>
        /// PartStructure and ProjectTypology both equal 613. They compare equal, and a stored 613
        /// cannot tell them apart. Converting the value back to a name gives only one of the two
        /// names.
        /// </summary>
        PartStructure = 613,
        ProjectTypology = 613,
        Toolings = 700,
        PartToolingList = 701,
        AssemblyToolingList = 702,
        PartTooling = 703,
        PartHoleOption = 704,
        AssemblyTooling = 705,
        PartBreak = 706,
        PartLeadcut = 707,
        PartHole = 708,
        PartMilling = 709,
        PartScribing = 710,
        PartMarking = 711,
        PartToolpath = 712,
        PartMacro = 713,
        PartChamfer = 714,
        PartFold = 715,
        PartContour = 716,
        PartUnmappedTooling = 717,
        PartDraft = 718,
        PartCambering = 719,
        PartShortening = 720,
        PartData = 800,
        PartCamList = 801,
        PartCam = 802,
        PartErrorList = 803,
        PartError = 804,
        PartDeformationList = 805,
        PartDeformation = 806,
        PartDeformationItem = 807,
        PartCadFileList = 808,
        PartCadFile = 809,
        PartGeometryList = 810,
        PartGeometry = 811,
        PartTransformationList = 812,
        PartTransformation = 813,
        Optimizing = 900,
        NestingStock = 901,
        Nesting = 902,
        CuttingNesting = 903,
        NestingItem = 904,
        NestingPart = 905,
        NestingRemain = 906,
        NestingBreak = 907,
        NestingItemGuid = 908,
        NestedScrap = 909,
        Fabrication = 1000,
        FabricationJob = 1001,
        FabricationItem = 1002,
        NestingData = 1100,
        NestingTransformationList = 1101,
        NestingTransformation = 1102,
        /// <summary>
        /// Metadata starts at 10000, well apart from the other groups.
        /// </summary>
        Metadata = 10000,
        MetadataItem = 10001,
    }

    /// <summary>
    /// Line style with values starting at 1. An unset field is 0, which matches no named member.
    /// </summary>
    public enum LineType
    {
        [TradKeyWordAttribute("Continue")]
        Continuous = 1,
        /// <summary>
        /// The display keyword carries an accent, unlike most keywords in these files.
        /// </summary>
        [TradKeyWordAttribute("Pointillé")]
        Dashed = 2,
        // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
        DashDot = 3,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Careful = 4
    }

    /// <summary>
    /// Magnet side. Undefined = 0 is the default for an unset field.
    /// </summary>
    public enum MagnetPosition
    {
        Undefined = 0,
        Top = 1,
        Bottom = 2,
    }

    /// <summary>
    /// Quality level for 3D marking processing. Default = 0 is the value of an unset field.
    /// </summary>
    public enum Mark3DProcessQuality
    {
        Default = 0,
        Low = 1,
        High = 2,
    }

    /// <summary>
    /// Kind of view a matrix belongs to. Unknown = 0 is the default.
    /// </summary>
    public enum MatrixObjectType
    {
        Unknown = 0,
        DeformationView = 1,
        ModelView = 2,
    }

    /// <summary>
    /// How incoming metadata is combined with what is already held. Add = 0 is the default when
    /// nothing is specified.
    /// </summary>
    public enum MetadataHandlingMode
    {
        Add = 0,
        Merge = 1,
        // Other-version mode that 082's Treatment_Import links metadata with (replaces the value held); own value (chosen).
        Overwrite = 2,
    }

    /// <summary>
    /// Type of a stored metadata value. Undefined = 0 is the default for an unset field.
    /// </summary>
    public enum MetadataValueType
    {
        Undefined = 0,
        Numeric = 1,
        DateTime = 2,
        Xml = 3,
        String = 4,
        // Other-version type that 082's Treatment_Import links as its string value; own value (chosen).
        Boolean = 5,
    }

    /// <summary>
    /// Position of a scrap piece within a nested bar. Unknown = 0 is the default.
    /// </summary>
    public enum NestedScrapType
    {
        Unknown = 0,
        FrontScrap = 1,
        BackScrap = 2,
        InterScrap = 3,
    }

    /// <summary>
    /// Reference point for an origin. The values start at 1, so a zero or unset field matches no
    /// named member. Default = 2 is a named member and is not the zero value.
    /// </summary>
    public enum OriginType
    {
        TopMiddle = 1,
        Default = 2,
        BottomMiddle = 3,
        TopLeft = 4,
        MiddleLeft = 5,
        BottomLeft = 6,
        TopRight = 7,
        MiddleRight = 8,
        BottomRight = 9,
        // Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
        Center = 10,
        MiddleStart = 11,
        // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
        Bottom = 12,
        Web = 13,
        Top = 14,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Left_middle_inside = 15,
        Left_middle_middle = 16,
        Left_middle_outside = 17,
        Middle_middle_inside = 18,
        Middle_middle_middle = 19,
        Middle_middle_outside = 20,
        Right_middle_middle = 21,
        Right_middle_outside = 22,
        // Other-version names that 121 (WA.DraneRa.Export) reads; no part gives their values: chosen.
        FaceAndFrontStop = 23,
        XOriginTopSideEndScrap = 24,
        // Other-version name that 116's PartUtils (Transformations' default origin) reads: chosen.
        rotatedFromCad = 25, // chosen
        // Other-version member that 116's NordaVan export sets on its parts; own value.
        FrontLeftBottom = 26, // chosen
        // Other-version members that 116's Valsaro and Meba exports name; own values.
        TipStart = 27, // chosen
        GARLAVEL = 28, // chosen
        // Other-version members that 116's Danobat export takes its origin at; own values.
        MiddlePoint = 29, // chosen
        PointFaceA = 30, // chosen
        PointFaceD = 31, // chosen
        Fingerlift = 32, // chosen
        // Other-version members that 116's Garvefen export takes a part's origin at (by section: L/R, H, the others); own values.
        WorkstationTransition = 33, // chosen
        WsC_Clamping = 34, // chosen
        Ws1_Out = 35, // chosen
        // Other-version members that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) takes its origin at; own values.
        Bottom_flange_right = 36, // chosen
        Bottom_flange_left = 37, // chosen
    }
}
