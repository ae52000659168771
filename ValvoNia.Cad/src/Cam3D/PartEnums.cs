using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Side of a part a break is applied on. Unknown = 0 is the default.
    /// </summary>
    public enum PartBreakSide
    {
        Unknown = 0,
        Front = 1,
        Back = 2,
        // Other-version members that NormeLin.Plm (NestBar_Row) names; own values (chosen).
        First = 3,
        Second = 4,
        // Sides named by NormeLin.Plm's PartPb and PartBreak folders (another version); own values (chosen).
        None,
        Top,
        Down,
        RIGHT,
        Side1,
        Side2,
        Undefine,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Left = 12,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        Web = 13,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        Flanges = 14,
        // Other-version member: the right break that Jalvavel.Processes.Plm's RotateHelper (082, Minosse) takes beside Left; own value (chosen).
        Right = 15,
        // Other-version member that 116's NordaVan export tests; own value.
        Bottom = 16, // chosen
        // Other-version members that 116's ZalmeTix export tests its breaks' side with; own values.
        TopSide = 17, // chosen
        BottomSide = 18, // chosen
        // Other-version member that 116's Valsaro export tells a flange break by; own value.
        Flange = 19, // chosen
        // Other-version members that 116's Danobat export tells its inner and end breaks by; own values.
        Interior = 20, // chosen
        End = 21, // chosen
        // Other-version member that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) tells a start break by; own value.
        Start = 22, // chosen
    }

    /// <summary>
    /// Where a break applies. Both = 3 is its own value, not Web | Flange combined as flags, even
    /// though 1 | 2 also equals 3.
    /// </summary>
    public enum PartBreakType
    {
        Unknown = 0,
        Web = 1,
        Flange = 2,
        Both = 3,
        // Other-version name that ValvoNia.Cn (193, SetupHelper) reads, with a value of its own.
        Free_Angle = 4,
        // Other-version names that NormeLin.Plm (030: Part_Row.UpdateCutting.cs) reads; no part gives their values: chosen.
        FlangeAngle = 5,
        Line = 6,
        WebAndFlangeAngle = 7,
        WebAngle = 8,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        ByStandAlone = 9,
        // Other-version member that 116's Valsaro export tells a start break by; own value.
        Start = 10, // chosen
        // Other-version members: the horizontal and S-shaped cut breaks that Jalvavel.Processes.Plm's CheckPartProcess (082) adds for the machine test and sorts; own values (chosen).
        Horizontal_Cut = 11,
        S_Shape_Cut = 12,
        // Other-version member that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) gives its start break; own value.
        Normal = 13, // chosen
        // Other-version member: the break by which 116's Velsato TDK writer (ExportTDK.Affranch2) picks its part track tool; own value (chosen).
        Part = 14,
    }

    /// <summary>
    /// Chamfer side, with None = 0 as the default.
    /// </summary>
    public enum PartChamferSide
    {
        [TradKeyWordAttribute("Aucun")]
        None = 0,
        [TradKeyWordAttribute("Haut")]
        Top = 1,
        [TradKeyWordAttribute("Bas")]
        Bottom = 2,
        /// <summary>Named by Jalvavel.Fnc (FncConverter.GetBevelAttributes, another version); own values.</summary>
        Outter = 3,
        Inner = 4,
        // Other-version members that NormeLin.Plm (CamChamfer_Row) names; own value (chosen).
        ExtFaceOpen = 5,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Front = 6,
        Back = 7,
        // Other-version sides that 141's ChamferSelector and GeometryEditor give a chamfer (Droite/Gauche there); own values (chosen).
        Right = 8,
        Left = 9,
        // Other-version sides that 059's Ixrevio import gives the chamfers it makes from its header tool codes; own values (chosen).
        FirstSide = 10,
        Plain = 11,
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        NearEdge,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Exterior,
    }

    /// <summary>
    /// Part chamfer shape. The members 1 to 9 have the same names in the same order as
    /// ChamferModificationType, which uses implicit values. Members 0 to 9 of the two enums have
    /// equal numbers, but ChamferModificationType adds Suppression = 10, which has no match here.
    /// </summary>
    public enum PartChamferType
    {
        [TradKeyWordAttribute("Aucun")]
        Unknown = 0,
        [TradKeyWordAttribute("V")]
        V = 1,
        [TradKeyWordAttribute("Y")]
        Y = 2,
        [TradKeyWordAttribute("X")]
        X = 3,
        [TradKeyWordAttribute("K")]
        K = 4,
        [TradKeyWordAttribute("Jprep")]
        JPrep = 5,
        [TradKeyWordAttribute("BevelPrep")]
        BevelPrep = 6,
        [TradKeyWordAttribute("YPrep")]
        YJPrep = 7,
        [TradKeyWordAttribute("KR")]
        KR = 8,
        /// <summary>
        /// Display keyword "VariableBevel" differs from the "Variable" used by
        /// ChamferModificationType.
        /// </summary>
        [TradKeyWordAttribute("VariableBevel")]
        Variable = 9,
        /// <summary>Named by Jalvavel.Fnc (FncConverter.GetBevelAttributes, another version); own values.</summary>
        Simple = 10,
        Partial = 11,
        HollCut = 12,
        TripleCut = 13,
        PunchReduction = 14,
        // Other-version names that NormeLin.Plm (030: Part_Row.SetMarkProcess.cs, Part_Row.ToPartChamferType.cs) reads; no part gives their values: chosen.
        BackChamfer = 15,
        CHAMFER = 16,
        Countersink = 17,
        DoubleChamfer = 18,
        Fill = 19,
        LowerChamfer = 20,
        Radius = 21,
        Three_D = 22,
        UpperChamfer = 23,
        Ws = 24,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        KRPrep = 25,
        SevenTwo = 26,
        Symmetric = 27,
        // Other-version names of the drafter's chamfer shapes and gussets that 141's ChamferSelector and GeometryEditor offer; no part gives their values: chosen.
        Circulaire = 28,
        Classique = 29,
        ClassiqueReduit = 30,
        DemiParabolique = 31,
        Parabolique = 32,
        ChanfreinInterne = 33,
        SimpleGousset = 34,
        DoubleGousset = 35,
        HeelGousset = 36,
        // Other-version shape that 059's Ixrevio import gives its BT and C tool chamfers; own value (chosen).
        Scarf = 37,
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        Bevel,
        ContouredBevel,
        Bearing,
        Custom,
        OxyCutHeel,
        OxyCutBevel,
        OxyCutCountersink,
        Rebate,
        Bilinear,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        FlatLeftRight,
        FlatRectangle,
        FlatRight,
        FlatSingle_Roller,
        FlatTwoAngles,
        FlatTwoAnglesOneHeel,
        InwardsTapping,
        OutwardsTapping,
        Rectangular,
        UExtern,
    }

    /// <summary>
    /// Contour cutting process. Undefined = 0 is the default.
    /// </summary>
    public enum PartContourProcess
    {
        Undefined = 0,
        Oxycutting = 1,
        Plasma = 2,
        PlasmaHD = 3,
        Milling = 4,
        Notch = 5,
        Shear = 6,
        // Process named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
        Thermal,
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        SCRIBING,
        SCRIBING_CUTTING,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Chamfer,
        MillingByTumblerTool,
        UP,
    }

    /// <summary>
    /// Contour kind. Outline = 0 is the default, so an unset field reads as an outer contour.
    /// </summary>
    public enum PartContourType
    {
        Outline = 0,
        Inline = 1,

        /// <summary>Named only by CCam.GetMinFlangeLength, a piece of another version; nothing in this version sets it.</summary>
        Mark = 2,
        // Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
        Internal = 3,
        // Other-version names that NormeLin.Plm (030: Cam3DNestBarRowManager.cs, Part_Row.UpdateDrilling.cs) reads; no part gives their values: chosen.
        InternalAndExternal = 4,
        InternalContour = 5,
        // Other-version members that NormeLin.Plm (NestingExtensions) names; own value (chosen).
        CutOut = 6,
        // Type named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
        In,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Outlines = 8,
        Cuts = 9,
        Detail = 10,
        input = 11,
        outside = 12,
        // Other-version names that ElnoRa.Graphics (169: BarNestingPreviewWorkUnitRensaren2D) compares entity data with; no part gives their values: chosen.
        FACE = 13,
        INTERNAL = 14,
        // Other-version names that 082's Pni Extensions (ToPniContourList/ToPartContourList) reads and sets; no part gives their values: chosen.
        None = 15,
        UnderCut = 16,
        // Other-version member that 059's Ixrevio import picks the cut contour of a part by; own value (chosen).
        Cut = 17,
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        Tool,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Chamfer,
        Hole,
        Inner,
        Out,
        ProfileContour,
        // Other-version member that 116's Tallalor export (Export.SetToolingContourPart) takes a plate's section outline from; own value (chosen).
        Sawing,
    }

    /// <summary>
    /// Coping selection. All = 0 is the default, so an unset field selects every kind.
    /// </summary>
    public enum PartCopingType
    {
        All = 0,
        OldCoping = 1,
        Macro = 2,
        Notch = 3,
        Leadcut = 4,
        Milling = 5,
    }

    /// <summary>
    /// Node kind in a deformation. Unknown = 0 is the default.
    /// </summary>
    public enum PartDeformationNodeType
    {
        Unknown = 0,
        StartExtrusion = 1,
        EndExtrusion = 2,
        FoldingNode = 3,
        // 017 ExportCAM3D (chosen)
        Start = 4,
        Mid = 5,
        Stop = 6
    }

    /// <summary>
    /// Deformation state with only two values. GraphicsItemDeformationState adds Both for display
    /// purposes.
    /// </summary>
    public enum PartDeformationState
    {
        Undeformed = 0,
        Deformed = 1,
        // 017 ExportCAM3D (chosen)
        Folded = 2,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        Flat = 3,
        Curved = 4,
        Morphed = 5,
        Done = 6,
    }

    /// <summary>
    /// Detailed error kinds. The display keyword gives the message shown for each kind.
    /// </summary>
    public enum PartDetailedErrorType
    {
        [TradKeyWordAttribute("ERREUR INCONNUE")]
        Unknown = 0,
        /// <summary>
        /// System uses the same keyword as Unknown, so the two display identically.
        /// </summary>
        [TradKeyWordAttribute("ERREUR INCONNUE")]
        System = 1,
        [TradKeyWordAttribute("ERREUR LECTURE XML")]
        DataSource = 2,
        [TradKeyWordAttribute("ERREUR MODELISATION 3D")]
        Modeling = 3,
        [TradKeyWordAttribute("GEOMETRIE INVALIDE")]
        InvalidGeometry = 4,
        [TradKeyWordAttribute("PLAN PIECE INVALIDE")]
        InvalidPlane = 5,
        [TradKeyWordAttribute("USINAGE PROFONDEUR NULLE")]
        NullDepth = 6,
        [TradKeyWordAttribute("MARQUAGE TEXTE VIDE")]
        EmptyText = 7,
        [TradKeyWordAttribute("PERCAGE DIAMETRE NUL")]
        NullDiameter = 8,
        [TradKeyWordAttribute("USINAGE EN DEHORS DU CONTOUR")]
        OutOfContour = 9,
        [TradKeyWordAttribute("USINAGE SITUE SUR UN AUTRE")]
        InsideToolingContour = 10,
        [TradKeyWordAttribute("USINAGE NON AUTORISE")]
        NotAllowed = 11,
        [TradKeyWordAttribute("USINAGE EN BORDURE DU CONTOUR")]
        OnContourEdge = 12,
        [TradKeyWordAttribute("USINAGE TROP PRES DU BORD")]
        TooCloseFromEdge = 13,
        [TradKeyWordAttribute("USINAGE INTERSECTION AVEC UN AUTRE")]
        ToolingIntersection = 14,
        [TradKeyWordAttribute("ERREUR CONTROLE MINOSSE")]
        Minosse = 15,
        [TradKeyWordAttribute("USINAGE LARGEUR NULLE")]
        NullOffset = 16,
        [TradKeyWordAttribute("ERREUR CONTROLE JARRET")]
        HaunchError = 17,
        [TradKeyWordAttribute("MACROS INCOMPATIBLES")]
        IncompatibleMacro = 18,
        [TradKeyWordAttribute("MACROS EN DOUBLON")]
        DuplicateMacro = 19,
        /// <summary>
        /// The keyword is null, so no fixed text is attached to Message.
        /// </summary>
        [TradKeyWordAttribute(null)]
        Message = 20,
        [TradKeyWordAttribute("ERREUR DE PARAMETRES")]
        SawingMacroParameter = 21,
        // Details named by NormeLin.Plm's PartPb and PartBreak folders (another version); own values (chosen).
        None,
        BadCornerInPaired,
        // Other-version member that 082 MacroAndCutChecker reports a coping or milling macro's undercut by; own value (chosen).
        Undercut
    }

    /// <summary>
    /// Origin of a part error. Unknown = 0 is the default.
    /// </summary>
    public enum PartErrorSourceType
    {
        Unknown = 0,
        Tooling = 1,
        Geometry = 2,
        Modeling = 3,
        // Sources named by NormeLin.Plm's PartPb and PartBreak folders (another version); own values (chosen).
        MODEL,
        // 017 ExportCAM3D (chosen)
        Part = 5,
        Profile = 6,
        Material = 7,
        Assembly = 8,
        Project = 9
    }

    /// <summary>
    /// Part error category, with explicit values from 0 to 22.
    /// </summary>
    public enum PartErrorType
    {
        UnknownError = 0,
        PartError = 1,
        ContourError = 2,
        HoleError = 3,
        ScribingError = 4,
        MarkingError = 5,
        MacroError = 6,
        MillingError = 7,
        NotchError = 8,
        MillingMacroError = 9,
        SawingMacroError = 10,
        UnknownProfileError = 11,
        PartDimensionError = 12,
        PartMaterialError = 13,
        PartDeformationError = 14,
        PartGeometryError = 15,
        BooleanPart = 16,
        PolyBeam = 17,
        PartTypeError = 18,
        Wraping = 19,
        Cambering = 20,
        Shortening = 21,
        Folding = 22,
        // Kinds named by NormeLin.Plm's PartPb and PartBreak folders (another version); own values (chosen).
        None,
        FinalPath,
        StrategyList,
        MachiningException,
        Dictionnary,
        ProductionData,
        CamUnknowPart,
        CamErrorPart,
        CamWarningPart,
        CamWarningUnknowPart,
        // 017 ExportCAM3D (chosen)
        NoDimensions = 33,
        ConicalAngle = 34,
        NeutralFiber = 35,
        BooleanAdd = 36,
        UnknownElementType = 37,
        UnknownMaterials = 38,
        UnknownSecType = 39,
        PartOutsideTheProject = 40
    }

    /// <summary>
    /// Fold shape. Unknown = 0 is the default.
    /// </summary>
    public enum PartFoldType
    {
        Unknown = 0,
        Straight = 1,
        Rounded = 2,
        Angled = 3,
        // Other-version members that NormeLin.Plm (FoldingParameters_Table) names; own value (chosen).
        None = 4,
        // Type named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
        Fold,
        // 017 ExportCAM3D (chosen)
        Compression = 6,
        Not_defined = 7,
        FOLD_TYPE_MIN = 8,
        FOLD_TYPE_MID = 9,
        FOLD_TYPE_MAX = 10
    }

    /// <summary>
    /// Hole outline shape, with explicit values. Unknown = 0 is the default.
    /// </summary>
    public enum PartHoleGeometry
    {
        Unknown = 0,
        Rectangle = 1,
        Circle = 2,
        Slotted = 3,
        Trapezoid = 4,
        RectangularBanana = 5,
        SlottedBanana = 6,
        Mortise = 7,
        Point = 8,
        Cone = 9,
        Spring = 10,
        Triangle = 11,
        // Other-version names that NormeLin.Plm (030: Part_Row.UpdateDrilling.cs, PrivoVik3DPartHoleExtensions.cs) reads; no part gives their values: chosen.
        DoubleSlotted = 12,
        External = 13,
        Hole = 14,
        Hollow = 15,
        IShaped = 16,
        Round = 17,
        RoundFlat = 18,
        Slot = 19,
        Square = 20,
        Web = 21,
        WeldClearance = 22,
        // Other-version members that NormeLin.Plm (NestDetViewTable) names; own values (chosen).
        FinalDrilling = 23,
        Mould = 24,
        NativeDrilling = 25,
        ThroughVirtualDrilling = 26,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Oval = 27,
        // Other-version member that 082's DrillingPartTimeCalc (TimeCalculation) names; no part gives its value: chosen.
        Base = 28,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        Elliptical = 29,
        // 017 ExportCAM3D (chosen)
        Obround = 30,
        // Other-version members that 166 (Ralnenex export) names; own values (chosen).
        Free = 31,
        Slot_Mark_Line = 32,
        Outer_Machining = 33,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        None = 34,
        Path = 35,
        Hexagon = 36,
        StartRail = 37,
        MiddleRail = 38,
        EndRail = 39,
        CloseRail = 40,
        // Other-version member that 116's NordaVan export skips; own value.
        Mouse = 41, // chosen
        // Other-version member that 116's Valsaro export tells its pointing holes by; own value.
        Pointing = 42, // chosen
        // Other-version members that 116's VelsatoABCM tools tell apart; own values.
        Cylindrical = 48, // chosen
        Conical = 43, // chosen
        // Other-version members that 053's MEF tooling screen (Production/FormToolingForMefManager) tells contour and chamfer shapes by; own values.
        _long = 44, // chosen
        one_point_five_corner = 45, // chosen
        // Other-version members that 116's Geka export and its manual setup tell slotted and rectangular holes by; own values.
        Oblong = 46, // chosen
        Rectangular = 47, // chosen
        // Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
        Free_Hole = 49,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        ArcSlot,
        CounterSinkInverted,
        Drill,
        Point1,
        Single,
        // Other-version member that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) tells its cut holes by; own value (chosen).
        Cut,
        // Other-version member that 116's Tallalor export (Export.AddHoles) writes as a circular hole beside Circle; own value (chosen).
        PartDrilling,
        // Other-version member that 053's nesting preview (CurrentNestingPreview's tool tree) tells a cannon tool's round-and-rectangle hole by; own value (chosen).
        CircleRectangle,
        // Other-version members that Jalvavel.Fnc's hole conversion (131, FncConverter.OtherToFnc) tells cutouts and cut planes by; own values (chosen).
        Cutout,
        Cutting,
        PartitionPlane,
    }

    /// <summary>
    /// Full = 0 is the default for an unset selection status.
    /// </summary>
    public enum PartHoleMatrixSelectionStatus
    {
        Full = 0,
        Partial = 1,
    }

    /// <summary>
    /// Hole matrix layout. Unknown = 0 is the default.
    /// </summary>
    public enum PartHoleMatrixType
    {
        Unknown = 0,
        Rectangle = 1,
        Circle = 2,
    }

    /// <summary>
    /// Absolute = 0 is the default for an unset mode.
    /// </summary>
    public enum PartHoleMode
    {
        Absolute = 0,
        Relative = 1,
    }

    /// <summary>
    /// Front = 0 is the default; there is no unknown member.
    /// </summary>
    public enum PartHoleOptionSide
    {
        Front = 0,
        Back = 1,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Bottom,
        Side2,
    }

    /// <summary>
    /// Extra operation on a hole. Unknown = 0 is the default.
    /// </summary>
    public enum PartHoleOptionType
    {
        Unknown = 0,
        Tapping = 1,
        Countersink = 2,
        Counterbore = 3,
        Deburring = 4,
        // Other-version names that NormeLin.Plm (030: PrivoVik3DPartHoleExtensions.cs) reads; no part gives their values: chosen.
        Chamfer = 5,
        CircularNibbling = 6,
        RoundFlat = 7,
        Thread = 8,
        // Other-version members that NormeLin.Plm (NestDetViewTable) names; own values (chosen).
        Chamfering = 9,
        ChamferingDrilling = 10,
        Sharpening = 11,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        REVIT_IMPORT = 12,
        // Other-version members that Jalvavel.Processes.Plm's time calculation (082 TimeCalculation) reads; own values (chosen).
        BottomHole = 13,
        Drilling = 14,
        RivetDepth = 15,
        None = 16,
        Through = 17,
        // 017 ExportCAM3D (chosen)
        WorkArea = 18,
        // Other-version names that ValvoNia.Services.Cad (055: PartExtensions.AjustAutoMark, EwxConverter) reads; no part gives their values: chosen.
        Step = 19,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        SpotFace,
        Standard,
        StandardDrilling,
        // A hole flagged as cut as a profile (082 DrafterIniFileCreator skips its notch entry); own value (chosen).
        Profil,
        // Other-version member: the slot option that 116's Velsato TDK writer (ExportTDK.AddTool, GetSpeed) slots and speeds apart; own value (chosen).
        Slot,
    }

    /// <summary>
    /// Hole process. Special = 99 sits apart from the sequence 0 to 7, which leaves room for
    /// further processes below it.
    /// </summary>
    public enum PartHoleProcess
    {
        Undefined = 0,
        Pointing = 1,
        Drilling = 2,
        Punching = 3,
        Milling = 4,
        Notch = 5,
        Cutting = 6,
        EndDrilling = 7,
        Special = 99,
        // Other-version names that NormeLin.Plm (030: PrivoVik3DPartHoleExtensions.cs, TrusquinsDiameterManager.cs) reads; no part gives their values: chosen.
        Nibbling = 100,
        NotchCenter = 101,
        Other = 102,
        Oxycutting = 103,
        // Other-version members that NormeLin.Plm (Nestdet_Row, NestDetViewTable) names; own values (chosen).
        NotchSaw = 104,
        QualifiedDrilling = 105,
        ReferencedDrilling = 106,
        UndefinedDrill = 107,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        MARKING = 108,
        NONE = 109,
        // Other-version member that 082's DrillingPartTimeCalc (TimeCalculation) names; no part gives its value: chosen.
        DrillingInPunching = 110,
        // 017 ExportCAM3D (chosen)
        NotMachined = 111,
        Pocket = 112,
        // Other-version member that 116's Valsaro export tells its tail holes by; own value.
        Tail = 113, // chosen
        // Other-version member that 116's Danobat export tells its centring holes by; own value.
        Centring = 114, // chosen
        // Other-version members that 082's part check (CheckPartProcess .CheckToolings, .ApplicationProcess) tells countersinks and double bevels by; own values.
        Countersink = 115, // chosen
        DoubleBevel = 116, // chosen
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        Stamp,
        HRound,
        HRectangular,
        HOval,
        HPolygonal,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        AlesageVerin,
        BendDev,
        BlindHoleFinishing,
        BlindHoleLine,
        BlindHoleRoughing,
        BurnMill,
        BurningHole,
        Drilled,
        HDrill,
        Hole,
        HoleMeasurement,
        MAP_Manuelle,
        NotImportable,
        NotSet,
        Percage_2B,
        SlopedAngle,
        Slot,
        SlotDrilling,
        SpotFaceAndMark,
        SpotFacing,
        TapChipping,
        Taraudage,
        Thermal,
        ThreadMilling,
        ThreadTapping,
        ThroughHoleFinishing,
        ThroughHoleRoughing,
        ThroughRoundHole,
        TrueHole,
        // Other-version member the 4.1.2 R2 drafter (102) names among its milled holes; own value (chosen).
        Blind,
        // Other-version member: the plotted hole 082's HoleProcessResolver gives a hole its workstation plots; own value (chosen).
        Plot,
        // Other-version member that 116's Velsato TDK tooling rows (JalnoRa) run on a head fixed by the format; own value (chosen).
        Polishing,
        // Other-version members that Jalvavel.Fnc's hole conversion (131, FncConverter.OtherToFnc) tells plasma and router cutouts by; own values (chosen).
        Plasma,
        Router,
    }

    /// <summary>
    /// Normal = 0 is the default quality.
    /// </summary>
    public enum PartHoleQuality
    {
        Normal = 0,
        HighDefinition = 1,
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        Calibrate,
        Tapered,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Caroter,
        ExtraMAP2B,
        Flanged,
        Notch,
    }

    /// <summary>
    /// Hole reference level. Undefined = 0 is the default.
    /// </summary>
    public enum PartHoleReference
    {
        Undefined = 0,
        Top = 1,
        Middle = 2,
        Bottom = 3,

        /// <summary>Named only by CamConverter.ConvertPartHoles (reference taken from the plane and shape origin), a piece of another version; nothing in this version sets it.</summary>
        Alternate = 4,
        /// <summary>Named by Jalvavel.Fnc (FncConverter.GetProbingReference, another version); own values.</summary>
        Center = 5,
        Unknown = 6,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        BottomCenterToProfile = 7,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        BottomLeftEdge = 8,
        // 017 ExportCAM3D (chosen)
        Left = 9,
        Right = 10,
        None = 11,
        // Other-version member that 116's Valsaro export measures its holes from; own value.
        InitialPoint = 12, // chosen
        // Other-version member that 116's Danobat export measures its holes from; own value.
        P1 = 13, // chosen
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        CenterPunch,
        External,
        Intern,
        LowerLeft,
        Origine,
        Web,
        // Other-version members that 053's PartHoleRef reads from a part's hole-reference rows (no reference, or the
        // reference-hole size); own values (chosen).
        No = 30,
        M12 = 31,
        M16 = 32,
        M20 = 33,
        // Other-version member that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) measures its holes from; own value.
        PlaneCenter = 34, // chosen
    }

    /// <summary>
    /// Origin of a hole. Undefined = 0 is the default.
    /// </summary>
    public enum PartHoleType
    {
        Undefined = 0,
        Manual = 1,
        Macro = 2,
        ScribingToPointing = 3,
        Probing = 4,
        LeadIn = 5,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        InProfileWeb = 6,
    }
}
