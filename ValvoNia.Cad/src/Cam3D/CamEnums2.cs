namespace ValvoNia.Cad.Cam3D
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// Kind of CAM3D item. The values are explicit, so members can be reordered without changing
    /// stored numbers. Unknown = 0 is the default for an unset field.
    /// </summary>
    public enum Cam3DItemType
    {
        /// <summary>
        /// Unknown CAM3D item
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Part CAM3D item
        /// </summary>
        Part = 1,
        /// <summary>
        /// Assembly 3D item
        /// </summary>
        Assembly = 2,
        /// <summary>
        /// Nesting 3D item
        /// </summary>
        NestBar = 3,
        /// <summary>
        /// Optimized bar to be CNC machined
        /// </summary>
        OptimizeCutting = 4,
        /// <summary>
        /// Optimized Nest
        /// </summary>
        Neststk = 5,
        /// <summary>
        /// optimized Det
        /// </summary>
        Nestdet = 6,
        /// <summary>
        /// Nesting remain CAM3D item
        /// </summary>
        NestingRemain = 7,
        /// <summary>
        /// Project CAM3D item
        /// </summary>
        Project = 8,
        /// <summary>
        /// Drawing CAM3D item
        /// </summary>
        Drawing = 9,
        /// <summary>
        /// Bench CAM3D item
        /// </summary>
        Bench = 10,
        // Other-version names that NormeLin.Plm (030: Cam3DBenchManager.cs, Cam3DNestBarRowManager.cs, Cam3DNeststkRowManager.cs) reads; no part gives their values: chosen.
        CuttingItem = 11,
        Nestbar = 12,
        NestingStock = 13,
        ProfileBench = 14,
        // Other-version members that NormeLin.Plm (NestbarTable, Neststk_Table) names; own values (chosen).
        CuttingBar = 15,
        Profil = 16,
        // Other-version member that NormeLin.Plm's Drawing_Base_Row gives as its type; own value (chosen).
        Item = 17
    }

    /// <summary>
    /// CAM file data export type
    /// </summary>
    public enum Cam3DType
    {
        /// <summary>
        /// Unknown type of CAM3D file
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Profile file
        /// </summary>
        Profile,
        /// <summary>
        /// Macro file
        /// </summary>
        Macro,
        /// <summary>
        /// Part data for Part creation or update
        /// </summary>
        Part = 3,
        /// <summary>
        /// ASsembly data for Assembly creation or update
        /// </summary>
        Assembly,
        /// <summary>
        /// Datas for Cutting Nesting creation or update
        /// </summary>
        CuttingNesting = 6,
        /// <summary>
        /// Tekla full data export
        /// </summary>
        TeklaModelExport = 7,
        /// <summary>
        /// Tekla minimal data export
        /// </summary>
        TeklaBaseDataExport = 8,
        /// <summary>
        /// Data for creation or update of 4D Tekla model
        /// </summary>
        Tekla4DExport = 9,
        /// <summary>
        /// Datas for Nesting Stock creation or update
        /// </summary>
        NestingStock = 10,
        /// <summary>
        /// Datas for Nesting Part creation or update
        /// </summary>
        NestingPart = 11,
        /// <summary>
        /// IFC export as XML
        /// </summary>
        IfcModelExport = 12,
        /// <summary>
        /// create file from import data
        /// </summary>
        Import = 13,
        /// <summary>
        /// Data for creation or update of several parts at the same time
        /// </summary>
        MultiParts = 14,
        /// <summary>
        /// create file from step data
        /// </summary>
        StepImport = 15,
        /// <summary>
        /// Data for nesing remain creation
        /// </summary>
        NestingRemain = 16,
        /// <summary>
        /// create file from PNI data
        /// </summary>
        PNIImport = 17,
        /// <summary>
        /// Data for project
        /// </summary>
        Project = 18,
        /// <summary>
        /// Data for Drawing
        /// </summary>
        Drawing = 19,
        /// <summary>
        /// Datas creation of several parts extracted from a bench file
        /// </summary>
        BenchParts = 20,
        /// <summary>Types named by Jalvavel.Fnc (FncConverter.ToFnc, another version: the models it converts); own values.</summary>
        som = 21,
        d1 = 22,
        dx = 23,
        // Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
        Cutting = 24,
        // Other-version member that ValvoNia.Services.Cad (055, PartMacroService) names; a value of its own.
        PartMacro = 25,
        // Other-version names that NormeLin.Plm (030: Cam3DBenchManager.cs, Cam3DNestdetRowManager.cs, Cam3DNestingRemainRowManager.cs, Cam3DNeststkRowManager.cs, Cam3DPartRowManager.UpdateCam3D.cs) reads; no part gives their values: chosen.
        Bench = 26,
        Cam = 27,
        NestBar = 28,
        Nester = 29,
        Optimizing = 30,
        // Other-version names that ValvoNia.Services.Cad (055: src/Modeler) sets on the Cam3D item of a CuttingNesting and of an Assembly row.
        CuttingPlan = CuttingNesting,
        Model = Assembly,
        // Other-version name that 121 (WA.DraneRa.Export) reads for a bar nest row's Cam3D (030 builds those as NestBar).
        Bar = NestBar,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        Cad = 31,
        /// <summary>Named by Jalvavel.Interfaces.Feedback's Tekla4D export (100, another version): a model carrying production feedback; no part gives its value (chosen).</summary>
        Production = 32,
        // 017's 4D import: the type of the check file it reads back (chosen)
        CHECK = 33,
        // 116's NCX import: the model that merges the toolpaths of its files (chosen)
        CamByTool = 34,
        // 116's Elrarel import: the model its files are read into (chosen)
        Elrarel = 35,
        // 179's Zenrera job export: the part models it lists (chosen)
        Part3D = 36,
        // 116's CAM3D import: the exporters whose files it opens (Tekla 7, Catia 5, SolidWorks) (chosen)
        MsCam3DTypesTekla7 = 37,
        MsCam3DTypesCatia5 = 38,
        MsCam3DTypesSolidWorks = 39,
        // 116's STEP import screen: the model it builds for a complex part (chosen)
        Step = 40,
        // Other-version members that 116's NordaVan export tells bar nestings and single parts by; own values.
        BarsOptimizing = 41, // chosen
        SingleParts = 42, // chosen
        // Other-version member that 116's ZalmeTix export tells a bar nesting by; own value.
        cCam3dBarNesting = 43, // chosen
        // Other-version members that 116's Valsaro (profile nest bar, profile part) and Meba (bar nesting) exports tell their CAM3D by; own values.
        ProfileNestBar = 44, // chosen
        ProfilePart = 45, // chosen
        BarNesting = 46, // chosen
        // Other-version member that 116's Geka export tells a bar nesting by; own value.
        NestingBar = 47, // chosen
        // Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
        ProjectToOpen = 48,
    }

    /// <summary>
    /// Severity of a check result, with implicit values None = 0, Warning = 1, Error = 2. Code that
    /// compares severities by number relies on this ascending order.
    /// </summary>
    public enum CheckingErrorType
    {
        /// <summary>
        /// Zero value, so an unset severity reads as no problem.
        /// </summary>
        None,
        Warning,
        Error,
    }

}
