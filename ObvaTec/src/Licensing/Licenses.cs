/*
 * Builds a fixed catalog of license entries, one public static readonly ApplicationLicense per
 * field. Each entry pairs a LicenseValue with a LicenseCategory, and takes its Name and
 * Description from PlaceHolders.Get by numeric id. All entries are created together when the
 * class's static fields are initialized, in the order they appear, so each PlaceHolders.Get call
 * runs once then rather than on every read of a field. Value is not unique across the catalog: two
 * pairs of entries share a LicenseValue, and in each pair the entry marked IsObsolete carries a
 * negative CustomId.
 */
using ObvaTec.Enums;

namespace ObvaTec.Licensing;

/// <summary>
/// Being static, the class has no instances, and every caller reading a field gets the same object;
/// readonly fixes only which object the field refers to, not whether that object's own properties
/// can change. If any initializer fails, for example PlaceHolders.Get throwing for an id, the first
/// access to any field raises TypeInitializationException, and later accesses keep failing the same
/// way for the life of the process.
/// </summary>
public static class Licenses
{
    /// <summary>
    /// One of four entries in LicenseCategory.Special, with NoFeature, Default and Context. Among
    /// the properties set here, the four differ only in Value and in their two text ids.
    /// </summary>
    public static readonly ApplicationLicense HackedFeature = new()
    {
        Value = LicenseValue.Hacked_License,
        Name = PlaceHolders.Get(16664),
        Description = PlaceHolders.Get(16646),
        Category = LicenseCategory.Special
    };

    /// <summary>
    /// IsObsolete and CustomId are left unset here, so they keep whatever defaults
    /// ApplicationLicense gives them. Every entry does the same except MobileShippingManagement and
    /// ExcelStockImport.
    /// </summary>
    public static readonly ApplicationLicense NoFeature = new()
    {
        Value = LicenseValue.No_License,
        Name = PlaceHolders.Get(16695),
        Description = PlaceHolders.Get(16681),
        Category = LicenseCategory.Special
    };

    /// <summary>
    /// The text ids do not follow field order: this Name id (16606) is lower than HackedFeature's
    /// (16664). Ids therefore cannot be worked out from an entry's position and must be edited one
    /// by one.
    /// </summary>
    public static readonly ApplicationLicense Default = new()
    {
        Value = LicenseValue.Default_License,
        Name = PlaceHolders.Get(16606),
        Description = PlaceHolders.Get(16587),
        Category = LicenseCategory.Special
    };

    /// <summary>
    /// Category is set per entry and is not worked out from Value. Here a legacy import value goes
    /// with LegacyInterfaces. The same category holds the legacy export entry further down and the
    /// other Interface_Legacy_ imports, five entries in all.
    /// </summary>
    public static readonly ApplicationLicense TecnometalImport = new()
    {
        Value = LicenseValue.Interface_Legacy_Import_Tecnometal,
        Name = PlaceHolders.Get(16635),
        Description = PlaceHolders.Get(16613),
        Category = LicenseCategory.LegacyInterfaces
    };

    /// <summary>
    /// First of seven FabricationTwoWays entries. Every Value containing a BiDirectional segment
    /// lands in this category, including three entries whose field names end in Export.
    /// </summary>
    public static readonly ApplicationLicense MivifenInterface = new()
    {
        Value = LicenseValue.Interface_Fabrication_BiDirectional_Mivifen,
        Name = PlaceHolders.Get(16535),
        Description = PlaceHolders.Get(16513),
        Category = LicenseCategory.FabricationTwoWays
    };

    /// <summary>
    /// First of six MIS_Interfaces entries. Not every one of them has an MIS segment in its Value;
    /// see Export4D.
    /// </summary>
    public static readonly ApplicationLicense SciaInterface = new()
    {
        Value = LicenseValue.Interface_MIS_SCIA,
        Name = PlaceHolders.Get(16560),
        Description = PlaceHolders.Get(16544),
        Category = LicenseCategory.MIS_Interfaces
    };

    public static readonly ApplicationLicense PniInterface = new()
    {
        Value = LicenseValue.Interface_MIS_PNI,
        Name = PlaceHolders.Get(16465),
        Description = PlaceHolders.Get(16450),
        Category = LicenseCategory.MIS_Interfaces
    };

