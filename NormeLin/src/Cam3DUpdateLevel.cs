namespace NormeLin
{
	/// <summary>
	/// Type Cam3DUpdateComponent
	/// </summary>
	public enum Cam3DUpdateLevel
	{
        /// <summary>
        /// Indéfini
        /// </summary>
        Undefined,
        /// <summary>
        /// Element
        /// </summary>
        Item,
		/// <summary>
		/// CAM 
		/// </summary>
		CAM,
		/// <summary>
		/// Graphique
		/// </summary>
		Display,
		/// <summary>
		/// Profil
		/// </summary>
		Profile,
		/// <summary>
		/// Outillage
		/// </summary>
		Toolings,
		/// <summary>
		/// Visuel + outillages
		/// </summary>
		DisplayWithToolings,
        /// <summary>
        /// Outillages cnc
        /// </summary>
        CncToolings,
        /// <summary>
        /// Outillages cnc + feedback
        /// </summary>
        CncToolingsAndFeedback,
        /// <summary>
        /// Outillages cnc full
        /// </summary>
        FullCncToolings,
        /// <summary>
        /// Visuel + longueur de debit + rayon d'outillage
        /// </summary>
        Graphics,
        /// <summary>
        /// Visuel + longueur de debit + rayon d'outillage + rayon d'outillage CNC
        /// </summary>
        DisplayWithCncToolings,
        /// <summary>
        /// Calcul full
        /// </summary>
        Full,
        // Other-version levels that NormeLin.Plm's Cam3D managers and rows name; own values at the end (chosen).
        AddInformations,
        AddReferenceLinear,
        Alarm,
        All,
        AssemblyDisplayItem,
        AssemblyDrawings,
        AssemblyDrawingsItems,
        AssemblyGraphic,
        AssemblyItems,
        AssemblyNestableParts,
        AssemblyPartGraphic,
        AssemblyVentilation,
        AssemblyWeldGraphic,
        BaseData,
        Basic,
        Begin,
        BlockLink,
        Boundings,
        CalculCut,
        Cam3D,
        Cam3DUpdateLevelPartMacroWithSetup,
        ClosedForm,
        Complete,
        Construction,
        Contours,
        CreateAssembly,
        Data,
        DataAndGraphics,
        Detail,
        Diagonal,
        DrawingMainPartsSection,
        End,
        Entities,
        FabDimension,
        FabDimensionRotationLength,
        FullButNoTable,
        FullTable,
        GeneralContoursInfo,
        Geometry,
        GeometryRotationLength,
        GraphicsPreview,
        GrossEstimation,
        Grouping,
        Hole,
        InstanceNesting,
        JustGraphics,
        LIST,
        Level3,
        Light,
        LightMacro,
        Main,
        Material,
        Minuscule,
        Models,
        Nestbar,
        NestbarLink,
        NestingRow,
        NestingTable,
        Operating,
        Optimizing,
        OutlineTurnovers,
        Outlines,
        OutlinesAndOpenings,
        PartialRoundMilling,
        PieceParameters,
        Position,
        Process,
        ProductionStandard,
        ProfileItem,
        Register,
        RotationItem,
        Row,
        Sectors,
        Strips,
        TOOLING,
        Table,
        TableChange,
        TableLoad,
        TableOnly,
        Texture,
        Tooling3D,
        TrusquinDiameterManager,
        Under_PartStructure,
        Ventilation,
        VentilationRotation,
        View,
        // Other-version level that Jalvavel.Processes.Plm's CheckWeightAreaProcess (082) names; own value at the end (chosen).
        UserGeneratedIfDifferent,
        // Other-version levels that Jalvavel.Processes.Plm's part actions, synchronisation, replace processes, Minosse and
        // Rensaren checks, time calculation and automatic marking (082) name; own values at the end (chosen).
        Production1Full,
        UpToDef,
        Tooling_Hole,
        Tooling,
        Ending,
        Eqp,
        Brut,
        AutoInsertPlate,
        LoadPierce,
        OnlyDatas,
        Topology,
        Machining,
        Tooling_Notch_Nri01,
        UpdateProfil,
        UpdateMatiere,
        PartPath,
        Cad3DData,
        UpdateNomenclatures,
        LazyCam3D,
        // Other-version level that 121 (WA.DraneRa.Export) names; own value at the end (chosen).
        Plm,
        // Other-version level that 166 (Ralnenex export, loading only the parts' Cam3D) names; own value at the end (chosen).
        Minimum,
        // Other-version level that 179 (Zenrera job export, loading the parts' project structure) names; own value at the end (chosen).
        ProjectStructure,
        // Other-version levels that 116's DXF export (Autocad2D) loads its plates' Cam3D with (material and profile, commercial data); own values at the end (chosen).
        MaterialProfile,
        MaterialProfileCommercial,
        // Other-version levels that 116's STEP export loads its parts' and assemblies' Cam3D with; own values at the end (chosen).
        ProjectFlipState,
        ProjectFlipStateMachiningDrawing,
        // Other-version level that Jalvavel.Processes.Plm's CheckProductionMef (082) loads its nest details' Cam3D with; own value at the end (chosen).
        ProductionManager,

        // Other-version level that 116's NordaVan export loads its single parts at; own value at the end (chosen).
        Base,
        // Other-version member: the level 116's Zalmeto export loads its parts' CAM3D at; own value.
        Default_7 = 128, // chosen
        // Other-version levels that 116's Danobat export loads its bars' and parts' toolings at; own values.
        BarPartTooling = 129, // chosen
        PartTooling = 130, // chosen
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Motion,
        Nc,
        Part_PartTooling,
        Part_PartTooling_ContourPoint,
        Surfaces,
        // Other-version level that 087's Trumpf export loads its parts' Cam3D at; own value at the end (chosen).
        Part,
        // Other-version level that 053's project viewer loads a project's Cam3D at outside production (its toolings and more); own value at the end (chosen).
        OperationsAndVoices,
        // Other-version levels that 053's base nesting manager loads its nest details' Cam3D at (management data; its standard load beside Full); own values at the end (chosen).
        Management,
        Standard,
        // Other-version levels that 053's linear nesting manager ORs together to load its split nest details' Cam3D
        // (location, contact, state); own values apart so that their OR (444) names no member (chosen).
        NodeLocation = 420,
        NodeContact = 424,
        NodeState = 432,
        // Other-version level that 116's Telsazo export loads its parts' Cam3D at before it writes their programs; own value at the end (chosen).
        Level4And1 = 433,
	}
}
