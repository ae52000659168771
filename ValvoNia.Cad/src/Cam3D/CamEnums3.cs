using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Version status of a CAM3D file compared with the CAM3D software version
    /// </summary>
    public enum Cam3DFileVersionStatus
    {
        /// <summary>
        /// The current file version is incorrect
        /// </summary>
        Error = 0,
        /// <summary>
        /// The current file version match with the CAM3D software version
        /// </summary>
        Match,
        /// <summary>
        /// The current file version is less than CAM3D software version, but minor version are compatible
        /// </summary>
        MinorLower,
        /// <summary>
        /// The current file version is greater than CAM3D software version, but minor version are compatible
        /// </summary>
        MinorGreater,
        /// <summary>
        /// The current file version is less than CAM3D software version, but major version are not compatible
        /// </summary>
        MajorLower,
        /// <summary>
        /// The current file version is greater than CAM3D software version, but major version are not compatible
        /// </summary>
        MajorGreater,
        // Other-version statuses that 116's CAM3D import tells apart (nothing in this version returns them); own values (chosen).
        Accepted = 6,
        TooRecentForDll = 7,
        TooOldForDll = 8,
        NotThisObjectType = 9,
        NotRecognizedTekla = 10,
        NoExportTeklaVersionReplacedBySP = 11,
        CatiaUnknownOrSerializeNotKnown = 12,
        CouldNotReadTeklaInMemory = 13
    }

    /// <summary>
    /// Parameters defining the necessary cam3d data should contain
    /// </summary>
    public enum Cam3DLevel
    {
        /// <summary>
        /// Export all cam3d data
        /// </summary>
        Full = 0,
        /// <summary>
        /// Export cam3d data for display
        /// </summary>
        Display = 1,
        /// <summary>
        /// Export cam3d data with geometry
        /// </summary>
        Geometry = 2,
        /// <summary>
        /// Export cam3d data with tooling data
        /// </summary>
        Toolings = 3,
        /// <summary>
        /// Export CNC profile data
        /// </summary>
        Profile = 4,   
    }

    /// <summary>
    /// Which service holds the lock on a CAM3D item. None = 0 means unlocked and is the default.
    /// CAM3D = 1 and Graphics = 2 follow from declaration order.
    /// </summary>
    public enum Cam3DLockType
    {
        /// <summary>
        /// Unlocked
        /// </summary>
        None,
        /// <summary>
        /// Locked by CAM3D services
        /// </summary>
        CAM3D,
        /// <summary>
        /// Locked by Graphics services
        /// </summary>
        Graphics
    }

    /// <summary>
    /// Kind of CAM3D object. Default = 0 is the value an unset field takes, and CncPart is
    /// implicitly 1.
    /// </summary>
    public enum Cam3DObjectType
    {
        /// <summary>
        /// Default type
        /// </summary>
        Default = 0,
        /// <summary>
        /// CNC part type
        /// </summary>
        CncPart,
        // The type 186's SolrozoCam drafter parses every part buffer as; a value of its own (chosen).
        Busbar = 2,
        // Other-version members that 082's Pni parts import writes its debug Cam3D files under; own values (chosen).
        Project = 3,
        Database = 4,
        // Other-version member that 116's CAM3D import opens its files as; own value (chosen).
        MsObjectType_Check = 5,
        // Other-version member that 053's affair screen saves, writes and reloads its exported Cam3D files with (every object); own value (chosen).
        All = 6,
    }

    /// <summary>
    /// Tables of DB CAM3D
    /// </summary>
    public enum Cam3DTable
    {
        /// <summary>
        /// Tooling data
        /// </summary>
        Tooling = 0,
        /// <summary>
        /// Contour data
        /// </summary>
        Contour,
        /// <summary>
        /// Break data
        /// </summary>
        Break,
        /// <summary>
        /// Hole data
        /// </summary>
        Hole,
        /// <summary>
        /// Hole option data
        /// </summary>
        HoleOptions,
        /// <summary>
        /// Marking data
        /// </summary>
        Marking,
        /// <summary>
        /// Scribing data
        /// </summary>
        Scribing,
        /// <summary>
        /// Leadcut data
        /// </summary>
        Leadcut,
        /// <summary>
        /// Macro data
        /// </summary>
        Macro,
        /// <summary>
        /// Chamfer data
        /// </summary>
        Chamfer,
        /// <summary>
        /// Milling data
        /// </summary>
        Milling,
        /// <summary>
        /// Fold data
        /// </summary>
        Fold,
        /// <summary>
        /// Deformation data
        /// </summary>
        Deformation,
        /// <summary>
        /// DeformationItem data
        /// </summary>
        DeformationItem,
        /// <summary>
        /// GeometryError data
        /// </summary>
        GeometryError,
        /// <summary>
        /// Toolpath data
        /// </summary>
        ToolPath
    }

    /// <summary>
    /// Status of the CAM3D item
    /// </summary>
    public enum CamConversionStatus
    {
        /// <summary>
        /// The CAM3D item currently doesn't have 3D data
        /// </summary>
        Empty = 0,
        /// <summary>
        /// The CAM3D item has been processed and converted
        /// </summary>
        Converted,
        /// <summary>
        /// The CAM3D item couldn't be processed because it is not managed for conversion
        /// </summary>
        NotManagedForConversion,
          /// <summary>
        /// The CAM3D item couldn't be processed because an error occured during conversion
        /// </summary>
        InError,
        /// <summary>
        ///The CAM3D item couldn't be processed because its profile is not manage in database
        /// </summary>
        NotManagedInDatabase
    }

    /// <summary>
    /// Enumerates camMacro technologies
    /// </summary>
    public enum CamMacroTechnology
    {
        /// <summary>
        /// Indéfini
        /// </summary>
        [TradKeyWordAttribute("Indefini")]
        Unknown = 0,
        /// <summary>
        /// Oxycoupage
        /// </summary>
        [TradKeyWordAttribute("Oxycoupage")]
        Oxycutting = 1,
        /// <summary>
        /// Plasma
        /// </summary>
        [TradKeyWordAttribute("Plasma")]
        Plasma = 2,
        /// <summary>
        /// Traçage
        /// </summary>
        [TradKeyWordAttribute("Scribing")]
        Scribing = 3,
        /// <summary>
        /// Leadcuts
        /// </summary>
        [TradKeyWordAttribute("Leadcuts")]
        Leadcuts = 4,
        /// <summary>
        /// Fraisage
        /// </summary>
        [TradKeyWordAttribute("Fraisage")]
        Milling = 5,
        /// <summary>
        /// Ne pas usiner
        /// </summary>
        [TradKeyWordAttribute("Ne pas usiner")]
        DoNotUsi = 6,
        /// <summary>
        /// Transformation
        /// </summary>
        [TradKeyWordAttribute("Transformation")]
        Transform = 7,
        // Other-version names that NormeLin.Plm (030: Part_Row.UpdateMacro.cs) reads; no part gives their values: chosen.
        Bending = 8,
        Deburring = 9,
        Laser2D = 10,
        Leadcut = 11,
        None = 12,
        Punch = 13,
        Tapping = 14
    }

    /// <summary>
    /// La liste des types de modifications des préparations.
    /// </summary>
    public enum ChamferModificationType
    {
        /// <summary>
        /// Aucun.
        /// </summary>
        [TradKeyWordAttribute("Aucun")]
        Unknown,
        /// <summary>
        /// Préparation en V.
        /// </summary>
        [TradKeyWordAttribute("V")]
        V,
        /// <summary>
        /// Préparation en Y.
        /// </summary>
        [TradKeyWordAttribute("Y")]
        Y,
        /// <summary>
        /// Préparation en X.
        /// </summary>
        [TradKeyWordAttribute("X")]
        X,
        /// <summary>
        /// Préparation en K.
        /// </summary>
        [TradKeyWordAttribute("K")]
        K,
        /// <summary>
        /// Préparation en J.
        /// </summary>
        [TradKeyWordAttribute("Jprep")]
        JPrep,
        /// <summary>
        /// Préparation en demi K.
        /// </summary>
        [TradKeyWordAttribute("BevelPrep")]
        BevelPrep,
        /// <summary>
        /// Préparation en demi J.
        /// </summary>
        [TradKeyWordAttribute("YPrep")]
        YJPrep,
        /// <summary>
        /// Préparation en KR.
        /// </summary>
        [TradKeyWordAttribute("KR")]
        KR,
        /// <summary>
        /// Variable
        /// </summary>
        [TradKeyWordAttribute("Variable")]
        Variable,
        /// <summary>
        /// suppression
        /// </summary>
        [TradKeyWordAttribute("Suppression")]
        Suppression,
        // Other-version names that NormeLin.Plm (030: Part_Row.ToPartChamferType.cs) reads; no part gives their values: chosen.
        BackChamfer = 11,
        Countersink = 12,
        DoubleChamfer = 13,
        Fill = 14,
        LowerChamfer = 15,
        Radius = 16,
        Three_D = 17,
        UpperChamfer = 18,
        Ws = 19
    }

    /// <summary>
    /// List of ExtendedAnalysis actions
    /// </summary>
    public enum ContourAnalysisAction
    {
        /// <summary>
        /// Run the contour analysis
        /// </summary>
        [TradKeyWordAttribute("Lancer analyse")]
        RunAnalysis,

        /// <summary>
        /// Convert macros into leadcuts
        /// </summary>
        [TradKeyWordAttribute("Conversion macros en leadcuts")]
        ConvertMacrosToLeadcuts,

        /// <summary>
        /// Convert leadcuts into macros
        /// </summary>
        [TradKeyWordAttribute("Conversion leadcuts en macros")]
        ConvertLeadcutsToMacros,

        /// <summary>
        /// Remove the contour analysis
        /// </summary>
        [TradKeyWordAttribute("Supprimer analyse")]
        RemoveAnalysis,
        // Other-version names that NormeLin.Plm (030: Part_Row.UpdateFlatStdProfile.cs) reads; no part gives their values: chosen.
        Contours = 4,
        LeadcutsToMacros = 5,
        MacrosToLeadcuts = 6,
        RemoveContourNumbers = 7,
        // Other-version modes that 053's affair screen runs the contour action in (its repair and simplify buttons); own values (chosen).
        Repair = 8,
        Simplify = 9
    }

    /// <summary>
    /// The type of geometry file which will be used for 3D graphical representations
    /// </summary>
    public enum DefaultCadGeometry
    {
        /// <summary>
        /// Unknown if BRep or CAD file is used
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// BRep CAO file used
        /// </summary>
        BRep,
        /// <summary>
        /// Standard CAO file used
        /// </summary>
        CadFile,
        // 017 ExportCAM3D (chosen)
        Architectural = 3,
        UseCamGeometry = 4,
        // Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
        JointPart = 5,
    }

    /// <summary>
    /// Corner where an erection mark is placed. The values run 0 to 3 in declaration order. Each
    /// value covers two directions (for example "north or east"), so a value does not pin down a
    /// single compass point.
    /// </summary>
    public enum ErectionMarkLocation
    {
        /// <summary>
        /// Au nord ou à l'est
        /// </summary>
        [TradKeyWordAttribute("Nord ou Est")]
        NorthEast = 0,
        /// <summary>
        /// Au nord ou à l'ouest
        /// </summary>
        [TradKeyWordAttribute("Nord ou Ouest")]
        NorthWest,
        /// <summary>
        /// Au sud ou a l'est
        /// </summary>
        [TradKeyWordAttribute("Sud ou Est")]
        SouthEast,
        /// <summary>
        /// Au sud ou à l'ouest
        /// </summary>
        [TradKeyWordAttribute("Sud ou Ouest")]
        SouthWest
    }

    /// <summary>
    /// What an erection mark shows. The values are implicit: Symbol = 0, PartNameMark = 1,
    /// AssemblyNameMark = 2. Symbol is the default.
    /// </summary>
    public enum ErectionMarkSymbol
    {
        /// <summary>
        /// Le symbole
        /// </summary>
        [TradKeyWordAttribute("Symbole")]
        Symbol,
        /// <summary>
        /// Repère secondaire
        /// </summary>
        [TradKeyWordAttribute("Repere secondaire")]
        PartNameMark,
        /// <summary>
        /// Repère principal
        /// </summary>
        [TradKeyWordAttribute("Repere principal")]
        AssemblyNameMark
    }

    /// <summary>
    /// Parts class execution
    /// </summary>
    public enum ExecutionClass
    {
        /// <summary>
        /// Default value, class set in the profile
        /// </summary>
        Default = 0,
        /// <summary>
        /// Execution class 1, without anomalies
        /// </summary>
        Exc1,
        /// <summary>
        /// Execution class 2, with minor anomalies
        /// </summary>
        Exc2,
        /// <summary>
        /// Execution class 3, with major anomalies
        /// </summary>
        Exc3,
        /// <summary>
        /// Execution class 4, not produced
        /// </summary>
        Exc4,
        // 017 ExportCAM3D (chosen)
        NEUTRAL = 5
    }

    /// <summary>
    /// Define the type of geometry contour: outline, inline or path
    /// </summary>
    public enum GeometryContourType
    {
        /// <summary>
        /// External contour
        /// </summary>
        Outline = 0,
        /// <summary>
        /// Internal contour
        /// </summary>
        Inline,
        /// <summary>
        /// Path contour
        /// </summary>
        Path
    }

    /// <summary>
    /// Define the type of link between geometry line and other geometry lines or other parts
    /// </summary>
    public enum GeometryLinkType
    {
        /// <summary>
        /// Geometry line is defined by the deformation part
        /// </summary>
        CreatedFromDeformation = 0,
        /// <summary>
        /// Geometry line is defined by the profile part
        /// </summary>
        CreatedFromProfile,
        /// <summary>
        /// Geometry line is defined by the tooling
        /// </summary>
        CreatedFromTooling,
        /// <summary>
        /// Geometry line is applied to virtually another geometry line or a part
        /// for example: cut an I Beam with a H beam or cut a beam and apply fill color 
        /// </summary>
        GeometryAppliedTo,
        /// <summary>
        /// Geometry line is created by a zone or virtually located on another geometry line or a part
        /// for example: apply cut offset velocity on an H line or locate a 3D value at a specific location 
        /// </summary>
        GeometryLocatedOn
    }


    /// <summary>
    /// Type of graphical object error
    /// </summary>
    public enum GraphicsErrorType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// An error occured during cam3d to CNC conversion
        /// </summary>
        CamConversion,
        /// <summary>
        /// The profile of this part is not managed
        /// </summary>
        ProfileNotManaged,
        /// <summary>
        /// An error occured during deserialization from xml string
        /// </summary>
        XmlDeserialization,
        /// <summary>
        /// An error occured during serialization from  xml string
        /// </summary>
        XmlSerialization,
        /// <summary>
        /// Erorr during PNI or CNI geometric calculation
        /// </summary>
        ProfileDimensionsError,
        /// <summary>
        /// Erorr during tekla export, the Master part is not found
        /// </summary>
        NoMasterPart
    }

    /// <summary>
    /// Current deformation state of the part
    /// </summary>
    public enum GraphicsItemDeformationState
    {
        /// <summary>
        /// Display the undeformed state
        /// </summary>
        Undeformed = 0,
        /// <summary>
        /// Display the current deformation state
        /// </summary>
        Deformed,
        /// <summary>
        /// Display both deformed and undeformed states
        /// </summary>
        Both
    }

    /// <summary>
    /// Define the operation to apply on a group of linked-items
    /// </summary>
    public enum GraphicsItemOperation
    {
        /// <summary>
        /// Unknown operation
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Union, just add group entities
        /// </summary>
        Add,
        /// <summary>
        /// Remove one group to another
        /// </summary>
        Remove,
        /// <summary>
        /// Merge groups together as one group entity
        /// </summary>
        Union,
        /// <summary>
        /// Create a group with groups intersections
        /// </summary>
        Intersection,
        /// <summary>
        /// Remove one group to others group. 
        /// All groups will be updated
        /// </summary>
        MultiRemove,
        /// <summary>
        /// Create a group but with no operation applied on the current entity
        /// </summary>
        NoOperation,
        /// <summary>
        /// Update the current group
        /// </summary>
        Update
    }

    /// <summary>
    /// Define the quality of representation for this graphics item
    /// </summary>
    public enum GraphicsItemPrecision
    {
        /// <summary>
        /// No surface will be shown
        /// </summary>
        None = 0,
        /// <summary>
        /// Low quality of representation, half cylinder for external shape and not shown for internal shape
        /// </summary>
        Low,
        /// <summary>
        /// Medium quality of representation, half cylinder for external and internal shape
        /// </summary>
        Medium,
        /// <summary>
        /// High quality of representation, full cylinder for external and internal shape
        /// </summary>
        High,
    }

    /// <summary>
    /// Type of graphical part object
    /// </summary>
    public enum GraphicsItemType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A part typed as "Profile"
        /// </summary>
        Profile,
        /// <summary>
        /// An entitie typed "BaseOutline"
        /// </summary>
        Outline,
        /// <summary>
        /// An entitie typed "BaseInline"
        /// </summary>
        Inline,
        /// <summary>
        /// An entitie typed "Point"
        /// </summary>
        Origin,
        /// <summary>
        /// An entitie typed "Break"
        /// </summary>
        Break,
        /// <summary>
        /// An entitie typed "Hole"
        /// </summary>
        Hole,
        /// <summary>
        /// An entitie typed "Pointing"
        /// </summary>
        Pointing,
        /// <summary>
        /// An entitie typed "Scribing"
        /// </summary>
        Scribing,
        /// <summary>
        /// An entitie typed "Marking"
        /// </summary>
        Marking,
        /// <summary>
        /// An entitie typed "Scrap"
        /// </summary>
        Scrap,
        /// <summary>
        /// An entitie typed "Pincher"
        /// </summary>
        Pincher,
        /// <summary>
        /// An entitie typed "Leadcut"
        /// </summary>
        Leadcut,
        /// <summary>
        /// An entitie typed "MacroLeadcut"
        /// </summary>
        Macro,
        /// <summary>
        /// An entitie typed "Chamfer"
        /// </summary>
        Chamfer,
        /// <summary>
        /// An entitie typed "BlindHole"
        /// </summary>
        BlindHole,
        /// <summary>
        /// An entitie typed "Hole Option"
        /// </summary>
        HoleOption,

        /// <summary>
        /// An entitie typed "Fold"
        /// </summary>
        FoldLine,
        /// <summary>
        /// An entitie typed "BaseOutline"
        /// </summary>
        BaseOutline,
        /// <summary>
        /// An entitie typed "Pocketing"
        /// </summary>
        Pocketing
    }

    /// <summary>
    /// Enumerates type of legend symbol
    /// </summary>
    public enum GraphicsLegendSymbol
    {
        /// <summary>
        /// Unknown symbol
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Symbol showing a open circle
        /// </summary>
        Circle,
        /// <summary>
        /// Symbol showing a closed circle
        /// </summary>
        FilledCircle,
        /// <summary>
        /// Symbol showing a rectangle
        /// </summary>
        Rectangle,
        /// <summary>
        /// Symbol showing a vertical cross
        /// </summary>
        Cross,
        /// <summary>
        /// Symbol showing a rotated cross
        /// </summary>
        SlantedCross,
        /// <summary>
        /// Symbol showing an oval
        /// </summary>
        Oval
    }

    /// <summary>
    /// Type of graphical level or scope representation
    /// </summary>
    public enum GraphicsLevel
    {
        /// <summary>
        /// Unknown graphics type
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Show only graphics i.e.: objects
        /// </summary>
        Graphics,
        /// <summary>
        /// Show graphics i.e.: objects and items and all entities which belongs to items
        /// </summary>
        Object,
        /// <summary>
        /// Show graphics i.e.: objects and items but don't show entities which belongs to items
        /// </summary>
        Item
    }

    /// <summary>
    /// Type of graphical plate object
    /// </summary>
    public enum GraphicsObjectType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A part for cutting nesting
        /// </summary>
        Part,
        /// <summary>
        /// A plate nested typed "StockBar"
        /// </summary>
        StockBar,
        /// <summary>
        /// A plate nested typed "ScrapBar"
        /// </summary>
        ScrapBar,
        /// <summary>
        /// A part or assembly typed "CncPart"
        /// </summary>
        MasterPart,
        /// <summary>
        /// A part showed in his nesting context 
        /// </summary>
        NestedPlate
    }

    /// <summary>
    /// Type of graphical source entitie
    /// </summary>
    public enum GraphicsSourceType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// An entitie coming from CAM file
        /// </summary>
        CAM,
        /// <summary>
        /// An entitie coming from CAM3D file
        /// </summary>
        CAM3D
    }

    /// <summary>
    /// Type of graphical object
    /// </summary>
    public enum GraphicsType
    {
        /// <summary>
        /// Unknown entitie type
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Created from single plate and his single entities
        /// </summary>
        Part,
        /// <summary>
        /// Created from nested plates and his single entities
        /// </summary>
        BarNesting,
        /// <summary>
        /// Created from Assembly and his yards, plates etc with single entities
        /// </summary>
        Assembly,
        /// <summary>
        /// Created from nested plates and his single entities
        /// </summary>
        PlateNesting
    }
}