    /// <summary>
    /// First of nine FabricationExports entries, and each of the nine has a Value starting with
    /// Interface_Fabrication_Export_. The Description id (16414) sits well below the Name id
    /// (16500), so the two ids of a pair are not bound to each other.
    /// </summary>
    public static readonly ApplicationLicense NordaVanExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_NordaVan,
        Name = PlaceHolders.Get(16500),
        Description = PlaceHolders.Get(16414),
        Category = LicenseCategory.FabricationExports
    };

    /// <summary>
    /// Export side only. The import of the same format is a separate entry, StepImport, with its
    /// own Value Interface_Import_CAD_STEP and the CAD_FileImports category.
    /// </summary>
    public static readonly ApplicationLicense StepExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_STEP,
        Name = PlaceHolders.Get(16399),
        Description = PlaceHolders.Get(16443),
        Category = LicenseCategory.FabricationExports
    };

    /// <summary>
    /// Every entry in ApplicationsAndModules has a Value starting with Application_Module_. The
    /// reverse does not hold: ExcelStockImport uses such a Value under another category.
    /// </summary>
    public static readonly ApplicationLicense Palletization = new()
    {
        Value = LicenseValue.Application_Module_Palletization,
        Name = PlaceHolders.Get(16431),
        Description = PlaceHolders.Get(16419),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense DstvExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_DSTV,
        Name = PlaceHolders.Get(17365),
        Description = PlaceHolders.Get(17345),
        Category = LicenseCategory.FabricationExports
    };

    /// <summary>
    /// The explicit type in new ApplicationLicense { ... } builds the same object as the
    /// target-typed new() used by the other fields. DstvImport uses this form too.
    /// </summary>
    public static readonly ApplicationLicense DxfExport = new ApplicationLicense
    {
        Value = LicenseValue.Interface_Fabrication_Export_DXF,
        Name = PlaceHolders.Get(17397),
        Description = PlaceHolders.Get(17378),
        Category = LicenseCategory.FabricationExports
    };

    /// <summary>
    /// Counterpart of the legacy import entry near the top. It has its own Value and shares only
    /// the LegacyInterfaces category with it.
    /// </summary>
    public static readonly ApplicationLicense TecnometalExport = new()
    {
        Value = LicenseValue.Interface_Legacy_Export_Tecnometal,
        Name = PlaceHolders.Get(17303),
        Description = PlaceHolders.Get(17285),
        Category = LicenseCategory.LegacyInterfaces
    };

    public static readonly ApplicationLicense WeldingExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_Welding,
        Name = PlaceHolders.Get(17335),
        Description = PlaceHolders.Get(17316),
        Category = LicenseCategory.FabricationExports
    };

    public static readonly ApplicationLicense Gantry4003Export = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_4003,
        Name = PlaceHolders.Get(17237),
        Description = PlaceHolders.Get(17217),
        Category = LicenseCategory.FabricationExports
    };

    /// <summary>
    /// The only entry whose Category is ERP_ExcelFiles.
    /// </summary>
    public static readonly ApplicationLicense StandardErpInterface = new()
    {
        Value = LicenseValue.Interface_ERP_Standard,
        Name = PlaceHolders.Get(17269),
        Description = PlaceHolders.Get(17254),
        Category = LicenseCategory.ERP_ExcelFiles
    };

    /// <summary>
    /// One of two OtherInterfaces entries, with CustomInterface below. Both have Values starting
    /// with Interface_Other_.
    /// </summary>
    public static readonly ApplicationLicense TtsSimulationInterface = new()
    {
        Value = LicenseValue.Interface_Other_TTS_Simulation,
        Name = PlaceHolders.Get(17167),
        Description = PlaceHolders.Get(17152),
        Category = LicenseCategory.OtherInterfaces
    };

    public static readonly ApplicationLicense CustomInterface = new()
    {
        Value = LicenseValue.Interface_Other_Custom,
        Name = PlaceHolders.Get(17191),
        Description = PlaceHolders.Get(17111),
        Category = LicenseCategory.OtherInterfaces
    };

    public static readonly ApplicationLicense VelsatoInterface = new()
    {
        Value = LicenseValue.Interface_Fabrication_BiDirectional_Velsato,
        Name = PlaceHolders.Get(17094),
        Description = PlaceHolders.Get(17137),
        Category = LicenseCategory.FabricationTwoWays
    };

    public static readonly ApplicationLicense PronestInterface = new()
    {
        Value = LicenseValue.Interface_Fabrication_BiDirectional_Pronest,
        Name = PlaceHolders.Get(17051),
        Description = PlaceHolders.Get(17027),
        Category = LicenseCategory.FabricationTwoWays
    };

    /// <summary>
    /// The field name and Value do not match: Value is Application_Module_Workshop_Assistant. Code
    /// that matches on Value sees that module, whatever the field is called.
    /// </summary>
    public static readonly ApplicationLicense ProductionWaCnc = new()
    {
        Value = LicenseValue.Application_Module_Workshop_Assistant,
        Name = PlaceHolders.Get(17073),
        Description = PlaceHolders.Get(17061),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense Tube3DCutting = new()
    {
        Value = LicenseValue.Application_Module_Tube3D_Cutting,
        Name = PlaceHolders.Get(16974),
        Description = PlaceHolders.Get(16962),
        Category = LicenseCategory.ApplicationsAndModules
    };

    /// <summary>
    /// The Value member is spelled Interface_Import_Cad_Dstv, with Cad in mixed case, unlike the
    /// other CAD import members. A text search for Interface_Import_CAD_ will not find it, although
    /// Category still puts it among the eight CAD_FileImports entries.
    /// </summary>
    public static readonly ApplicationLicense DstvImport = new ApplicationLicense
    {
        Value = LicenseValue.Interface_Import_Cad_Dstv,
        Name = PlaceHolders.Get(17015),
        Description = PlaceHolders.Get(16995),
        Category = LicenseCategory.CAD_FileImports
    };

    public static readonly ApplicationLicense RenrimexExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_Renrimex,
        Name = PlaceHolders.Get(16918),
        Description = PlaceHolders.Get(16958),
        Category = LicenseCategory.FabricationExports
    };

    /// <summary>
    /// Name id 16939 and Description id 19925 are far apart. When texts are changed, each id has to
    /// be checked on its own.
    /// </summary>
    public static readonly ApplicationLicense PythonExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_Python,
        Name = PlaceHolders.Get(16939),
        Description = PlaceHolders.Get(19925),
        Category = LicenseCategory.FabricationExports
    };

    /// <summary>
    /// The field name ends in Export, but Value is a BiDirectional member and Category is
    /// FabricationTwoWays. Filtering by Category groups it with the two-way entries, not with the
    /// exports.
    /// </summary>
    public static readonly ApplicationLicense IxnoLioExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_BiDirectional_Ixnolio,
        Name = PlaceHolders.Get(19908),
        Description = PlaceHolders.Get(19948),
        Category = LicenseCategory.FabricationTwoWays
    };

    /// <summary>
    /// First of three BIM_FileImports entries. Each has a Value starting with
    /// Interface_Import_BIM_.
    /// </summary>
    public static readonly ApplicationLicense IfcImport = new()
    {
        Value = LicenseValue.Interface_Import_BIM_IFC,
        Name = PlaceHolders.Get(19865),
        Description = PlaceHolders.Get(19846),
        Category = LicenseCategory.BIM_FileImports
    };

    /// <summary>
    /// The only FabricationImports entry. It is separate from DstvImport, which uses a different
    /// Value under CAD_FileImports.
    /// </summary>
    public static readonly ApplicationLicense DstvPpImport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Import_DstvPp,
        Name = PlaceHolders.Get(19899),
        Description = PlaceHolders.Get(19877),
        Category = LicenseCategory.FabricationImports
    };

    public static readonly ApplicationLicense SollaVioInterface = new()
    {
        Value = LicenseValue.Interface_MIS_SollaVio,
        Name = PlaceHolders.Get(19799),
        Description = PlaceHolders.Get(19779),
        Category = LicenseCategory.MIS_Interfaces
    };

    public static readonly ApplicationLicense TelsazoExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_Export_TELSAZO,
        Name = PlaceHolders.Get(19823),
        Description = PlaceHolders.Get(19738),
        Category = LicenseCategory.FabricationExports
    };

    public static readonly ApplicationLicense MultiFacilities = new()
    {
        Value = LicenseValue.Application_Module_Multiple_Facilities,
        Name = PlaceHolders.Get(19725),
        Description = PlaceHolders.Get(19712),
        Category = LicenseCategory.ApplicationsAndModules
    };

    /// <summary>
    /// The field name again ends in Export while Value is BiDirectional. It is distinct from the
    /// similarly named export entry above, which uses an Interface_Fabrication_Export_ Value in
    /// FabricationExports.
    /// </summary>
    public static readonly ApplicationLicense NonTelsazoExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_BiDirectional_Non_TELSAZO,
        Name = PlaceHolders.Get(19757),
        Description = PlaceHolders.Get(19668),
        Category = LicenseCategory.FabricationTwoWays
    };

    public static readonly ApplicationLicense NcxImport = new()
    {
        Value = LicenseValue.Interface_Import_CAD_NCX,
        Name = PlaceHolders.Get(19651),
        Description = PlaceHolders.Get(19696),
        Category = LicenseCategory.CAD_FileImports
    };

    public static readonly ApplicationLicense CadViewer = new()
    {
        Value = LicenseValue.Application_Module_CAD_Viewer,
        Name = PlaceHolders.Get(19685),
        Description = PlaceHolders.Get(19609),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense ProjectManager = new()
    {
        Value = LicenseValue.Application_Module_Project_Manager,
        Name = PlaceHolders.Get(19598),
        Description = PlaceHolders.Get(19586),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense ManualSectionNesting = new()
    {
        Value = LicenseValue.Application_Module_Manual_Section_Nesting,
        Name = PlaceHolders.Get(19634),
        Description = PlaceHolders.Get(19617),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense ProductionManager = new()
    {
        Value = LicenseValue.Application_Module_Production_Manager,
        Name = PlaceHolders.Get(19530),
        Description = PlaceHolders.Get(19582),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense SectionNesting = new()
    {
        Value = LicenseValue.Application_Module_Section_Nesting,
        Name = PlaceHolders.Get(19563),
        Description = PlaceHolders.Get(19486),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense SuppliesManagement = new()
    {
        Value = LicenseValue.Application_Module_Supplies,
        Name = PlaceHolders.Get(19470),
        Description = PlaceHolders.Get(19462),
        Category = LicenseCategory.ApplicationsAndModules
    };

    /// <summary>
    /// Has its own Value, Application_Module_Section_Nesting_Light, apart from SectionNesting's, so
    /// the two are separate entries rather than one entry with two names.
    /// </summary>
    public static readonly ApplicationLicense SectionNestingLight = new()
    {
        Value = LicenseValue.Application_Module_Section_Nesting_Light,
        Name = PlaceHolders.Get(19506),
        Description = PlaceHolders.Get(20447),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense AdvancedReports = new()
    {
        Value = LicenseValue.Application_Module_Advanced_Reports,
        Name = PlaceHolders.Get(20425),
        Description = PlaceHolders.Get(20474),
        Category = LicenseCategory.ApplicationsAndModules
    };

    /// <summary>
    /// Shares Value Application_Module_Project_Viewer with ProjectViewer just below. Besides the
    /// text ids, only IsObsolete = true and CustomId = -1039 set it apart. Any lookup keyed on
    /// Value alone meets two entries for this value and needs IsObsolete or CustomId to tell them
    /// apart.
    /// </summary>
    public static readonly ApplicationLicense MobileShippingManagement = new()
    {
        Value = LicenseValue.Application_Module_Project_Viewer,
        Name = PlaceHolders.Get(20457),
        Description = PlaceHolders.Get(20381),
        Category = LicenseCategory.ApplicationsAndModules,
        IsObsolete = true,
        CustomId = -1039
    };

    /// <summary>
    /// The entry for this Value that is not marked obsolete. It leaves IsObsolete and CustomId
    /// unset, as the ordinary entries do.
    /// </summary>
    public static readonly ApplicationLicense ProjectViewer = new()
    {
        Value = LicenseValue.Application_Module_Project_Viewer,
        Name = PlaceHolders.Get(20354),
        Description = PlaceHolders.Get(20405),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense ProductionScheduling = new()
    {
        Value = LicenseValue.Application_Module_Production_Scheduling,
        Name = PlaceHolders.Get(20390),
        Description = PlaceHolders.Get(20313),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense ProductionViewer = new()
    {
        Value = LicenseValue.Application_Module_Production_Viewer,
        Name = PlaceHolders.Get(20291),
        Description = PlaceHolders.Get(20342),
        Category = LicenseCategory.ApplicationsAndModules
    };

    /// <summary>
    /// Has its own Value, Application_Module_Shipping_Management. It does not share a Value with
    /// the obsolete MobileShippingManagement entry, which uses the project-viewer Value.
    /// </summary>
    public static readonly ApplicationLicense ShippingManagement = new()
    {
        Value = LicenseValue.Application_Module_Shipping_Management,
        Name = PlaceHolders.Get(20324),
        Description = PlaceHolders.Get(20248),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense WorkshopMonitoring = new()
    {
        Value = LicenseValue.Application_Module_Workshop_Monitoring,
        Name = PlaceHolders.Get(20228),
        Description = PlaceHolders.Get(20280),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense ProductionFeedback = new()
    {
        Value = LicenseValue.Application_Module_Production_Feedback,
        Name = PlaceHolders.Get(20260),
        Description = PlaceHolders.Get(20184),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense PartManager = new()
    {
        Value = LicenseValue.Application_Module_Part_Manager,
        Name = PlaceHolders.Get(20165),
        Description = PlaceHolders.Get(20217),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense PlateNesting = new()
    {
        Value = LicenseValue.Application_Module_Plate_Nesting,
        Name = PlaceHolders.Get(20203),
        Description = PlaceHolders.Get(20126),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense DxfImport = new()
    {
        Value = LicenseValue.Interface_Import_CAD_DXF,
        Name = PlaceHolders.Get(20112),
        Description = PlaceHolders.Get(20157),
        Category = LicenseCategory.CAD_FileImports
    };

    /// <summary>
    /// Another LegacyInterfaces entry, like the other Interface_Legacy_ imports in this file.
    /// </summary>
    public static readonly ApplicationLicense AtomImport = new()
    {
        Value = LicenseValue.Interface_Legacy_Import_ATOM,
        Name = PlaceHolders.Get(20146),
        Description = PlaceHolders.Get(20130),
        Category = LicenseCategory.LegacyInterfaces
    };

    public static readonly ApplicationLicense PcsImport = new()
    {
        Value = LicenseValue.Interface_Import_CAD_PCS,
        Name = PlaceHolders.Get(20054),
        Description = PlaceHolders.Get(20035),
        Category = LicenseCategory.CAD_FileImports
    };

    /// <summary>
    /// Its Value has an Import segment, yet Category is MIS_Interfaces, not CAD_FileImports.
    /// Grouping follows Category, not the wording of Value.
    /// </summary>
    public static readonly ApplicationLicense StrucadImport = new()
    {
        Value = LicenseValue.Interface_MIS_Import_Strucad,
        Name = PlaceHolders.Get(20088),
        Description = PlaceHolders.Get(20069),
        Category = LicenseCategory.MIS_Interfaces
    };

    public static readonly ApplicationLicense SpdImport = new()
    {
        Value = LicenseValue.Interface_Legacy_Import_SPD,
        Name = PlaceHolders.Get(19990),
        Description = PlaceHolders.Get(19975),
        Category = LicenseCategory.LegacyInterfaces
    };

    public static readonly ApplicationLicense ElrarelImport = new()
    {
        Value = LicenseValue.Interface_Import_CAD_Elrarel,
        Name = PlaceHolders.Get(20028),
        Description = PlaceHolders.Get(20005),
        Category = LicenseCategory.CAD_FileImports
    };

    /// <summary>
    /// Its Category holds two entries: this one and the obsolete entry with CustomId -1061 further
    /// down.
    /// </summary>
    public static readonly ApplicationLicense ExcelImport = new()
    {
        Value = LicenseValue.Interface_Excel,
        Name = PlaceHolders.Get(18902),
        Description = PlaceHolders.Get(18886),
        Category = LicenseCategory.ExcelInterfaces
    };

    public static readonly ApplicationLicense EnelImport = new()
    {
        Value = LicenseValue.Interface_Legacy_Import_ENEL,
        Name = PlaceHolders.Get(18937),
        Description = PlaceHolders.Get(18921),
        Category = LicenseCategory.LegacyInterfaces
    };

    public static readonly ApplicationLicense StepImport = new()
    {
        Value = LicenseValue.Interface_Import_CAD_STEP,
        Name = PlaceHolders.Get(18845),
        Description = PlaceHolders.Get(18825),
        Category = LicenseCategory.CAD_FileImports
    };

    public static readonly ApplicationLicense Dxf3DImport = new()
    {
        Value = LicenseValue.Interface_Import_CAD_DXF3D,
        Name = PlaceHolders.Get(18877),
        Description = PlaceHolders.Get(18856),
        Category = LicenseCategory.CAD_FileImports
    };

    public static readonly ApplicationLicense TeklaImport = new()
    {
        Value = LicenseValue.Interface_Import_BIM_Tekla,
        Name = PlaceHolders.Get(18779),
        Description = PlaceHolders.Get(18758),
        Category = LicenseCategory.BIM_FileImports
    };

    public static readonly ApplicationLicense FabtrolInterface = new()
    {
        Value = LicenseValue.Interface_MIS_Fabtrol,
        Name = PlaceHolders.Get(18809),
        Description = PlaceHolders.Get(18790),
        Category = LicenseCategory.MIS_Interfaces
    };

    /// <summary>
    /// Counted among the six MIS_Interfaces entries even though its Value, Interface_Export_4D, has
    /// no MIS segment.
    /// </summary>
    public static readonly ApplicationLicense Export4D = new()
    {
        Value = LicenseValue.Interface_Export_4D,
        Name = PlaceHolders.Get(18708),
        Description = PlaceHolders.Get(18694),
        Category = LicenseCategory.MIS_Interfaces
    };

    /// <summary>
    /// Shares Value Application_Module_Workshop_Display with WorkshopDisplay just below. It differs
    /// in Category as well as in IsObsolete = true and CustomId = -1061. Code keyed on Value alone
    /// finds two entries with different categories for this value.
    /// </summary>
    public static readonly ApplicationLicense ExcelStockImport = new()
    {
        Value = LicenseValue.Application_Module_Workshop_Display,
        Name = PlaceHolders.Get(18748),
        Description = PlaceHolders.Get(18731),
        Category = LicenseCategory.ExcelInterfaces,
        IsObsolete = true,
        CustomId = -1061
    };

    /// <summary>
    /// The entry for this Value that is not marked obsolete, placed in ApplicationsAndModules like
    /// the other Application_Module_ values.
    /// </summary>
    public static readonly ApplicationLicense WorkshopDisplay = new()
    {
        Value = LicenseValue.Application_Module_Workshop_Display,
        Name = PlaceHolders.Get(18648),
        Description = PlaceHolders.Get(18635),
        Category = LicenseCategory.ApplicationsAndModules
    };

    public static readonly ApplicationLicense Sds2Import = new()
    {
        Value = LicenseValue.Interface_Import_BIM_SDS2,
        Name = PlaceHolders.Get(18682),
        Description = PlaceHolders.Get(18662),
        Category = LicenseCategory.BIM_FileImports
    };

    public static readonly ApplicationLicense CntledAutomationExport = new()
    {
        Value = LicenseValue.Interface_Fabrication_BiDirectional_Cntled_Automation,
        Name = PlaceHolders.Get(18586),
        Description = PlaceHolders.Get(18563),
        Category = LicenseCategory.FabricationTwoWays
    };

    /// <summary>
    /// The last of the seven FabricationTwoWays entries in this file.
    /// </summary>
    public static readonly ApplicationLicense TrumpfInterface = new()
    {
        Value = LicenseValue.Interface_Fabrication_BiDirectional_Trumpf,
        Name = PlaceHolders.Get(18599),
        Description = PlaceHolders.Get(18513),
        Category = LicenseCategory.FabricationTwoWays
    };

    public static readonly ApplicationLicense FncImport = new()
    {
        Value = LicenseValue.Interface_Import_CAD_FNC,
        Name = PlaceHolders.Get(18496),
        Description = PlaceHolders.Get(18541),
        Category = LicenseCategory.CAD_FileImports
    };

    /// <summary>
    /// Fourth and last Special entry. Its Value, Context_Information, does not use the _License
    /// ending of the other three Special values.
    /// </summary>
    public static readonly ApplicationLicense Context = new()
    {
        Value = LicenseValue.Context_Information,
        Name = PlaceHolders.Get(18530),
        Description = PlaceHolders.Get(18455),
        Category = LicenseCategory.Special
    };
}
