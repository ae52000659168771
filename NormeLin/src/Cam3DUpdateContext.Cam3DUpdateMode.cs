namespace NormeLin
{
    /// <summary>
    /// Type de mise à jour Cam3D
    /// </summary>
    public enum Cam3DUpdateMode
    {
        /// <summary>
        /// Lecture seule
        /// </summary>
        ReadOnly,
        /// <summary>
        /// Manuelle
        /// </summary>
        Manual,
        /// <summary>
        /// Rafraichissement 3D
        /// </summary>
        Refresh3D,
        // Other-version modes that NormeLin.Plm's Cam3D managers and rows name; own values at the end (chosen).
        AddContoursToCurrentFace,
        BmCopy,
        ByOperation,
        Complete,
        DataRowSynchronously,
        DeleteOnlyFromTable,
        Display,
        FORCE,
        FromCam3DTable,
        Full,
        ModelOnly,
        Modification,
        Production,
        ReplaceRowItem,
        Update,
        UpdateFromRow,
        WithValidation,
        // Other-version mode that Jalvavel.Processes.Plm's CheckWeightAreaProcess (082) names; own value at the end (chosen).
        Offline,
        // Other-version mode that Jalvavel.Processes.Plm's PniPrjExporter (082) names; own value at the end (chosen).
        OnlyEntities,
        // Other-version mode that Jalvavel.Processes.Plm's CheckProductionMef (082) loads its nest details' Cam3D with (data only); own value at the end (chosen).
        DataOnly,
        // Other-version mode that Jalvavel.Processes.Plm's ReplaceMaterialProcess (082) updates its parts' statistics in only when needed; own value at the end.
        UpdateStatIfNecessary, // chosen
        // Other-version mode that 057's OdP mapper loads its parts' Cam3D with (asynchronously); own value at the end.
        Asynchronous, // chosen
        // Other-version mode that 053's drafter saves its part with (only the main profile from its Cam3D); own value at the end.
        OnlyMainProfile, // chosen
    };
    /// <summary>
    /// Source des données à charger
    /// </summary>
    public enum Cam3DUpdateDataSource
    {
        /// <summary>
        /// A partir de la base de donnée
        /// </summary>
        GetDataFromDatabase,
        /// <summary>
        /// A partir de la collection de tables
        /// </summary>
        GetDataFromTables
    };

    /// <summary>
    /// Source des données à charger
    /// </summary>
    public enum Cam3DUpdateToolingsSource
    {
        /// <summary>
        /// Indéfini
        /// </summary>
        Undefined,
        /// <summary>
        /// A partir de la base de donnée
        /// </summary>
        GetToolingsFromDatabase,
        /// <summary>
        /// A partir du cam3d
        /// </summary>
        GetToolingsFromCAM,
        // Other-version member that NormeLin.Plm's Cam3DPartManager takes as its default (the part block toolings with their feature tables); own value (chosen).
        partblocktooling,
        // Other-version sources that NormeLin.Plm's Cam3D managers name; own values at the end (chosen).
        Part,
        PartContent,
        Production,
        SP_5,
        SecondaryParts,
        SolinestToolingsEvenIfLinked,
        // Other-version source that Jalvavel.Processes.Plm's CheckWeightAreaProcess (082) names; own value at the end (chosen).
        RegenerateToolings,
        // Other-version sources that Jalvavel.Processes.Plm's Refresh3D (082) and the 3D refresh service (068) name; own values at the end (chosen).
        ProfileTable,
        ProfileIndividualFlag,
        models,
        // The name 082's PartWeightChecker (DataChecker) gives GetToolingsFromDatabase.
        Database = GetToolingsFromDatabase,
        // Other-version sources that Jalvavel.Processes.Plm's part actions, synchronisation, replace processes and post-import
        // (082) name; own values at the end (chosen).
        FromDbObjects,
        PartTool,
        ForceDetection,
        FromUser,
        PlmPartToolingTable,
        REFRESH_PART,
        // Other-version source that 053's drafter saves its part's toolings from; own value at the end.
        Drafter, // chosen
    }

    /// <summary>
    /// Source écrasant le mode de mise à jour Cam3d des items de la pièce
    /// Valable uniquement avec la configuration 1 (Cam3DUpdatePartDependenciesMode)
    /// </summary>
    public enum Cam3DUpdateContextSource
    {
        /// <summary>
        /// Profil parametres de production
        /// </summary>
        Profile,
        /// <summary>
        /// Matière
        /// </summary>
        Material,
        /// <summary>
        /// Traitement
        /// </summary>
        Treatment,
        /// <summary>
        /// Peinture
        /// </summary>
        Painting,
        /// <summary>
        /// Structure d'un projet
        /// </summary>
        ProjectStructure,
        /// <summary>
        /// Element d'un projet
        /// </summary>
        ProjectItem,
        /// <summary>
        /// projet
        /// </summary>
        Part,
        /// <summary>
        /// projet
        /// </summary>
        PartHole,
        /// <summary>
        /// projet
        /// </summary>
        PartHoleOptions,
        /// <summary>
        /// projet
        /// </summary>
        PartBreak,
        /// <summary>
        /// projet
        /// </summary>
        PartContour,
        /// <summary>
        /// projet
        /// </summary>
        PartMarking,
        /// <summary>
        /// projet
        /// </summary>
        PartScribing,
        /// <summary>
        /// projet
        /// </summary>
        PartLeadcut,
        /// <summary>
        /// projet
        /// </summary>
        PartMacro,
        /// <summary>
        /// projet
        /// </summary>
        PartChamfer,
        /// <summary>
        /// projet
        /// </summary>
        PartMilling,
        /// <summary>
        /// projet
        /// </summary>
        PartFold,
        /// <summary>
        /// projet
        /// </summary>
        PartDeformation,
        /// <summary>
        /// projet
        /// </summary>
        PartDeformationItem,
        /// <summary>
        /// projet
        /// </summary>
        PartGraphics,
        /// <summary>
        /// projet
        /// </summary>
        PartPbGeometry,
        /// <summary>
        /// Nesting
        /// </summary>
        Nesting,
        /// <summary>
        /// nestbar
        /// </summary>
        Nestbar,
        /// <summary>
        /// neststk
        /// </summary>
        Neststk,
        /// <summary>
        /// nestdet
        /// </summary>
        Nestdet,
        /// <summary>
        /// NestItem
        /// </summary>
        NestItem,
        /// <summary>
        /// AssemblyItem
        /// </summary>
        AssemblyItem,
        /// <summary>
        /// AssemblyWeld
        /// </summary>
        AssemblyWeld,
        /// <summary>
        /// Toutes les piéces du projet
        /// </summary>
        PartItems,
        /// <summary>
        /// Toutes les piéces du projet
        /// </summary>
        FirstPartItems,
        /// <summary>
        /// PartToolpath
        /// </summary>
        PartToolpath,
        /// <summary>
        /// PartDraft
        /// </summary>
        PartDraft,

        /// <summary>
        /// Toutes les piéces du projet
        /// </summary>
        MainParts,

        /// <summary>
        /// PartFeedbacks
        /// </summary>
        PartFeedbacks,
        /// <summary>
        /// FoldingParameters
        /// </summary>
        FoldingParameters,
        /// <summary>
        /// PartTooling
        /// </summary>
        PartTooling,
        /// <summary>
        /// MaterialType
        /// </summary>
        MaterialType,
        // Other-version table sources that NormeLin.Plm's Cam3D managers load under; own values at the end (chosen).
        Caller,
        Cam3DAssemblyFirstItem,
        Cam3DAssemblyItem,
        Cam3DDrawingsItem,
        Cam3DPart,
        Cam3DPartGraphic,
        Cam3DPreviewInternGuids,
        Cam3DProjects,
        Cam3DWelds,
        DrawingMainPart,
        GetNesboObjectsTable,
        GetNestingTable,
        MaterialTyp,
        MaterialTypes,
        Materials,
        NestDorrevik,
        NestingTable,
        Nestings,
        PartBlockTooling,
        PartContentTable,
        PartDeformationItems,
        PartDeformations,
        PartGroup,
        PartProcessTable,
        PartTable,
        PartToolPath,
        ProductionMonitor,
        Profiles,
        Project,
        ProjectVentilation,
        Table_NestBar,
        Table_NestItem,
        Table_Nestdet,
        Table_Nesting,
        Table_Neststk,
        Treatments,
        VisualisationDrawingAndAssembly,
    };
}
