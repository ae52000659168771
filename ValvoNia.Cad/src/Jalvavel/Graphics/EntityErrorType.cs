using ValvoNia.Base;
using ValvoNia.Base.Attributes;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Each member carries a TradKeyWord label used as a translatable display text. The numeric
    /// values are explicit, so keep them stable when adding members.
    /// </summary>
    public enum EntityErrorType
    {
        /// <summary>
        /// None is zero, so a default EntityErrorType means no error.
        /// </summary>
        [TradKeyWord("Aucune erreur")]
        None = 0,
        [TradKeyWord("Erreur objet graphique vide")]
        EmptyGraphics = 1,
        [TradKeyWord("Erreur dimensions incorrectes")]
        InvalidDimensions = 2,
        [TradKeyWord("Erreur profil inconnu ou non gere")]
        ProfileNotManaged = 3,
        [TradKeyWord("Erreur conversion CAM")]
        CamConversionError = 4,
        [TradKeyWord("Modelisation annulee")]
        ModelingCancelled = 5,
        [TradKeyWord("Erreur modelisation 3D")]
        ModelingError = 6,
        [TradKeyWord("Erreur operation booleenne")]
        BooleanOperation = 7,
        [TradKeyWord("Erreur calcul maillage")]
        MeshConversion = 8,
        [TradKeyWord("Erreur objet graphique incomplet")]
        PartialGraphics = 9,
        [TradKeyWord("Erreur objet graphique contient des erreurs")]
        PartError = 10,
        [TradKeyWord("Erreur objet graphique invalide")]
        InvalidGraphics = 11,
        [TradKeyWord("Fichier introuvable")]
        CADFileNotFound = 12,
        [TradKeyWord("Fichier invalide")]
        InvalidCADFile = 13,
        /// <summary>
        /// Value 14 is not used; InvalidGeometry is 15. Reusing 14 would give a new meaning to any
        /// number stored or compared as 14.
        /// </summary>
        [TradKeyWord("Geometrie invalide")]
        InvalidGeometry = 15,
        [TradKeyWord("Erreur affichage deformation 3D")]
        DeformationError = 16,
        [TradKeyWord("Erreur analyse entite")]
        AnalysisError = 17,
        [TradKeyWord("Erreur cotation")]
        DimensioningError = 18,
        [TradKeyWord("Pas de dessin 3D pour cette Macro")]
        MacroException = 19,
        // Other-version members that ValvoNia.Services.Cad (055, ProcessSolid) reads as usable geometry; values of their own.
        EndValuesTheSame = 20,
        WrongProfileLength = 21,
        // Other-version names that the previews, drafters and bench viewports of ElnoRa.Graphics (169) raise; no part gives their values: chosen.
        Mkv = 22,
        SolidModelImport = 23,
        EmptyData = 24,
        Read = 25,
        Object = 26,
        Instance = 27,
        Solid = 28,
        UNKNOWN = 29,
        UNEXPECTED = 30,
        IMPORT = 31,
        WrongData = 32,
        NoData = 33,
        NoPart = 34,
        SpecificError = 35,
        NoModel = 36,
        NoPiece = 37,
        ErrorGraphic = 38,
        ProcessingError = 39,
        DrawingNotLoaded = 40,
        ModelerFailure = 41,
        DrawingError = 42,
        WrongEntity = 43,
        NoEntity = 44,
        ReadFailed = 45,
        ObjectTypeUnexpected = 46,
        WrongParameter = 47,
        Exception = 48,
        GraphicNull = 49,
        ReadWorkUnitError = 50,
        Type = 51,
        InvalidData = 52,
        Not_Supported = 53,
        NotDefined = 54,
        UnableWorkEntity = 55,
        UNSPECIFIED = 56,
        PARTDATANOTAVAILABLE = 57,
        MODELERFAILURE = 58,
        Fnc3DViaFile = 59,
        Empty = 60,
        Unknown = 61,
        Reading = 62,
        InvalidType = 63,
        NotExecuted = 64,
        EmptyPart = 65,
        UnknowError = 66,
        KinViewer = 67,
        UnKnown = 68,
        ProgramNotInitialized = 69,
        EngineError = 70,
        Cad3DLoad = 71,
        NoEntities = 72,
        Missing = 73,
        Parts = 74,
        ErrorsOutProcess = 75,
        ComputeFailed = 76,
        Create = 77,
        ExpectObjectTypeBench = 78,
        ExpectObjectEntities = 79,
        ExpectEntityMesh = 80,
        ExpectEntityNoError = 81,
        IncorrectEntityBox = 82,
        // Other-version names that ElnoRa.Graphics (169: ViewportEyeshot pieces, ViewportEyeshotCAD) raises for the errors named above.
        FileNotFound = CADFileNotFound,
        DimensioningCreation = DimensioningError,
        WorkUnitCancelled = ModelingCancelled,
        NoGraphics = EmptyGraphics,
        // Other-version names that ElnoRa.Graphics (169: ViewportEyeshot pieces, ViewportEyeshotCAD) raises; no part gives their values: chosen.
        Draw = 83,
        CanNotCreateEntity = 84,
        ServiceError = 85,
        SnapPointsIdentification = 86,
        ErreurInitGraphicsObject = 87,
        CreateThreadDynamic = 88,
        // Other-version names that ElnoRa.Graphics work units (169: BarNestingPreviewWorkUnitSolid3D, BenchPreviewWorkUnitSolid3D) raise; no part gives their values: chosen.
        GraphicsDatatypeNotMatched = 89,
        Undefined = 90,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        INCORRECT_GRAPHIC_DATA = 91,
        NullEntity = 92,
        // Other-version names that ValvoNia.Services.Cad (055: src/Modeler PartDataComputer, PartPreviewConverter, BarPreviewConverter) reads; no part gives their values: chosen.
        Invalid = 93,
        EmptyProfile = 94,
        ProfileError = 95,
        IntersectionError = 96,
        MillingError = 97,
        DrillingError = 98,
        HolesProfileError = 99,
        HolesToolError = 100,
        WrongToolpath = 101,
        SubToolpath = 102,
        SubToolpathNoScribing = 103,
        ModelingFoldsError = 104,
        ModelingHoleError = 105,
        ModelingToolpathFoldsHoleError = 106,
        ModelingToolpathError = 107,
        LookingDirectionError = 108,
        GraphicsError = 109,
        GraphicsDValueError = 110,
        ProfileInvalid = 111,
        ProfileNotCompatible = 112,
        WebFaceError = 113,
        FlangeFaceError = 114,
        Error = 115,
        ModelingProfileError = 116,
        // Other-version names that Jalvavel.Processes.Plm (082: CadFile ConvertPartToStepFile) reads; no part gives their values: chosen.
        custo0 = 117,
        PartExtra_1_Missing = 118,
        PartExtra_2_Missing = 119,
        InvalidLine3D = 120,
        PartHole_1_BarOrigin_Error = 121,
        PartOffset_1_BarOrigin_Error = 122,
        PartPoints_2_BarOrigin_Error = 123,
        PartPoints_3_2dError = 124,
        PartNotch_1_BarOrigin_Error = 125,
        // Other-version names that Jalvavel.Processes.Plm (082: WebGL ConvertPartToWebGL) reads; no part gives their values: chosen.
        EmptyBarGraphics = 126,
        InvalidBarGraphics = 127,
        InvalidBaseForGraphics = 128,
        InvalidCutGraphics = 129,
        InvalidPartGraphics = 130,
        BarNotInsideProfile = 131,
        CutNotInsidePart = 132,
        ExtrudeError = 133,
        MovingOrCuttingEntities = 134,
        ProfileNoValid = 135,
        SheetNotInProfile = 136,
    }
}
