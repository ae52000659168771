/*
 * Holds the program's settings as process-wide static state: constants for SQL texts, keys and
 * prefixes, and a long run of properties that each read and write one private static field,
 * starting from the defaults in the field initializers. Any caller may set a value and every later
 * reader sees it, since a static class keeps a single copy per application domain. A few members
 * do more than pass a value through. sBaseFolder also derives the base ini path and fills empty
 * update and info folders, and AnalysisFirstDayOfWeek raises an event on change.
 * LargePlatTolerance never reads below 0.0001, DistinctMaterial and DistinctTreatment combine
 * flags per nesting type, and the prefix getters fall back from one unit to the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;
using NLog;

namespace ValvoNia.Base
{
    public static partial class Param
    {
        /// <summary>Line break between the lines of a built SQL text (callers: Part_Factory).</summary>
        public const string CrLf = "\r\n";
        // The setup assistant's database texts. The commit does not hold them: the names of the
        // settings table, its columns and the key of the required-version file are chosen here.
        /// <summary>The key in front of the version in the program's RequiredDBVersion.config.</summary>
        public const string RequiredDBVersion = "RequiredDBVersion=";
        /// <summary>Sets the database version kept in the settings table (parameter @version).</summary>
        public const string CommandChangeVersionDB = "update Local_SDS2.tblSettings set DBVersion = @version";
        /// <summary>Records a workstation's unique computer id and address (parameters @ucid, @endpoint).</summary>
        public const string CommandSetUCId = "if exists (select 1 from Local_SDS2.tblComputers where UCId = @ucid) update Local_SDS2.tblComputers set Endpoint = @endpoint where UCId = @ucid else insert into Local_SDS2.tblComputers (UCId, Endpoint) values (@ucid, @endpoint)";
        /// <summary>The prefix of the table, named after the database, that the setup scripts create.</summary>
        // The report parameter that a report's session GUID is set through (Jalvavel.Edition's Cr1 wrapper); the Cr2 wrapper names it so.
        public const string SESSIONGUID_PARAM_NAME = "InsightRpt_Session_Guid";

        /// <summary>
        /// Being const, this text and the other constants here are copied into each calling
        /// assembly at build time, so a changed value only reaches callers that are rebuilt against
        /// it.
        /// </summary>
        public const string SpIdentityPrefix = "SpIdentity_";
        // Cam3D object-data prefixes and fold metadata keys. The commit does not hold them either:
        // the texts are chosen here.
        /// <summary>The prefix a leadcut puts in front of a curve id that marks an edge curve.</summary>
        public const string ObjCurIdPrefix = "CUR_";
        /// <summary>The prefix in front of a chamfer id on a chamfer edge connector.</summary>
        public const string ObjChaEdgeConnectorPrefix = "CHAEDGE_";
        /// <summary>The metadata key of a fold's rotation angle.</summary>
        public const string PartFoldRotationAngle = "RotationAngle";
        /// <summary>The metadata key of a fold's type.</summary>
        public const string PartFoldType = "FoldType";
        // Names NormeLin.Base (Project_Row, Project_Factory) reads here; another version's; values chosen: each name itself.
        /// <summary>Late-loaded column of a project row: the project name.</summary>
        public const string PROPERTY_PROJECT_NAME_NAME = "PROJECT_NAME_NAME";
        /// <summary>Late-loaded column of a project row: the client name.</summary>
        public const string PROPERTY_CLIENT_NAME = "CLIENT_NAME";
        /// <summary>Late-loaded column of a project row: the country name.</summary>
        public const string PROPERTY_COUNTRY_NAME = "COUNTRY_NAME";
        /// <summary>Table of the project stored procedures.</summary>
        public const string ProjectDataBase = "ProjectDataBase";
        /// <summary>Id field of the project read by id.</summary>
        public const string SpProjectGetById = "SpProjectGetById";
        /// <summary>Id field of the projects read by company id.</summary>
        public const string SpProjectGetAllFieldsByCpyId = "SpProjectGetAllFieldsByCpyId";
        /// <summary>Id field of the projects read by contract id.</summary>
        public const string SpProjectGetByCntId = "SpProjectGetByCntId";
        // Names NormeLin.Plm (LinearNestingList, CamBuilder) reads here; another version's. The macro parameter names are each
        // name itself (chosen); the part-phase and tolerance settings start off (chosen values of their own).
        /// <summary>Names of the haunch parameters of a part macro.</summary>
        public static class ParamKey
        {
            /// <summary>
            /// The value equals the member name letter for letter, with the capital T and capital
            /// H, so any case-sensitive lookup must use exactly this spelling.
            /// </summary>
            public const string THaunch = "THaunch";
            /// <summary>
            /// Keeps the lower-case h of its own spelling, unlike THaunch; prefixing THaunch with a
            /// d would give dTHaunch, which is not this key.
            /// </summary>
            public const string dThaunch = "dThaunch";
        }
        /// <summary>Whether parts are read per phase (CamBuilder's bar export).</summary>
        public static bool GestionPhase { get; set; }
        /// <summary>Which table the tolerance corrections apply to: one of TolOn1, TolOn2, TolOnPart, or 0 for none.</summary>
        public static int TolCorFieldOn { get; set; }
        /// <summary>
        /// TolOn1, TolOn2 and TolOnPart are 1, 2 and 3, so each differs from 0, the value an int
        /// property such as TolCorFieldOn holds until set; a TolCorFieldOn of 0 matches none of
        /// them.
        /// </summary>
        public const int TolOn1 = 1;
        public const int TolOn2 = 2;
        public const int TolOnPart = 3;

	    /// <summary>
	    /// The backing field is declared near the end of the class with an initializer of 0; static
	    /// initializers run before the first access, so this reads 0 until a caller sets it.
	    /// </summary>
	    public static int MefProdTmp
	    {
		    get { return _MefProdTmp; }
		    set { _MefProdTmp = value; }
	    }
	    /// <summary>
	    /// Like MefProdTmp, the backing field is declared at the end of the class and starts at 0.
	    /// </summary>
	    public static int MefApproTmp
	    {
		    get { return _MefApproTmp; }
		    set { _MefApproTmp = value; }
	    }

		/// <summary>
		/// No initializer, so PartGuidSeparator reads null, not an empty string, until set, unlike
		/// the folder and prefix strings below that start as string.Empty.
		/// </summary>
		private static string _PartGuidSeparator;
		private static bool _IgnoreConsolid;
		private static bool _Contract;
		/// <summary>
		/// Starts true while the flags around it start false, so Surface is on until a caller turns
		/// it off.
		/// </summary>
		private static bool _Surface = true;
		/// <summary>
		/// GuidType reads Hexa until set; the other Guid flag, _GestionGuid, starts false.
		/// </summary>
		private static GuidType _GuidType = GuidType.Hexa;
		private static bool _GestionGuid;
		private static bool _bQuantitePlan;
		private static bool _CutSubassToolingAdd;
		private static bool _BreakSubassToolingAdd;
		private static bool _bPreAssemblage;
		private static bool _bPhase;
		private static bool _DisplayToolingCod;
		private static bool _NextTab;
		/// <summary>
		/// Starts true, so bVideSelectionAction is on by default, unlike most flags in this block.
		/// </summary>
		private static bool _bVideSelectionAction = true;
		private static int _UnitRnd;
		private static int _DefTrt;
		private static int _DefFinition;
		private static int _DefNuance;
		/// <summary>
		/// Starts empty, so sBaseFolder's setter skips its side effects if a caller first assigns
		/// an empty string, because the values are already equal. While empty,
		/// CrystalReportsRedistFolder is the relative path "Redist".
		/// </summary>
		private static string _sBaseFolder = string.Empty;
		private static string _BackupFolder = string.Empty;
		/// <summary>
		/// Unit defaults: Unite reads Metrique and UniteDefaut reads true until a caller stores
		/// other values.
		/// </summary>
		private static Unite _Unite = Unite.Metrique;
		private static bool _UniteDefaut = true;
		/// <summary>
		/// MasterAuto starts at PartMasterAuto.Name and Lancement at ParamLancement.Part.
		/// </summary>
		private static PartMasterAuto _MasterAuto = PartMasterAuto.Name;
		private static ParamLancement _Lancement = ParamLancement.Part;
		private static bool _GestionRevision;
		private static bool _GestionLogPiece;
		private static bool _EquivNuance;
		private static bool _EquivProfile;
		private static bool _GestionProduit;
		private static bool _PrintBeforeShopDrawing;
		private static bool _MetDistinctMaterial;
		private static bool _MebDistinctTreatment;
		private static bool _MebDistinctMaterial;
		private static bool _MebRegroupPainting;
		private static bool _MebRegroupTreatment;
		private static bool _MebTreatmentBeforeCut;
		private static string _ProductCatalogCodeFormat = string.Empty;
		private static string _ProductProgarlaVelFormat = string.Empty;
		/// <summary>
		/// Each default profile id starts at -1 rather than 0, so an id never set stays apart from
		/// every id of 0 or more that a caller may store.
		/// </summary>
		private static int _DefaultPrfAutoFlatStdId = -1;
		private static int _DefaultPrfAutoPlateMetricId = -1;
		private static int _DefaultPrfAutoPlateImperialId = -1;
		private static int _DefaultPrfAutoGratingMetricId = -1;
		private static int _DefaultPrfAutoGratingImperialId = -1;
		private static int _DefaultPrfAutoSquarTubeId = -1;
		private static int _DefaultPrfAutoRectTubeId = -1;
		private static int _DefaultPrfAutoRoundTubeId = -1;
		private static int _DefaultPrfAutoCheckerPlateMetricId = -1;
		private static int _DefaultPrfAutoCheckerPlateImperialId = -1;

		private static string _StandardFlatsPrefix = string.Empty;
		/// <summary>
		/// These prefix fields have no initializer and start null; GetGussetPrefix,
		/// GetCheckerPlatePrefix and GetGratingPrefix test them against null to choose the fallback
		/// unit.
		/// </summary>
		private static ProfilePrefix _GussetPrefixMetric;
		private static ProfilePrefix _GussetPrefixImperial;
		private static ProfilePrefix _CheckerPlatePrefixMetric;
		private static ProfilePrefix _CheckerPlatePrefixImperial;
		private static ProfilePrefix _GratingPrefixMetric;
		private static ProfilePrefix _GratingPrefixImperial;
		/// <summary>
		/// The tube prefixes, like StandardFlatsPrefix, start as empty strings, unlike the
		/// ProfilePrefix fields above, which start null.
		/// </summary>
		private static string _SquareTubesPrefix = string.Empty;
		private static string _RectangularTubesPrefix = string.Empty;
		private static string _RoundTubesPrefix = string.Empty;

		/// <summary>
		/// Starts at 3, not 0, so DefDrawingStatus has this value before any caller sets it.
		/// </summary>
		private static int _DefDrawingStatus = 3;
		private static bool _DrawingStatus;
		/// <summary>
		/// MainLanguage reads Langue.ANGLAIS until set.
		/// </summary>
		private static Langue _MainLanguage = Langue.ANGLAIS;
		private static bool _LargePlatTotal;
		/// <summary>
		/// LargePlatPreference reads FlatStdWidthPreference.Minimum until set.
		/// </summary>
		private static FlatStdWidthPreference _LargePlatPreference = FlatStdWidthPreference.Minimum;
		/// <summary>
		/// Starts at 0, but the LargePlatTolerance getter raises anything below 0.0001 to 0.0001,
		/// so the property reads 0.0001 until a larger value is stored.
		/// </summary>
		private static double _LargePlatTolerance;
		private static bool _LargePlatRectangle;
		private static bool _LargePlatRotation;
		private static bool _LargePlatAllRectangle;
		/// <summary>
		/// Width and thickness maxima start at 0; being plain doubles, they stay 0 until set.
		/// </summary>
		private static double _LargePlatLargeurMax;
		private static double _LargePlatEpaisseurMax;

		private static double _WeldThickness;
		private static bool _BreakRemoveFlangeThickness;
		/// <summary>
		/// The four after-assembly flags from here down start true, so drilling, scribing and
		/// marking after assembly are on by default; the flange-thickness flag above starts false.
		/// </summary>
		private static bool _BreakDrillAfterAssembly = true;
		private static bool _CutDrillAfterAssembly = true;
		private static bool _CutScribingAfterAssembly = true;
		private static bool _CutMarkingAfterAssembly = true;
		private static bool _CreateDefaultPlan;
		private static bool _ProfileStrict;
		private static bool _MaterialStrict;
		private static bool _TreatmentStrict;
		private static bool _PaintingStrict;
		private static bool _ProductStrict;
		/// <summary>
		/// The strict flags above and _CncBar start false.
		/// </summary>
		private static bool _CncBar;

		private static bool _Refresh3D;
		private static bool _Refresh3DParts;
		/// <summary>
		/// Starts at -1, not 0, so LastRefresh3DComId has this value before anything has been
		/// recorded in it.
		/// </summary>
		private static int _LastRefresh3DComId = -1;
		private static bool _NestingGroup;

		/// <summary>
		/// ScrapType reads MaxLength until set, while ScrapLength, ScrapPercentage and
		/// MinRemnantAllowed start at 0.
		/// </summary>
		private static ScrapType _ScrapType = ScrapType.MaxLength;
		private static double _ScrapLength;
		private static double _MebTolerance;
		/// <summary>
		/// Starts at 1 while _MebTolerance starts at 0, so MebToleranceT and MebTolerance have
		/// different defaults.
		/// </summary>
		private static double _MebToleranceT = 1;
		private static double _ScrapPercentage;
		private static double _MinRemnantAllowed;

		private static bool _GestionAffaireClient;

		private static bool _MefGestionRevision;
		private static bool _MefManualChecking;
		/// <summary>
		/// Gap defaults: EdgeGap 0.5, HoleGap 0.1 and WorkstationGap 0, each kept as stored with no
		/// range check.
		/// </summary>
		private static double _EdgeGap = 0.5;
		private static double _HoleGap = 0.1;
		private static double _WorkstationGap = 0;
		private static bool _CheckLeadCut;
		private static bool _CheckLeadCutChamfer;
		private static bool _CheckHoles;
		/// <summary>
		/// _CheckDiameterThickness starts at 0 while the substitute value below starts at 13.
		/// </summary>
		private static double _CheckDiameterThickness;
		private static int _CheckHoleDiaThickSubstitute = 13;
		private static bool _CheckTubeHoles;
		private static bool _CheckScribing;
		private static bool _CheckMarking;
		private static bool _CheckTool;
		/// <summary>
		/// CheckToolTolerance reads 0.01 until set.
		/// </summary>
		private static double _CheckToolTolerance = 0.01;
		private static bool _CheckCoping;
		private static bool _CheckMillingMacro;
		private static bool _CheckCut;
		private static bool _CheckFold;
		private static bool _CheckChamfers;
		private static bool _CheckMilling;
		private static string _MinosseFolder = string.Empty;
		private static string _MinosseFolderMillingMacro = string.Empty;
		private static bool _CheckNotch;
		private static bool _CheckHaunch;
		private static bool _CheckPartMultiAss;
		private static string _MinosseFolderNotch = string.Empty;
		private static bool _CheckHolesMinosse;
		private static string _MinosseFolderHoles = string.Empty;
		private static bool _ExportUncheckedPart;
		/// <summary>
		/// _PartChecking starts false and _UpdateNestingStatusByDrawingStatus true, so only the
		/// second is on by default.
		/// </summary>
		private static bool _PartChecking = false;
		private static bool _UpdateNestingStatusByDrawingStatus = true;
		private static RevisionNestingStatusChanged _RevisionNestingStatusChanged = RevisionNestingStatusChanged.No;
		private static bool _AlertPartProduction = false;
		/// <summary>
		/// MefCheckingMode reads CheckAllMef and ProdPriorityMode reads None until set.
		/// </summary>
		private static MefCheckingMode _MefCheckingMode = MefCheckingMode.CheckAllMef;
		private static bool _MefCheckTool = false;
		private static ProdPriorityMode _ProdPriorityMode = ProdPriorityMode.None;
		/// <summary>
		/// MefDefaultPriority reads 99 until set.
		/// </summary>
		private static int _MefDefaultPriority = 99;
		private static string _MefRptCuttingSheet = string.Empty;

		private static bool _GestionSiteDept = false;
		/// <summary>
		/// PackageComponentsView reads Assemblies and PackageAutoNumMode reads Disabled;
		/// PackageMaxLength starts at 0.
		/// </summary>
		private static PackageComponentsView _PackageComponentsView = PackageComponentsView.Assemblies;
		private static PackageAutoNumMode _PackageAutoNumMode = PackageAutoNumMode.Disabled;
		private static double _PackageMaxLength = 0;
		private static bool _PackageManagement = false;

		private static bool _CarriageAutoNum = false;
		private static string _CarriageAutoPrefix = string.Empty;

		private static bool _CheckingProduction = false;
		private static bool _GestionWsMultiExport = false;
		private static bool _GestionAssemblage3D = false;
		private static bool _ElectronicDocumentManagement = false;
		private static string _ElectronicDocumentManagementFolder = string.Empty;
		private static bool _BlueprintManagement = false;
		private static string _ProjectNameSubBar = string.Empty;
		private static bool _WsToolingForGrpFab = false;

		private static bool _GestionNormeEN1090 = false;
		/// <summary>
		/// Starts at -1, not 0, as the default profile ids do.
		/// </summary>
		private static int _DefaultExecutionClassId = -1;

		private static bool _DefaultCodePage = false;
		/// <summary>
		/// CodePage reads CodePage.Default while the DefaultCodePage flag starts false; the two are
		/// separate fields and setting one does not change the other.
		/// </summary>
		private static CodePage _CodePage = CodePage.Default;
		private static int _SpInfoVersion;

		private static bool _UpdateDorrevikNestingLink = false;

		/// <summary>
		/// _AutoForcedSymetrie starts true and _MebAutoManual false.
		/// </summary>
		private static bool _AutoForcedSymetrie = true;
		private static bool _MebAutoManual = false;

		/// <summary>
		/// ArcManagement reads NotAvailable until set.
		/// </summary>
		private static ArchiveManagement _ArcManagement = ArchiveManagement.NotAvailable;

		/// <summary>
		/// Starts null rather than empty, so MefNamePrefix reads null until set.
		/// </summary>
		private static string _MefNamePrefix=null;
		/// <summary>
		/// Nullable and starting true; the getter compares with true, so the property reads true
		/// until set, and the bool setter only ever stores true or false.
		/// </summary>
		private static bool? _MefProjectManagerExport = true;

		/// <summary>
		/// MetTolerance reads 0.1 until set.
		/// </summary>
		private static double _MetTolerance = 0.1;

		private static bool _BundleStock = false;
		private static bool _DrawingReservation = false;
		/// <summary>
		/// Nullable and starting true; read through an equals-true test, as
		/// _MefProjectManagerExport is.
		/// </summary>
		private static bool? _MetDeleteOffcuts= true;

		/// <summary>
		/// Nullable int starting at -1; the getter unwraps it with a fallback of -1, and the int
		/// setter never stores null, so the property reads -1 until a caller stores another id.
		/// </summary>
		private static int? _DefaultMatCodId= -1;

		private static bool _NewProdMod = false;

		private static bool _Display3DUseBReps = false;

		/// <summary>
		/// PlanProjectCriticalDuration reads 3.0 until set.
		/// </summary>
		private static double _PlanProjectCriticalDuration = 3.0;

		/// <summary>
		/// Both scribing flags start true, so scribing on import and on secondaries are on by
		/// default.
		/// </summary>
		private static bool _ComputeScribingOnImport = true;
		private static bool _AddScribingOnSecondaries = true;

		/// <summary>
		/// Raised only from OnAnalysisFirstDayOfWeekChanged, after AnalysisFirstDayOfWeek stores a
		/// value that differs from the old one; handlers get a null sender and EventArgs.Empty.
		/// </summary>
		public static event EventHandler AnalysisFirstDayOfWeekChanged;

		/// <summary>
		/// FbkAlert starts true and FbkAlertDelay at 4.
		/// </summary>
		private static bool _FbkAlert= true;
		private static int _FbkAlertDelay=4;

		/// <summary>
		/// CheckGrugeageToolDiameter reads 20 and the tool code the text shown until set.
		/// </summary>
		private static double _CheckGrugeageToolDiameter = 20;
		private static string _CheckGrugeageToolCode = "000000_TOLERANCE";
		private static bool _QRCodeManagement = false;

		private static bool _CheckGrugeagePlasmaOxy = false;
		private static bool _CheckGrugeagePlasmaOxyAuto = false;

		private static bool _MefRemovedUpdateWorkstation=false;

		private static bool _Welds = false;

		/// <summary>
		/// Both dates start null; as nullable auto-properties they accept null again after being
		/// set.
		/// </summary>
		public static DateTime? MefRemovedBeforeDate { get; set; } = null;
		public static DateTime? ProjectRemovedBeforeDate { get; set; } = null;
		/// <summary>
		/// _SubAssemblyCutToLength starts true and the traceability report id at -1.
		/// </summary>
		private static bool _SubAssemblyCutToLength = true;
		private static int _AnalyseRptTraceabilityId =-1;

	    /// <summary>
	    /// Computed again on each read from the current base folder, so it follows any later change
	    /// to sBaseFolder. With base "C:\Base" it gives "C:\Base\Redist"; with the empty default it
	    /// gives "Redist". If sBaseFolder was set to null, Path.Combine throws
	    /// ArgumentNullException.
	    /// </summary>
	    public static string CrystalReportsRedistFolder => Path.Combine(_sBaseFolder, "Redist");

	    private static string _AnalysExporteFolderTraceability=string.Empty;
		/// <summary>
		/// The nesting report ids start at -1 like the traceability one, and the shop-drawing
		/// export flag starts false.
		/// </summary>
		private static int _AnalyseRptSectionNestingId=-1;
		private static int _AnalyseRptPlateNestingId = -1;
		private static bool _AnalyseExportRptShopDrawing = false;

		private static int _TransmittalReporttId=-1;
		private static string _TransmittalExportFolder=string.Empty;
		/// <summary>
		/// TransmittalLockNumber starts true; the report id starts at -1 and the folder and pattern
		/// strings start empty.
		/// </summary>
		private static bool _TransmittalLockNumber=true;
		private static string _TransmittalNumberPattern = string.Empty;

		/// <summary>
		/// Send2Cloud reads true until set.
		/// </summary>
		private static bool _Send2Cloud=true;

		private static bool _SupervisorAutoRefresh=false;
		/// <summary>
		/// SupervisorAutoRefresh starts false with a delay of 2; the delay is kept whether or not
		/// auto refresh is on.
		/// </summary>
		private static int _SupervisorAutoRefreshDelay=2;
		private static string _UseSpecificDC = string.Empty;

		/// <summary>
		/// ProfileThicknessTolerance reads 0.01 until set.
		/// </summary>
		private static double _ProfileThicknessTolerance = 0.01;

		private static bool _BackWeb = false;
		private static double _GaugeLine = 0;
		/// <summary>
		/// ToolingEdgeGap reads 1 and DefaultMarkingHeight 15; GaugeLine starts at 0.
		/// </summary>
		private static double _ToolingEdgeGap = 1;
		private static int _DefaultMarkingHeight = 15;
		private static bool _MarkingProportionalFont = false;
		/// <summary>
		/// Macro switches: the flags for this macro and robot, oxy, plasma and milling start true,
		/// while fenlavan and notch start false.
		/// </summary>
		private static bool _MacroTelsazo = true;
		private static bool _MacroRobot = true;
		private static bool _MacroFenlavan = false;
		private static bool _MacroOxy = true;
		private static bool _MacroPlasma = true;
		private static bool _MacroMilling = true;
		private static bool _MacroNotch = false;
		/// <summary>
		/// Notch size defaults are 100 and 10; they are kept even while MacroNotch is false.
		/// </summary>
		private static int _MacroNotchWidth = 100;
		private static int _MacroNotchThickness = 10;
		private static bool _NotchAngle = false;
		private static bool _NotchFlat = false;
		private static bool _ContourAnalysis = true;
		private static bool _MacroAnalysis = true;
		/// <summary>
		/// MacroPrecision reads 1 and MacroAngle 0.8 until set.
		/// </summary>
		private static double _MacroPrecision = 1;
		private static double _MacroAngle = 0.8;
		/// <summary>
		/// Written with the Enums qualifier because a property of this class is also named
		/// MacroCopingRadius, with type double; the unqualified name there would mean that
		/// property.
		/// </summary>
		private static Enums.MacroCopingRadius _MacroCoping = Enums.MacroCopingRadius.Straight;
		private static MacroCopingType _MacroCopingType = MacroCopingType.Drilling;
		/// <summary>
		/// This double backs the MacroCopingRadius property and starts at 0; the enum of the same
		/// name is the type of _MacroCoping above.
		/// </summary>
		private static double _MacroCopingRadius = 0;
		/// <summary>
		/// MacroMillingMaxLength reads 250 and MacroNotchAngleMax 45.
		/// </summary>
		private static double _MacroMillingMaxLength = 250;
		private static double _MacroNotchAngleMax = 45;
		/// <summary>
		/// One set instance, created once, is shared by every reader of StartTest; adding to what
		/// the getter returns changes it for all callers until a caller assigns a new set.
		/// </summary>
		private static HashSet<StartTestMessage> _StartTest = new HashSet<StartTestMessage>();
		private static bool _MacroSawMachine = false;
		private static double _MacroSawAngleMax = 45;
		/// <summary>
		/// MacroSawOneCut reads Both and MacroSawAngleMax 45; the saw machine flag starts false.
		/// </summary>
		private static MacroSawOneCut _MacroSawOneCut = MacroSawOneCut.Both;
		private static bool _MacroHaunch = true;
		private static bool _MacroMCut = false;
		private static bool _CutAnalysis = true;
		/// <summary>
		/// CutAngleMin 0.5 and CutAngleMax 60 are kept as given; neither setter checks that min
		/// stays below max.
		/// </summary>
		private static double _CutAngleMin = 0.5;
		private static double _CutAngleMax = 60;
		private static bool _CutSubstitution = false;
		/// <summary>
		/// CutPriority reads Macro and CutPriorityRatio 0.33 while CutSubstitution starts false.
		/// </summary>
		private static CutSubstitutionPriority _CutPriority = CutSubstitutionPriority.Macro;
		private static double _CutPriorityRatio = 0.33;
		private static CutRound _CutRound = CutRound.None;
		private static Leadcut _Leadcut = Leadcut.Leadcut;
		/// <summary>
		/// Leadcut defaults: the Leadcut mode, a precision of 3, analysis on and a minimum angle of
		/// 1.
		/// </summary>
		private static double _LeadcutPrecision = 3;
		private static bool _LeadcutAnalysis = true;
		private static double _LeadcutAngleMin = 1;
		private static double _FaceAnalysis = 0.1;
		/// <summary>
		/// FaceAnalysis starts at 0.1 and MatchingTolerance at 1.
		/// </summary>
		private static double _MatchingTolerance = 1;
		private static bool _ConvertHolesCutting = true;
		/// <summary>
		/// Minimum diameter 40 and length 120 start out together with ConvertHolesCutting on.
		/// </summary>
		private static double _CuttingMinDiameter = 40;
		private static double _CuttingMinLength = 120;
		private static bool _Unpolygonize = true;
		/// <summary>
		/// Unpolygonize starts on with an arc chordal of 0.5 and a curve precision of 0.1.
		/// </summary>
		private static double _UnpolygonizeArcChordal = 0.5;
		private static double _UnpolygonizeCurvePrecision = 0.1;
		/// <summary>
		/// CounterboreProcess reads Milling and BarCatalogPart AllBars; FlatStdAnalysis starts
		/// true.
		/// </summary>
		private static CounterboreProcess _CounterboreProcess = CounterboreProcess.Milling;
		private static bool _FlatStdAnalysis = true;
		private static BarCatalogPart _BarCatalogPart = BarCatalogPart.AllBars;
		private static double _DeltaMebBarInTwo = 0;

		private static string _PlateNestingAppName =string.Empty;
		private static bool _IntenalFaceManagement = false;

		private static string _PrintExportFolder = string.Empty;
		private static bool _PrintExportRename = false;
		/// <summary>
		/// An int rather than a bool, starting at 0.
		/// </summary>
		private static int _PrintExportExcel = 0;

		private static int _FbkLateWarningDelay =0;

		private static bool _Quarantine = false;

		/// <summary>
		/// Both coefficients start at 100, and both weight types start at WeightType.Net.
		/// </summary>
		private static int _ShpWeightCoef = 100;
		private static int _ShpAreaCoef = 100;
		private static WeightType _ShpWeightType = WeightType.Net;
		private static WeightType _CpyWeightType = WeightType.Net;

		/// <summary>
		/// Picks the installer by the bitness of the running process, not of the operating system,
		/// so a 32-bit process on 64-bit Windows gets CrystalRedist.msi. The path comes from
		/// CrystalReportsRedistFolder and changes with sBaseFolder.
		/// </summary>
		public static string GetCrystalReportsRedistPath()
		{
			if (Environment.Is64BitProcess)
			{
				// With base "C:\Base", a 64-bit process gets
				// "C:\Base\Redist\CrystalRedistX64.msi".
				return Path.Combine(CrystalReportsRedistFolder, @"CrystalRedistX64.msi");
			}
			return Path.Combine(CrystalReportsRedistFolder, @"CrystalRedist.msi");
		}

		/// <summary>
		/// Each nesting type has its own flag: Barre uses MebDistinctMaterial, Tole uses
		/// MetDistinctMaterial, and any other type returns false.
		/// </summary>
		public static bool DistinctMaterial(NestingType nestingType)
		{
            // The && pairs bind before ||, so this reads as (Barre and Meb flag) or (Tole and Met
            // flag). With MebDistinctMaterial true and MetDistinctMaterial false, Barre gives true
            // and Tole gives false.
            if (nestingType == NestingType.Barre && MebDistinctMaterial || nestingType == NestingType.Tole && MetDistinctMaterial)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike DistinctMaterial, only Barre can return true; Tole and any other type return
        /// false whatever the flags.
        /// </summary>
        public static bool DistinctTreatment(NestingType nestingType)
        {
            // The result equals MebDistinctTreatment for Barre. No Met treatment flag is read
            // here.
            if (nestingType == NestingType.Barre && MebDistinctTreatment)
            {
                return true;
            }
            return false;
        }

        public static BarCatalogPart BarCatalogPart
        {
            get { return _BarCatalogPart; }
            set { _BarCatalogPart = value; }
        }

        /// <summary>
        /// Stored as given with no range check; it starts at 0.
        /// </summary>
        public static double DeltaMebBarInTwo
        {
            get { return _DeltaMebBarInTwo; }
            set { _DeltaMebBarInTwo = value; }
        }

        public static bool BackWeb
        {
            get { return _BackWeb; }
            set { _BackWeb = value; }
        }

        public static double GaugeLine
        {
            get { return _GaugeLine; }
            set { _GaugeLine = value; }
        }

        public static double ToolingEdgeGap
        {
            get { return _ToolingEdgeGap; }
            set { _ToolingEdgeGap = value; }
        }

        public static int DefaultMarkingHeight
        {
            get { return _DefaultMarkingHeight; }
            set { _DefaultMarkingHeight = value; }
        }

        public static bool MarkingProportionalFont
        {
            get { return _MarkingProportionalFont; }
            set { _MarkingProportionalFont = value; }
        }

        public static bool MacroTelsazo
        {
            get { return _MacroTelsazo; }
            set { _MacroTelsazo = value; }
        }

        public static bool MacroRobot
        {
            get { return _MacroRobot; }
            set { _MacroRobot = value; }
        }

        public static bool MacroFenlavan
        {
            get { return _MacroFenlavan; }
            set { _MacroFenlavan = value; }
        }

        public static bool MacroOxy
        {
            get { return _MacroOxy; }
            set { _MacroOxy = value; }
        }

        public static bool MacroPlasma
        {
            get { return _MacroPlasma; }
            set { _MacroPlasma = value; }
        }

        public static bool MacroMilling
        {
            get { return _MacroMilling; }
            set { _MacroMilling = value; }
        }

        public static bool MacroNotch
        {
            get { return _MacroNotch; }
            set { _MacroNotch = value; }
        }

        public static int MacroNotchWidth
        {
            get { return _MacroNotchWidth; }
            set { _MacroNotchWidth = value; }
        }

        public static int MacroNotchThickness
        {
            get { return _MacroNotchThickness; }
            set { _MacroNotchThickness = value; }
        }

        public static bool NotchAngle
        {
            get { return _NotchAngle; }
            set { _NotchAngle = value; }
        }

        public static bool NotchFlat
        {
            get { return _NotchFlat; }
            set { _NotchFlat = value; }
        }

        public static bool ContourAnalysis
        {
            get { return _ContourAnalysis; }
            set { _ContourAnalysis = value; }
        }

        public static bool MacroAnalysis
        {
            get { return _MacroAnalysis; }
            set { _MacroAnalysis = value; }
        }

        public static double MacroPrecision
        {
            get { return _MacroPrecision; }
            set { _MacroPrecision = value; }
        }

        public static double MacroAngle
        {
            get { return _MacroAngle; }
            set { _MacroAngle = value; }
        }

        public static Enums.MacroCopingRadius MacroCoping
        {
            get { return _MacroCoping; }
            set { _MacroCoping = value; }
        }

        public static MacroCopingType MacroCopingType
        {
            get { return _MacroCopingType; }
            set { _MacroCopingType = value; }
        }

        public static double MacroCopingRadius
        {
            get { return _MacroCopingRadius; }
            set { _MacroCopingRadius = value; }
        }

        public static double MacroMillingMaxLength
        {
            get { return _MacroMillingMaxLength; }
            set { _MacroMillingMaxLength = value; }
        }

        public static double MacroNotchAngleMax
        {
            get { return _MacroNotchAngleMax; }
            set { _MacroNotchAngleMax = value; }
        }

        public static bool MacroSawMachine
        {
            get { return _MacroSawMachine; }
            set { _MacroSawMachine = value; }
        }

        /// <summary>
        /// The setter replaces the shared set, while the getter returns the live instance. Storing
        /// null makes later reads null, and anything enumerating the result would then throw.
        /// </summary>
        public static HashSet<StartTestMessage> StartTest
        {
            get { return _StartTest; }
            set { _StartTest = value; }
        }

        public static double MacroSawAngleMax
        {
            get { return _MacroSawAngleMax; }
            set { _MacroSawAngleMax = value; }
        }

        public static MacroSawOneCut MacroSawOneCut
        {
            get { return _MacroSawOneCut; }
            set { _MacroSawOneCut = value; }
        }

        public static bool MacroHaunch
        {
            get { return _MacroHaunch; }
            set { _MacroHaunch = value; }
        }

        public static bool MacroMCut
        {
            get { return _MacroMCut; }
            set { _MacroMCut = value; }
        }

        public static bool CutAnalysis
        {
            get { return _CutAnalysis; }
            set { _CutAnalysis = value; }
        }

        public static double CutAngleMin
        {
            get { return _CutAngleMin; }
            set { _CutAngleMin = value; }
        }

        public static double CutAngleMax
        {
            get { return _CutAngleMax; }
            set { _CutAngleMax = value; }
        }

        public static bool CutSubstitution
        {
            get { return _CutSubstitution; }
            set { _CutSubstitution = value; }
        }

        public static CutSubstitutionPriority CutPriority
        {
            get { return _CutPriority; }
            set { _CutPriority = value; }
        }

        public static double CutPriorityRatio
        {
            get { return _CutPriorityRatio; }
            set { _CutPriorityRatio = value; }
        }

        public static CutRound CutRound
        {
            get { return _CutRound; }
            set { _CutRound = value; }
        }

        public static Leadcut Leadcut
        {
            get { return _Leadcut; }
            set { _Leadcut = value; }
        }

        public static double LeadcutPrecision
        {
            get { return _LeadcutPrecision; }
            set { _LeadcutPrecision = value; }
        }

        public static bool LeadcutAnalysis
        {
            get { return _LeadcutAnalysis; }
            set { _LeadcutAnalysis = value; }
        }

        public static double LeadcutAngleMin
        {
            get { return _LeadcutAngleMin; }
            set { _LeadcutAngleMin = value; }
        }

        public static double FaceAnalysis
        {
            get { return _FaceAnalysis; }
            set { _FaceAnalysis = value; }
        }

        public static double MatchingTolerance
        {
            get { return _MatchingTolerance; }
            set { _MatchingTolerance = value; }
        }

        public static bool ConvertHolesCutting
        {
            get { return _ConvertHolesCutting; }
            set { _ConvertHolesCutting = value; }
        }

        public static double CuttingMinDiameter
        {
            get { return _CuttingMinDiameter; }
            set { _CuttingMinDiameter = value; }
        }

        public static double CuttingMinLength
        {
            get { return _CuttingMinLength; }
            set { _CuttingMinLength = value; }
        }

        public static bool Unpolygonize
        {
            get { return _Unpolygonize; }
            set { _Unpolygonize = value; }
        }

        public static double UnpolygonizeArcChordal
        {
            get { return _UnpolygonizeArcChordal; }
            set { _UnpolygonizeArcChordal = value; }
        }

        public static double UnpolygonizeCurvePrecision
        {
            get { return _UnpolygonizeCurvePrecision; }
            set { _UnpolygonizeCurvePrecision = value; }
        }

        public static CounterboreProcess CounterboreProcess
        {
            get { return _CounterboreProcess; }
            set { _CounterboreProcess = value; }
        }

        public static bool FlatStdAnalysis
        {
            get { return _FlatStdAnalysis; }
            set { _FlatStdAnalysis = value; }
        }

        /// <summary>
        /// Returns the backing field as stored, so null until a caller sets it.
        /// </summary>
        public static string PartGuidSeparator
        {
            get { return _PartGuidSeparator; }
            set { _PartGuidSeparator = value; }
        }

        public static bool IgnoreConsolid
        {
            get { return _IgnoreConsolid; }
            set { _IgnoreConsolid = value; }
        }

        public static ParamLancement Lancement
        {
            get { return _Lancement; }
            set { _Lancement = value; }
        }

        /// <summary>
        /// Holds the current unit; the Get...Prefix methods do not read it and take their unit as
        /// an argument, defaulting to Metrique.
        /// </summary>
        public static Unite Unite
        {
            get { return _Unite; }
            set { _Unite = value; }
        }

        public static bool UniteDefaut
        {
            get { return _UniteDefaut; }
            set { _UniteDefaut = value; }
        }

        public static bool Contract
        {
            get { return _Contract; }
            set { _Contract = value; }
        }

        public static bool Surface
        {
            get { return _Surface; }
            set { _Surface = value; }
        }
        public static int DefNuance
        {
            get { return _DefNuance; }
            set { _DefNuance = value; }
        }

        public static int DefFinition
        {
            get { return _DefFinition; }
            set { _DefFinition = value; }
        }

        public static int DefTrt
        {
            get { return _DefTrt; }
            set { _DefTrt = value; }
        }

        public static int UnitRnd
        {
            get { return _UnitRnd; }
            set { _UnitRnd = value; }
        }

        public static bool NextTab
        {
            get { return _NextTab; }
            set { _NextTab = value; }
        }

        public static bool DisplayToolingCod
        {
            get { return _DisplayToolingCod; }
            set { _DisplayToolingCod = value; }
        }

        public static bool bPhase
        {
            get { return _bPhase; }
            set { _bPhase = value; }
        }

        // Settings that NormeLin.Plm Part_Factory.GetNestingVentilation (another version's piece) reads: the nesting-task value and
        // id column, the row-limit setting and the debug switch. Nothing in the tree shows where they come from: each throws when reached.
        public static int NestingTaskValue => throw new NotSupportedException("Param.NestingTaskValue: its body did not come with the commit");
        public static string NestingTaskIDName => throw new NotSupportedException("Param.NestingTaskIDName: its body did not come with the commit");
        public static int queryCount => throw new NotSupportedException("Param.queryCount: its body did not come with the commit");
        public static bool Debug => throw new NotSupportedException("Param.Debug: its body did not come with the commit");

        public static bool bPreAssemblage
        {
            get { return _bPreAssemblage; }
            set { _bPreAssemblage = value; }
        }

        public static bool BreakSubassToolingAdd
        {
            get { return _BreakSubassToolingAdd; }
            set { _BreakSubassToolingAdd = value; }
        }

        public static bool CutSubassToolingAdd
        {
            get { return _CutSubassToolingAdd; }
            set { _CutSubassToolingAdd = value; }
        }

        public static bool bQuantitePlan
        {
            get { return _bQuantitePlan; }
            set { _bQuantitePlan = value; }
        }

        public static bool GestionGuid
        {
            get { return _GestionGuid; }
            set { _GestionGuid = value; }
        }

        public static GuidType GuidType
        {
            get { return _GuidType; }
            set { _GuidType = value; }
        }

        /// <summary>
        /// Assigning the same value again does nothing, so the derived folders below are only
        /// touched when the base folder really changes.
        /// </summary>
        public static string sBaseFolder
        {
            get { return _sBaseFolder; }
            set
            {
                if (_sBaseFolder != value)
                {
                    _sBaseFolder = value;
                    // The ini file name is joined to the base folder as a path, so the ini file
                    // lands inside it whether or not the folder ends with a separator; for example,
                    // "C:\Base" or "C:\Base\" with "x.ini" gives "C:\Base\x.ini".
                    Variables.BaseIniFile = Path.Combine(sBaseFolder ?? string.Empty, Path.GetFileName(Variables.LocalIniFile));
                    // The update folder is filled only when empty, so a folder set explicitly is
                    // kept. Once filled from the first base folder, it does not follow later base
                    // folder changes, because it is no longer empty.
                    if (string.IsNullOrEmpty(Variables.UpdateFolder))
                    {
                        // String.Clone returns the same string instance; the cast is needed
                        // because Clone is typed as object.
                        Variables.UpdateFolder = (string)sBaseFolder.Clone();
                    }
                    // Same rule as the update folder: InfoFolder takes the base folder only while
                    // it is still empty.
                    if (string.IsNullOrEmpty(Variables.InfoFolder))
                    {
                        Variables.InfoFolder = (string)sBaseFolder.Clone();
                    }
                }
            }
        }

        /// <summary>
        /// MasterAuto reads PartMasterAuto.Name until set.
        /// </summary>
        public static PartMasterAuto MasterAuto
        {
            get { return _MasterAuto; }
            set { _MasterAuto = value; }
        }

        public static bool PrintBeforeShopDrawing
        {
            get { return _PrintBeforeShopDrawing; }
            set { _PrintBeforeShopDrawing = value; }
        }

        public static bool bVideSelectionAction
        {
            get { return _bVideSelectionAction; }
            set { _bVideSelectionAction = value; }
        }

        public static bool GestionRevision
        {
            get { return _GestionRevision; }
            set { _GestionRevision = value; }
        }

        /// <summary>
        /// Gestion des logs de pièces
        /// </summary>
        public static bool GestionLogPiece
        {
            get { return _GestionLogPiece; }
            set { _GestionLogPiece = value; }
        }

        /// <summary>
        /// Répertoire de backup
        /// </summary>
        public static string BackupFolder
        {
            get { return _BackupFolder; }
            set { _BackupFolder = value; }
        }

        /// <summary>
        /// assortiment: nuance/finition/revêtement
        /// </summary>
        public static bool EquivNuance
        {
            get { return _EquivNuance; }
            set { _EquivNuance = value; }
        }
        /// <summary>
        /// An auto-property, so it starts false and keeps no link to EquivNuance; the two are read
        /// and set separately.
        /// </summary>
        public static bool EquivNuanceDefault { get; set; }

        /// <summary>
        /// Expression added to the operation number (sy_op) in NormeLin.Plm's Fabjob_Factory query; empty adds nothing (other-version member; nothing sets it).
        /// </summary>
        public static string strSyop { get; set; }

        /// <summary>
        /// Site filters added to the WHERE clause of NormeLin.Plm's ShipmentComponentView_Factory part query (sites left out, sites
        /// excluded for a mould order); empty adds nothing (other-version members; nothing sets them).
        /// </summary>
        public static string CveSiteNegYL { get; set; }
        public static string CveSiteNegHA { get; set; }
        public static string CveSiteNegCTF { get; set; }
        public static string CveSiteExclu { get; set; }
        public static string CveSiteExcluMEF { get; set; }

        /// <summary>
        /// Name of the nesting detail table that NormeLin.Plm's Nestdet_Factory (another version) selects from; named after itself (chosen).
        /// </summary>
        public static string TnestDet { get; set; } = "TnestDet";

        /// <summary>
        /// Put before a table-valued parameter inside an IN ( ) filter, as the other list filters of the tree write it (In (Select * From @list)).
        /// </summary>
        public static string SqlFilterInValueConvention { get; set; } = "SELECT * FROM ";

        /// <summary>
        /// gestion des alias des profils
        /// </summary>
        public static bool EquivProfile
        {
            get { return _EquivProfile; }
            set { _EquivProfile = value; }
        }
        /// <summary>
        /// Like EquivNuanceDefault, this and EquivPartialDefault are auto-properties starting
        /// false.
        /// </summary>
        public static bool EquivProfileDefault
        { get; set; }
        public static bool EquivPartialDefault { get; set; }

        /// <summary>
        /// gestion des produits
        /// </summary>
        public static bool GestionProduit
        {
            get { return _GestionProduit; }
            set { _GestionProduit = value; }
        }

        public static string ProductCatalogCodeFormat
        {
            get { return _ProductCatalogCodeFormat; }
            set { _ProductCatalogCodeFormat = value; }
        }

        public static string ProductProgarlaVelFormat
        {
            get { return _ProductProgarlaVelFormat; }
            set { _ProductProgarlaVelFormat = value; }
        }

        /// <summary>
        /// Read by DistinctMaterial for NestingType.Tole.
        /// </summary>
        public static bool MetDistinctMaterial
        {
            get { return _MetDistinctMaterial; }
            set { _MetDistinctMaterial = value; }
        }

        /// <summary>
        /// Read by DistinctTreatment, which returns it for NestingType.Barre.
        /// </summary>
        public static bool MebDistinctTreatment
        {
            get { return _MebDistinctTreatment; }
            set { _MebDistinctTreatment = value; }
        }

        /// <summary>
        /// Read by DistinctMaterial for NestingType.Barre.
        /// </summary>
        public static bool MebDistinctMaterial
        {
            get { return _MebDistinctMaterial; }
            set { _MebDistinctMaterial = value; }
        }

        public static bool MebRegroupPainting
        {
            get { return _MebRegroupPainting; }
            set { _MebRegroupPainting = value; }
        }

        public static bool MebRegroupTreatment
        {
            get { return _MebRegroupTreatment; }
            set { _MebRegroupTreatment = value; }
        }

        public static bool MebTreatmentBeforeCut
        {
            get { return _MebTreatmentBeforeCut; }
            set { _MebTreatmentBeforeCut = value; }
        }

        /// <summary>
        /// Reads -1 until set, as do the other default profile id properties below.
        /// </summary>
        public static int DefaultPrfAutoFlatStdId
        {
            get { return _DefaultPrfAutoFlatStdId; }
            set { _DefaultPrfAutoFlatStdId = value; }
        }

        public static int DefaultPrfAutoPlateMetricId
        {
            get { return _DefaultPrfAutoPlateMetricId; }
            set { _DefaultPrfAutoPlateMetricId = value; }
        }

        public static int DefaultPrfAutoPlateImperialId
        {
            get { return _DefaultPrfAutoPlateImperialId; }
            set { _DefaultPrfAutoPlateImperialId = value; }
        }

        public static int DefaultPrfAutoCheckerPlateMetricId
        {
            get { return _DefaultPrfAutoCheckerPlateMetricId; }
            set { _DefaultPrfAutoCheckerPlateMetricId = value; }
        }

        public static int DefaultPrfAutoCheckerPlateImperialId
        {
            get { return _DefaultPrfAutoCheckerPlateImperialId; }
            set { _DefaultPrfAutoCheckerPlateImperialId = value; }
        }

        public static int DefaultPrfAutoGratingMetricId
        {
            get { return _DefaultPrfAutoGratingMetricId; }
            set { _DefaultPrfAutoGratingMetricId = value; }
        }

        public static int DefaultPrfAutoGratingImperialId
        {
            get { return _DefaultPrfAutoGratingImperialId; }
            set { _DefaultPrfAutoGratingImperialId = value; }
        }

        public static int DefaultPrfAutoSquarTubeId
        {
            get { return _DefaultPrfAutoSquarTubeId; }
            set { _DefaultPrfAutoSquarTubeId = value; }
        }

        public static int DefaultPrfAutoRectTubeId
        {
            get { return _DefaultPrfAutoRectTubeId; }
            set { _DefaultPrfAutoRectTubeId = value; }
        }

        public static int DefaultPrfAutoRoundTubeId
        {
            get { return _DefaultPrfAutoRoundTubeId; }
            set { _DefaultPrfAutoRoundTubeId = value; }
        }


		/// <summary>
		/// convention d'écriture des raidisseurs
		/// </summary>
		public static string StandardFlatsPrefix
		{
			get { return _StandardFlatsPrefix; }
			set { _StandardFlatsPrefix = value; }
		}

		public static ProfilePrefix GussetPrefixMetric
        {
			get { return _GussetPrefixMetric; }
			set { _GussetPrefixMetric = value; }
		}

		public static ProfilePrefix GussetPrefixImperial
        {
            get { return _GussetPrefixImperial; }
			set { _GussetPrefixImperial = value; }
		}

		public static ProfilePrefix CheckerPlatePrefixMetric
        {
			get { return _CheckerPlatePrefixMetric; }
			set { _CheckerPlatePrefixMetric = value; }
		}

		public static ProfilePrefix CheckerPlatePrefixImperial
        {
            get { return _CheckerPlatePrefixImperial; }
			set { _CheckerPlatePrefixImperial = value; }
		}

		public static ProfilePrefix GratingPrefixMetric
        {
			get { return _GratingPrefixMetric; }
			set { _GratingPrefixMetric = value; }
		}

		public static ProfilePrefix GratingPrefixImperial
        {
			get { return _GratingPrefixImperial; }
			set { _GratingPrefixImperial = value; }
		}

		/// <summary>
		/// Returns the prefix for the asked unit, else the other unit's, else null. With only
		/// GussetPrefixImperial set, both Metrique and Imperial get the imperial prefix, and with
		/// neither set both get null. Any other Unite value throws ArgumentOutOfRangeException. The
		/// argument defaults to Metrique, not to the Unite property.
		/// </summary>
		public static ProfilePrefix GetGussetPrefix(Unite unit = Unite.Metrique)
        {
            switch (unit)
            {
                case Unite.Metrique:
                    // Metric asked: metric first, imperial as the fallback.
                    if (GussetPrefixMetric != null)
                    {
                        return GussetPrefixMetric;
                    }
                    else if (GussetPrefixImperial != null)
                    {
                        return GussetPrefixImperial;
                    }
                    else
                    {
                        return null;
                    }
                case Unite.Imperial:
                    // Imperial asked: the order is reversed, imperial first and metric as the
                    // fallback.
                    if (GussetPrefixImperial != null)
                    {
                        return GussetPrefixImperial;
                    }
                    else if (GussetPrefixMetric != null)
                    {
                        return GussetPrefixMetric;
                    }
                    else
                    {
                        return null;
                    }
                default:
                    // Only reached for a Unite value other than the two handled above, such as an
                    // int cast to Unite.
                    throw new ArgumentOutOfRangeException(nameof(unit));
            }
        }

		/// <summary>
		/// Same lookup as GetGussetPrefix on the checker plate pair: asked unit first, then the
		/// other, then null, and any other unit throws.
		/// </summary>
		public static ProfilePrefix GetCheckerPlatePrefix(Unite unit = Unite.Metrique)
        {
            switch (unit)
            {
                case Unite.Metrique:
                    if (CheckerPlatePrefixMetric != null)
                    {
                        return CheckerPlatePrefixMetric;
                    }
                    else if (CheckerPlatePrefixImperial != null)
                    {
                        return CheckerPlatePrefixImperial;
                    }
                    else
                    {
                        return null;
                    }
                case Unite.Imperial:
                    if (CheckerPlatePrefixImperial != null)
                    {
                        return CheckerPlatePrefixImperial;
                    }
                    else if (CheckerPlatePrefixMetric != null)
                    {
                        return CheckerPlatePrefixMetric;
                    }
                    else
                    {
                        return null;
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(unit));
            }
        }

		/// <summary>
		/// Same lookup again on the grating pair; the three methods differ only in the fields they
		/// read.
		/// </summary>
		public static ProfilePrefix GetGratingPrefix(Unite unit = Unite.Metrique)
		{
			switch (unit)
			{
				case Unite.Metrique:
					if (GratingPrefixMetric != null)
					{
						return GratingPrefixMetric;
                    }
                    else if (GratingPrefixImperial != null)
                    {
                        return GratingPrefixImperial;
                    }
					else
					{
						return null;
					}
				case Unite.Imperial:
					if (GratingPrefixImperial != null)
					{
						return GratingPrefixImperial;
					}
                    else if (GratingPrefixMetric != null)
                    {
                        return GratingPrefixMetric;
                    }
					else
					{
						return null;
					}
				default:
					throw new ArgumentOutOfRangeException(nameof(unit));
			}
		}

		public static string SquareTubesPrefix
		{
			get { return _SquareTubesPrefix; }
			set { _SquareTubesPrefix = value; }
		}

        public static string RectangularTubesPrefix
        {
            get { return _RectangularTubesPrefix; }
            set { _RectangularTubesPrefix = value; }
        }
        public static string RoundTubesPrefix
        {
            get { return _RoundTubesPrefix; }
            set { _RoundTubesPrefix = value; }
        }
        /// <summary>
        /// An auto-property starting as an empty string, matching the tube prefixes above.
        /// </summary>
        public static string AlveolarBeam { get; set; } = string.Empty;
        /// <summary>
        /// Reads 3 until set, from its field initializer.
        /// </summary>
        public static int DefDrawingStatus
        {
            get { return _DefDrawingStatus; }
            set { _DefDrawingStatus = value; }
        }

        public static bool DrawingStatus
        {
            get { return _DrawingStatus; }
            set { _DrawingStatus = value; }
        }

		public static Langue MainLanguage
		{
			get { return _MainLanguage; }
			set { _MainLanguage = value; }
		}

		public static bool LargePlatTotal
        {
			get { return _LargePlatTotal; }
			set { _LargePlatTotal = value; }
		}

        public static FlatStdWidthPreference LargePlatPreference
		{
			get { return _LargePlatPreference; }
			set { _LargePlatPreference = value; }
		}

        /// <summary>
        /// The getter clamps while the setter stores the raw value, so the stored value and the
        /// value read can differ below 0.0001.
        /// </summary>
        public static double LargePlatTolerance
        {
            get {
                // Values under 0.0001 read as 0.0001: 0 or -5 give 0.0001, 0.5 gives 0.5. NaN
                // fails this comparison and is returned as NaN.
                if (_LargePlatTolerance < 0.0001)
                {
                    return 0.0001;
                }
                else
                {
                    return _LargePlatTolerance;

                }
            }
			// Stores the value unchecked; a negative stored here is kept, but every read returns
			// 0.0001.
			set { _LargePlatTolerance = value; }
		}

		public static bool LargePlatRectangle
        {
			get { return _LargePlatRectangle; }
			set { _LargePlatRectangle = value; }
		}

		public static bool LargePlatRotation
        {
			get { return _LargePlatRotation; }
			set { _LargePlatRotation = value; }
		}

		public static bool LargePlatAllRectangle
        {
			get { return _LargePlatAllRectangle; }
			set { _LargePlatAllRectangle = value; }
		}

		public static double LargePlatLargeurMax
        {
			get { return _LargePlatLargeurMax; }
			set { _LargePlatLargeurMax = value; }
		}

		public static double LargePlatEpaisseurMax
        {
			get { return _LargePlatEpaisseurMax; }
			set { _LargePlatEpaisseurMax = value; }
		}

        public static double WeldThickness
        {
            get { return _WeldThickness; }
            set { _WeldThickness = value; }
        }

        public static bool BreakRemoveFlangeThickness
        {
            get { return _BreakRemoveFlangeThickness; }
            set { _BreakRemoveFlangeThickness = value; }
        }

        /// <summary>
        /// BreakDrillAfterAssembly and the three Cut...AfterAssembly flags below read true until
        /// set.
        /// </summary>
        public static bool BreakDrillAfterAssembly
        {
            get { return _BreakDrillAfterAssembly; }
            set { _BreakDrillAfterAssembly = value; }
        }

        public static bool CutDrillAfterAssembly
        {
            get { return _CutDrillAfterAssembly; }
            set { _CutDrillAfterAssembly = value; }
        }

        public static bool CutScribingAfterAssembly
        {
            get { return _CutScribingAfterAssembly; }
            set { _CutScribingAfterAssembly = value; }
        }

        public static bool CutMarkingAfterAssembly
        {
            get { return _CutMarkingAfterAssembly; }
            set { _CutMarkingAfterAssembly = value; }
        }

        public static bool CreateDefaultPlan
        {
            get { return _CreateDefaultPlan; }
            set { _CreateDefaultPlan = value; }
        }

        public static bool ProfileStrict
        {
            get { return _ProfileStrict; }
            set { _ProfileStrict = value; }
        }

        public static bool MaterialStrict
        {
            get { return _MaterialStrict; }
            set { _MaterialStrict = value; }
        }

        public static bool TreatmentStrict
        {
            get { return _TreatmentStrict; }
            set { _TreatmentStrict = value; }
        }

        public static bool PaintingStrict
        {
            get { return _PaintingStrict; }
            set { _PaintingStrict = value; }
        }

        public static bool ProductStrict
        {
            get { return _ProductStrict; }
            set { _ProductStrict = value; }
        }

        public static bool CncBar
        {
            get { return _CncBar; }
            set { _CncBar = value; }
        }

        /// <summary>
        /// Refresh3D and Refresh3DParts are separate fields, so setting one leaves the other as it
        /// was.
        /// </summary>
        public static bool Refresh3D
        {
            get { return _Refresh3D; }
			set { _Refresh3D = value; }
		}

		public static bool Refresh3DParts
        {
			get { return _Refresh3DParts; }
			set { _Refresh3DParts = value; }
		}

        /// <summary>
        /// Reads -1 until a caller stores an id.
        /// </summary>
        public static int LastRefresh3DComId
        {
            get { return _LastRefresh3DComId; }
            set { _LastRefresh3DComId = value; }
        }

        public static bool NestingGroup
        {
            get { return _NestingGroup; }
            set { _NestingGroup = value; }
		}

        /// <summary>
        /// ScrapType reads MaxLength until set; ScrapLength and ScrapPercentage are separate fields
        /// that stay as stored whatever the type.
        /// </summary>
        public static ScrapType ScrapType
        {
            get { return _ScrapType; }
            set { _ScrapType = value; }
		}

		public static double ScrapLength
        {
			get { return _ScrapLength; }
			set { _ScrapLength = value; }
		}

        public static double MebTolerance
        {
            get { return _MebTolerance; }
            set { _MebTolerance = value; }
        }

        /// <summary>
        /// Reads 1 while MebTolerance reads 0 until either is set.
        /// </summary>
        public static double MebToleranceT
        {
            get { return _MebToleranceT; }
            set { _MebToleranceT = value; }
        }

        public static double ScrapPercentage
        {
			get { return _ScrapPercentage; }
			set { _ScrapPercentage = value; }
		}

		public static double MinRemnantAllowed
        {
			get { return _MinRemnantAllowed; }
			set { _MinRemnantAllowed = value; }
		}

		public static bool GestionAffaireClient
        {
			get { return _GestionAffaireClient; }
			set { _GestionAffaireClient = value; }
		}

		public static bool MefGestionRevision
        {
			get { return _MefGestionRevision; }
			set { _MefGestionRevision = value; }
		}

		public static bool MefManualChecking
        {
			get { return _MefManualChecking; }
			set { _MefManualChecking = value; }
		}

		public static bool CheckLeadCut
        {
			get { return _CheckLeadCut; }
			set { _CheckLeadCut = value; }
		}

		public static bool CheckLeadCutChamfer
        {
			get { return _CheckLeadCutChamfer; }
			set { _CheckLeadCutChamfer = value; }
		}

		public static bool CheckHoles
        {
			get { return _CheckHoles; }
			set { _CheckHoles = value; }
		}

		/// <summary>
		/// Starts at 0; CheckHoleDiaThickSubstitute below is a separate int starting at 13.
		/// </summary>
		public static double CheckDiameterThickness
        {
			get { return _CheckDiameterThickness; }
			set { _CheckDiameterThickness = value; }
		}

        public static int CheckHoleDiaThickSubstitute
        {
            get { return _CheckHoleDiaThickSubstitute; }
            set { _CheckHoleDiaThickSubstitute = value; }
        }

        public static bool CheckTubeHoles
        {
			get { return _CheckTubeHoles; }
			set { _CheckTubeHoles = value; }
		}

		public static bool CheckScribing
		{
			get { return _CheckScribing; }
			set { _CheckScribing = value; }
		}

		public static bool CheckMarking
        {
			get { return _CheckMarking; }
			set { _CheckMarking = value; }
		}

		public static bool CheckTool
        {
			get { return _CheckTool; }
			set { _CheckTool = value; }
		}

		/// <summary>
		/// Reads 0.01 until set, with no range check on the setter.
		/// </summary>
		public static double CheckToolTolerance
        {
			get { return _CheckToolTolerance; }
			set { _CheckToolTolerance = value; }
		}

		public static bool CheckCoping
        {
			get { return _CheckCoping; }
			set { _CheckCoping = value; }
		}

		public static bool CheckMillingMacro
        {
			get { return _CheckMillingMacro; }
			set { _CheckMillingMacro = value; }
		}

		public static bool CheckCut
        {
			get { return _CheckCut; }
			set { _CheckCut = value; }
		}

		public static bool CheckFold
        {
			get { return _CheckFold; }
			set { _CheckFold = value; }
		}

		public static bool CheckChamfers
        {
			get { return _CheckChamfers; }
			set { _CheckChamfers = value; }
		}

		public static bool CheckMilling
        {
			get { return _CheckMilling; }
			set { _CheckMilling = value; }
		}

		/// <summary>
		/// The folder properties here start as empty strings and return whatever path is stored,
		/// without checking that it exists.
		/// </summary>
		public static string MinosseFolder
        {
			get { return _MinosseFolder; }
			set { _MinosseFolder = value; }
		}

		public static string MinosseFolderMillingMacro
        {
			get { return _MinosseFolderMillingMacro; }
			set { _MinosseFolderMillingMacro = value; }
		}

		public static bool CheckNotch
        {
			get { return _CheckNotch; }
			set { _CheckNotch = value; }
		}

		public static bool CheckHaunch
        {
			get { return _CheckHaunch; }
			set { _CheckHaunch = value; }
		}

		public static bool CheckPartMultiAss
        {
			get { return _CheckPartMultiAss; }
			set { _CheckPartMultiAss = value; }
		}

		public static string MinosseFolderNotch
        {
			get { return _MinosseFolderNotch; }
			set { _MinosseFolderNotch = value; }
		}

		public static bool CheckHolesMinosse
        {
			get { return _CheckHolesMinosse; }
			set { _CheckHolesMinosse = value; }
		}

		public static string MinosseFolderHoles
        {
			get { return _MinosseFolderHoles; }
			set { _MinosseFolderHoles = value; }
		}

        public static bool ExportUncheckedPart
        {
            get { return _ExportUncheckedPart; }
			set { _ExportUncheckedPart = value; }
		}

        /// <summary>
        /// Starts false, while UpdateNestingStatusByDrawingStatus below starts true.
        /// </summary>
        public static bool PartChecking
        {
            get { return _PartChecking; }
            set { _PartChecking = value; }
        }

        public static bool UpdateNestingStatusByDrawingStatus
        {
            get { return _UpdateNestingStatusByDrawingStatus; }
            set { _UpdateNestingStatusByDrawingStatus = value; }
        }

        /// <summary>
        /// Reads RevisionNestingStatusChanged.No until set; the property has the same name as its
        /// enum type.
        /// </summary>
        public static RevisionNestingStatusChanged RevisionNestingStatusChanged
        {
            get { return _RevisionNestingStatusChanged; }
            set { _RevisionNestingStatusChanged = value; }
        }

        public static bool AlertPartProduction
        {
            get { return _AlertPartProduction; }
            set { _AlertPartProduction = value; }
        }

        public static MefCheckingMode MefCheckingMode
        {
            get { return _MefCheckingMode; }
            set { _MefCheckingMode = value; }
        }


        /// <summary>
        /// Reads 0.5 until set; HoleGap reads 0.1 and WorkstationGap 0.
        /// </summary>
        public static double EdgeGap
        {
			get { return _EdgeGap; }
			set { _EdgeGap = value; }
		}

		public static double HoleGap
        {
			get { return _HoleGap; }
			set { _HoleGap = value; }
		}

		public static double WorkstationGap
        {
			get { return _WorkstationGap; }
			set { _WorkstationGap = value; }
		}

        public static bool MefCheckTool
        {
            get { return _MefCheckTool; }
            set { _MefCheckTool = value; }
        }

        public static ProdPriorityMode ProdPriorityMode
        {
            get { return _ProdPriorityMode; }
            set { _ProdPriorityMode = value; }
        }

        /// <summary>
        /// Reads 99 until set.
        /// </summary>
        public static int MefDefaultPriority
        {
            get { return _MefDefaultPriority; }
            set { _MefDefaultPriority = value; }
        }

        public static string MefRptCuttingSheet
        {
            get { return _MefRptCuttingSheet; }
            set { _MefRptCuttingSheet = value; }
        }

        public static bool GestionSiteDept
        {
            get { return _GestionSiteDept; }
            set { _GestionSiteDept = value; }
        }

        public static PackageComponentsView PackageComponentsView
        {
            get { return _PackageComponentsView; }
            set { _PackageComponentsView = value; }
        }

        public static PackageAutoNumMode PackageAutoNumMode
        {
            get { return _PackageAutoNumMode; }
            set { _PackageAutoNumMode = value; }
        }

        /// <summary>
        /// Starts at 0 and keeps any stored value, including negatives.
        /// </summary>
        public static double PackageMaxLength
        {
            get { return _PackageMaxLength; }
            set { _PackageMaxLength = value; }
        }

        public static bool PackageManagement
        {
            get { return _PackageManagement; }
            set { _PackageManagement = value; }
        }

        public static bool CarriageAutoNum
        {
            get { return _CarriageAutoNum; }
            set { _CarriageAutoNum = value; }
        }

        public static string CarriageAutoPrefix
        {
            get { return _CarriageAutoPrefix; }
            set { _CarriageAutoPrefix = value; }
        }

        public static bool CheckingProduction
        {
            get { return _CheckingProduction; }
            set { _CheckingProduction = value; }
        }

        public static bool GestionWsMultiExport
        {
            get { return _GestionWsMultiExport; }
            set { _GestionWsMultiExport = value; }
        }

        public static bool GestionAssemblage3D
        {
            get { return _GestionAssemblage3D; }
            set { _GestionAssemblage3D = value; }
        }

        public static bool ElectronicDocumentManagement
        {
            get { return _ElectronicDocumentManagement; }
            set { _ElectronicDocumentManagement = value; }
        }

        public static string ElectronicDocumentManagementFolder
        {
            get { return _ElectronicDocumentManagementFolder; }
            set { _ElectronicDocumentManagementFolder = value; }
        }

        public static bool BlueprintManagement
        {
            get { return _BlueprintManagement; }
            set { _BlueprintManagement = value; }
        }

        public static string ProjectNameSubBar
        {
            get { return _ProjectNameSubBar; }
            set { _ProjectNameSubBar = value; }
        }

        public static bool WsToolingForGrpFab
        {
            get { return _WsToolingForGrpFab; }
            set { _WsToolingForGrpFab = value; }
        }

        public static bool GestionNormeEN1090
        {
            get { return _GestionNormeEN1090; }
            set { _GestionNormeEN1090 = value; }
        }

        /// <summary>
        /// Reads -1 until set.
        /// </summary>
        public static int DefaultExecutionClassId
        {
            get { return _DefaultExecutionClassId; }
            set { _DefaultExecutionClassId = value; }
        }

        public static bool DefaultCodePage
        {
            get { return _DefaultCodePage; }
            set { _DefaultCodePage = value; }
        }

        /// <summary>
        /// Independent of the DefaultCodePage flag above; each keeps its own value.
        /// </summary>
        public static CodePage CodePage
        {
            get { return _CodePage; }
            set { _CodePage = value; }
        }

        public static int SpInfoVersion
        {
            get { return _SpInfoVersion; }
            set { _SpInfoVersion = value; }
        }

        public static bool UpdateDorrevikNestingLink
        {
            get { return _UpdateDorrevikNestingLink; }
            set { _UpdateDorrevikNestingLink = value; }
        }

        /// <summary>
        /// Reads true until set, while MebAutoManual below reads false.
        /// </summary>
        public static bool AutoForcedSymetrie
        {
            get { return _AutoForcedSymetrie; }
            set { _AutoForcedSymetrie = value; }
        }
        public static bool MebAutoManual
        {
            get { return _MebAutoManual; }
            set { _MebAutoManual = value; }
        }

        public static ArchiveManagement ArcManagement
        {
            get { return _ArcManagement; }
            set { _ArcManagement = value; }
        }

        /// <summary>
        /// Returns null until set, because its field starts null rather than empty.
        /// </summary>
        public static string MefNamePrefix
        {
            get { return _MefNamePrefix; }
            set { _MefNamePrefix = value; }
        }
        /// <summary>
        /// The getter unwraps the nullable field by comparing with true; since the setter stores
        /// only true or false and the field starts true, the property reads true until set false.
        /// </summary>
        public static bool MefProjectManagerExport
        {
            get { return _MefProjectManagerExport == true; }
            set { _MefProjectManagerExport = value; }
        }

        public static double MetTolerance
        {
            get { return _MetTolerance; }
            set { _MetTolerance = value; }
        }
        public static bool BundleStock
        {
            get { return _BundleStock; }
            set { _BundleStock = value; }
        }
        public static bool DrawingReservation
        {
            get { return _DrawingReservation; }
            set { _DrawingReservation = value; }
        }

        /// <summary>
        /// Same unwrapping as MefProjectManagerExport; reads true until set false.
        /// </summary>
        public static bool MetDeleteOffcuts
        {
            get { return _MetDeleteOffcuts == true; }
            set { _MetDeleteOffcuts = value; }
        }


        /// <summary>
        /// GetValueOrDefault(-1) would give -1 for null, but the int setter never stores null, so
        /// the property returns the last id stored, or -1 from the initializer.
        /// </summary>
        public static int DefaultMatCodId
        {
            get { return _DefaultMatCodId.GetValueOrDefault(-1); }
            set { _DefaultMatCodId = value; }
        }

        public static bool NewProdMod
        {
            get { return _NewProdMod; }
            set { _NewProdMod = value; }
        }

        public static bool Display3DUseBReps
        {
            get { return _Display3DUseBReps; }
            set { _Display3DUseBReps = value; }
        }

        /// <summary>
        /// Reads 3.0 until set.
        /// </summary>
        public static double PlanProjectCriticalDuration
        {
            get { return _PlanProjectCriticalDuration; }
            set { _PlanProjectCriticalDuration = value; }
        }

        /// <summary>
        /// ComputeScribingOnImport and AddScribingOnSecondaries both read true until set.
        /// </summary>
        public static bool ComputeScribingOnImport
        {
            get { return _ComputeScribingOnImport; }
            set { _ComputeScribingOnImport = value; }
        }

        public static bool AddScribingOnSecondaries
        {
            get { return _AddScribingOnSecondaries; }
            set { _AddScribingOnSecondaries = value; }
        }

        /// <summary>
        /// Reads true until set; FbkAlertDelay below reads 4.
        /// </summary>
        public static bool FbkAlert
        {
            get { return _FbkAlert; }
            set { _FbkAlert = value; }
        }

        public static int FbkAlertDelay
        {
            get { return _FbkAlertDelay; }
            set { _FbkAlertDelay = value; }
        }

        /// <summary>
        /// Reads 20 until set.
        /// </summary>
        public static double CheckGrugeageToolDiameter
        {
            get { return _CheckGrugeageToolDiameter; }
            set { _CheckGrugeageToolDiameter = value; }
        }
        public static string CheckGrugeageToolCode
        {
            get { return _CheckGrugeageToolCode; }
            set { _CheckGrugeageToolCode = value; }
        }
        public static bool QRCodeManagement
        {
            get { return _QRCodeManagement; }
            set { _QRCodeManagement = value; }
        }

        public static bool CheckGrugeagePlasmaOxy
        {
            get { return _CheckGrugeagePlasmaOxy; }
            set { _CheckGrugeagePlasmaOxy = value; }
        }
        public static bool CheckGrugeagePlasmaOxyAuto
        {
            get { return _CheckGrugeagePlasmaOxyAuto; }
            set { _CheckGrugeagePlasmaOxyAuto = value; }
        }

        public static bool MefRemovedUpdateWorkstation
        {
            get { return _MefRemovedUpdateWorkstation; }
            set { _MefRemovedUpdateWorkstation = value; }
        }
        public static bool Welds
        {
            get { return _Welds; }
            set { _Welds = value; }
        }

        public static bool SubAssemblyCutToLength
        {
            get { return _SubAssemblyCutToLength; }
            set { _SubAssemblyCutToLength = value; }
        }
        /// <summary>
        /// The report ids here read -1 until set, and the export folder reads an empty string.
        /// </summary>
        public static int AnalyseRptTraceabilityId
        {
            get { return _AnalyseRptTraceabilityId; }
            set { _AnalyseRptTraceabilityId = value; }
        }
        public static string AnalysExporteFolderTraceability
        {
            get { return _AnalysExporteFolderTraceability; }
            set { _AnalysExporteFolderTraceability = value; }
        }
        public static int AnalyseRptSectionNestingId
        {
            get { return _AnalyseRptSectionNestingId; }
            set { _AnalyseRptSectionNestingId = value; }
        }
        public static int AnalyseRptPlateNestingId
        {
            get { return _AnalyseRptPlateNestingId; }
            set { _AnalyseRptPlateNestingId = value; }
        }

        public static bool AnalyseExportRptShopDrawing
        {
            get { return _AnalyseExportRptShopDrawing; }
            set { _AnalyseExportRptShopDrawing = value; }
        }

        public static int TransmittalReporttId
        {
            get { return _TransmittalReporttId; }
            set { _TransmittalReporttId = value; }
        }
        public static string TransmittalExportFolder
        {
            get { return _TransmittalExportFolder; }
            set { _TransmittalExportFolder = value; }
        }
        /// <summary>
        /// Reads true until set, while the number pattern below starts empty.
        /// </summary>
        public static bool TransmittalLockNumber
        {
            get { return _TransmittalLockNumber; }
            set { _TransmittalLockNumber = value; }
        }

        public static string TransmittalNumberPattern
        {
            get { return _TransmittalNumberPattern; }
            set { _TransmittalNumberPattern = value; }
        }

        /// <summary>
        /// Reads true until set.
        /// </summary>
        public static bool Send2Cloud
        {
            get { return _Send2Cloud; }
            set { _Send2Cloud = value; }
        }

        public static bool SupervisorAutoRefresh
        {
            get { return _SupervisorAutoRefresh; }
            set { _SupervisorAutoRefresh = value; }
        }

        /// <summary>
        /// Reads 2 until set, whether or not SupervisorAutoRefresh is on.
        /// </summary>
        public static int SupervisorAutoRefreshDelay
        {
            get { return _SupervisorAutoRefreshDelay; }
            set { _SupervisorAutoRefreshDelay = value; }
        }

        public static string UseSpecificDC
        {
            get { return _UseSpecificDC; }
            set { _UseSpecificDC = value; }
        }

        /// <summary>
        /// Reads 0.01 until set.
        /// </summary>
        public static double ProfileThicknessTolerance
        {
            get { return _ProfileThicknessTolerance; }
            set { _ProfileThicknessTolerance = value; }
        }

        public static string PlateNestingAppName
        {
            get { return _PlateNestingAppName; }
            set { _PlateNestingAppName = value; }
        }
        public static bool IntenalFaceManagement
        {
            get { return _IntenalFaceManagement; }
            set { _IntenalFaceManagement = value; }
        }

        public static string PrintExportFolder
        {
            get { return _PrintExportFolder; }
            set { _PrintExportFolder = value; }
        }
        public static bool PrintExportRename
        {
            get { return _PrintExportRename; }
            set { _PrintExportRename = value; }
        }
        /// <summary>
        /// An int, not a bool, starting at 0.
        /// </summary>
        public static int PrintExportExcel
        {
            get { return _PrintExportExcel; }
            set { _PrintExportExcel = value; }
        }

        public static int FbkLateWarningDelay
        {
            get { return _FbkLateWarningDelay; }
            set { _FbkLateWarningDelay = value; }
        }

        public static bool Quarantine
        {
            get { return _Quarantine; }
            set { _Quarantine = value; }
        }
        /// <summary>
        /// ShpWeightCoef and ShpAreaCoef each read 100 until set.
        /// </summary>
        public static int ShpWeightCoef
        {
            get { return _ShpWeightCoef; }
            set { _ShpWeightCoef = value; }
        }
        public static int ShpAreaCoef
        {
            get { return _ShpAreaCoef; }
            set { _ShpAreaCoef = value; }
        }

        /// <summary>
        /// ShpWeightType and CpyWeightType are separate fields that both start at WeightType.Net.
        /// </summary>
        public static WeightType ShpWeightType
        {
            get { return _ShpWeightType; }
            set { _ShpWeightType = value; }
        }

        public static WeightType CpyWeightType
        {
            get { return _CpyWeightType; }
            set { _CpyWeightType = value; }
        }

        /// <summary>
        /// Its field, like the downtime fields below, is declared in the analysis region near the
        /// end of the class and starts false or 0.
        /// </summary>
        public static bool EmployeeAttendanceAnalysis
        {
            get { return _EmployeeAttendanceAnalysis; }
            set { _EmployeeAttendanceAnalysis = value; }
        }

        public static int AnalysisProjectDowntime
        {
            get { return _AnalysisProjectDowntime; }
            set { _AnalysisProjectDowntime = value; }
        }
        public static int AnalysisEmployeeDowntime
        {
            get { return _AnalysisEmployeeDowntime; }
            set { _AnalysisEmployeeDowntime = value; }
        }
        public static int AnalysisWorkstationDowntime
        {
            get { return _AnalysisWorkstationDowntime; }
            set { _AnalysisWorkstationDowntime = value; }
        }

        public static bool PreparationDegreeManagement
        {
            get { return _PreparationDegreeManagement; }
            set { _PreparationDegreeManagement = value; }
        }

        /// <summary>
        /// Reads PreparationDegree.None until set, whatever PreparationDegreeManagement holds.
        /// </summary>
        public static PreparationDegree DefaultPreparationDegree
        {
            get { return _DefaultPreparationDegree; }
            set { _DefaultPreparationDegree = value; }
        }

        public static bool SetProbingDrill
        {
            get { return _SetProbingDrill; }
            set { _SetProbingDrill = value; }
        }

        /// <summary>
        /// Reads -1 until set, as does AnalysisTimeDispatchOpeId below.
        /// </summary>
        public static int StockLinkId
        {
            get { return _StockLinkId; }
            set { _StockLinkId = value; }
        }
        public static int AnalysisTimeDispatchOpeId
        {
            get { return _AnalysisTimeDispatchOpeId; }
            set { _AnalysisTimeDispatchOpeId = value; }
        }

        public static int AnalysisAutorefreshDelay
        {
            get { return _AnalysisAutorefreshDelay; }
            set { _AnalysisAutorefreshDelay = value; }
        }

        public static bool SubContracting
        {
            get { return _SubContracting; }
            set { _SubContracting = value; }
        }
        /// <summary>
        /// Returns null, not an empty string, until set, because its field starts null.
        /// </summary>
        public static string SubContractingFolderExport
        {
            get { return _SubContractingFolderExport; }
            set { _SubContractingFolderExport = value; }
        }

        /// <summary>
        /// Reads -1 until set.
        /// </summary>
        public static int SubContractingReportExport
        {
            get { return _SubContractingReportExport; }
            set { _SubContractingReportExport = value; }
        }

        /// <summary>
        /// Reads Monday until set. Setting Monday first raises no event, because the setter only
        /// acts on a value that differs from the stored one.
        /// </summary>
        public static DayOfWeek AnalysisFirstDayOfWeek
        {
            get { return _AnalysisFirstDayOfWeek; }
            set 
            { 
                // The equality check stops repeated assignments of the same day from raising the
                // event again.
                if (_AnalysisFirstDayOfWeek != value) 
                { 
                    _AnalysisFirstDayOfWeek = value; 
                    // The field is stored before the event is raised, so handlers reading
                    // AnalysisFirstDayOfWeek see the new day. Handlers run on the caller's thread,
                    // and an exception from one of them leaves the setter after the field is
                    // already changed.
                    OnAnalysisFirstDayOfWeekChanged();
                }
            }
        }

        private static void OnAnalysisFirstDayOfWeekChanged()
        {
            // The null-conditional call reads the delegate once and skips the call when no handler
            // is attached; the sender is null because the class is static.
            AnalysisFirstDayOfWeekChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Returns null until set, because its field has no initializer.
        /// </summary>
        public static string ProjectInfos
        {
            get { return _ProjectInfos; }
            set { _ProjectInfos = value; }
        }

        /// <summary>
        /// The property name and its field name differ; the field starts true, so the property
        /// reads true until set.
        /// </summary>
        public static bool PreviewEyeshot2D
        {
            get { return _PreviewEyeshot; }
            set { _PreviewEyeshot = value; }
        }

        /// <summary>
        /// Reads DefaultPhaseStatus.NotManaged until set.
        /// </summary>
        public static DefaultPhaseStatus DefaultPhaseStatus
        {
            get { return _DefaultPhaseStatus; }
            set { _DefaultPhaseStatus = value; }
        }

        /// <summary>
        /// Returns null until set, because its field has no initializer.
        /// </summary>
        public static string AnlNumPattern
        {
            get { return _AnlNumPattern; }
            set { _AnlNumPattern = value; }
        }

        /// <summary>
        /// MoodStatus reads Disable and StockLevel reads StockLevelManagement.Project until set.
        /// </summary>
        public static MoodStatus MoodStatus
        {
            get { return _MoodStatus; }
            set { _MoodStatus = value; }
        }
        public static StockLevelManagement StockLevel
        {
            get { return _StockLevel; }
            set { _StockLevel = value; }
        }
        /// <summary>
        /// Reads 0 until set.
        /// </summary>
        public static int StockScrapSizeIncrement
        {
            get { return _StockScrapSizeIncrement; }
            set { _StockScrapSizeIncrement = value; }
        }
        public static bool StockPniInterface
        {
            get { return _StockPniInterface; }
            set { _StockPniInterface = value; }
        }
        /// <summary>
        /// Reads true until set, while StockPniInterface above reads false.
        /// </summary>
        public static bool StockFeedbackAuto
        {
            get { return _StockFeedbackAuto; }
            set { _StockFeedbackAuto = value; }
        }

        public static int MarkingTechnology
        {
            get { return _MarkingTechnology; }
            set { _MarkingTechnology = value; }
        }

        public static int ScribingTechnology
        {
            get { return _ScribingTechnology; }
            set { _ScribingTechnology = value; }
        }
        /// <summary>
        /// Reads 100 until set.
        /// </summary>
        public static int FeedbackMaxBloc
        {
            get { return _FeedbackMaxBloc; }
            set { _FeedbackMaxBloc = value; }
        }

        public static bool ComplexPartManagement
        {
            get { return _ComplexPartManagement; }
            set { _ComplexPartManagement = value; }
        }

        /// <summary>
        /// This flag and the four saw profile flags below all read true until set, each kept in its
        /// own field.
        /// </summary>
        public static bool MacroSawProfileI
        {
            get { return _MacroSawProfileI; }
            set { _MacroSawProfileI = value; }
        }

        public static bool MacroSawProfileU
        {
            get { return _MacroSawProfileU; }
            set { _MacroSawProfileU = value; }
        }

        public static bool MacroSawProfileTube
        {
            get { return _MacroSawProfileTube; }
            set { _MacroSawProfileTube = value; }
        }

        public static bool MacroSawProfileL
        {
            get { return _MacroSawProfileL; }
            set { _MacroSawProfileL = value; }
        }

        public static bool MacroSawProfileFlat
        {
            get { return _MacroSawProfileFlat; }
            set { _MacroSawProfileFlat = value; }
        }
        public static bool StockOrderApproval
        {
            get { return _StockOrderApproval; }
            set { _StockOrderApproval = value; }
        }

        /// <summary>
        /// Reads -1 until set.
        /// </summary>
        public static int PartImportProcesses
        {
            get { return _PartImportProcesses; }
            set { _PartImportProcesses = value; }
        }

        /// <summary>
        /// ImportRecalc3D and PostImportAsync both read true until set.
        /// </summary>
        public static bool ImportRecalc3D
        {
            get { return _ImportRecalc3D; }
            set { _ImportRecalc3D = value; }
        }

        public static bool PostImportAsync
        {
           get { return _PostImportAsync; }
           set { _PostImportAsync = value;} 
        }
        
        /// <summary>
        /// Reads Unite.Metrique until set; it is separate from Unite, so changing one leaves the
        /// other as it was.
        /// </summary>
        public static Unite DefaultStockUnit 
        { 
            get { return _DefaultStockUnit; }
            set { _DefaultStockUnit = value; }
        }

        /// <summary>
        /// Reads PlanProjectType.Project and PlanTimeEntryFormatMode reads Hours until set.
        /// </summary>
        public static PlanProjectType PlanProjectType
        {
            get { return _PlanProjectType; }
            set { _PlanProjectType = value; }
        }

        public static PlanTimeEntryFormatModeValues PlanTimeEntryFormatMode
        {
            get { return _PlanTimeEntryFormatMode; }
            set { _PlanTimeEntryFormatMode = value; }
        }

        /// <summary>
        /// Reads -1 until set.
        /// </summary>
        public static int DefaultValuationProfileUnit
        {
            get { return _DefaultValuationProfileUnit; }
            set { _DefaultValuationProfileUnit = value; }
        }

        public static bool TestEnv
        {
            get { return _TestEnv; }
            set { _TestEnv = value; }
        }

        public static bool MetAutoPartGen
        {
            get { return _MetAutoPartGen; }
            set { _MetAutoPartGen = value; }
        }

        /// <summary>
        /// Reads true until set, while MetAutoPartGen above reads false.
        /// </summary>
        public static bool MetAutoCheckAgiFile
        {
            get { return _MetAutoCheckAgiFile; }
            set { _MetAutoCheckAgiFile = value; }
        }

        /// <summary>
        /// Starts as an empty string and returns the folder as stored.
        /// </summary>
        public static string BackendServiceFolder
        {
            get { return _BackendServiceFolder; }
            set { _BackendServiceFolder = value; }
        }

        /// <summary>
        /// The service name of the back end (TeldaRia's GarteViaService), installed from
        /// BackendServiceFolder when set.
        /// </summary>
        public static string BackEndServiceName
        {
            // Fixed text with no setter, so the name does not change with BackendServiceFolder or
            // any other setting.
            get { return "GarteVia.Service"; }
        }

        /// <summary>
        /// The service name of the FTP back end (ValvoNia.Ftp.Backend).
        /// </summary>
        public static string FtpServiceName
        {
            // Also fixed text with no setter.
            get { return "ValvoNia.Ftp.Backend"; }
        }

        /// <summary>
        /// The Windows service control tool.
        /// </summary>
        public static string SCExePath
        {
            // Built from Environment.SystemDirectory on each read, for example
            // C:\Windows\System32\sc.exe on a default install, so it needs no setting.
            get { return System.IO.Path.Combine(Environment.SystemDirectory, "sc.exe"); }
        }

        public static bool ShipementDrawingInfo
        {
            get { return _ShipementDrawingInfo; }
            set { _ShipementDrawingInfo = value; }
        }

        public static bool StockImportNoAvailable
        {
            get { return _StockImportNoAvailable; }
            set { _StockImportNoAvailable = value; }
        }
        public static bool NstScrapOptionsManagement
        {
            get { return _NstScrapOptionsManagement; }
            set { _NstScrapOptionsManagement = value; }
        }

        /// <summary>Shortest gap length (mm) the nesting gap list keeps (Nesting_Gap_Factory); no loader in the tree sets it.</summary>
        public static double OptiIntervalLength { get; set; }

        /// <summary>Search type of the workstation part filter (1: every company); no loader in the tree sets it.</summary>
        public static int TypeRecherchePartFiltreSUPPPS { get; set; }

        public static bool PlanSubcontractorTimeInput
        {
            get { return _PlanSubcontractorTimeInput; }
            set { _PlanSubcontractorTimeInput = value; }
        }
        public static bool OperationsAccordingPresence
        {
            get { return _OperationsAccordingPresence; }
            set { _OperationsAccordingPresence = value; }
        }

        /// <summary>
        /// Reads BarWeight.Stock until set.
        /// </summary>
        public static BarWeight FeedbackBarWeight
        {
            get { return _FeedbackBarWeight; }
            set { _FeedbackBarWeight = value; }
        }

        /// <summary>
        /// Starts as an empty string, so appending it to a quantity text adds nothing until set.
        /// </summary>
        public static string MefQtyAddPostFix
        {
            get { return _MefQtyAddPostFix; }
            set { _MefQtyAddPostFix = value; }
        }

        /// <summary>
        /// Each constant's value is its own name, so a setting stored under one of these keys is
        /// found under the same text.
        /// </summary>
        public static class Names
        {
            public const string DEFAULT_PRFAUTO_PLATE_METRIQ = "DEFAULT_PRFAUTO_PLATE_METRIQ";
            public const string DEFAULT_PRFAUTO_PLATE_IMPERIAL = "DEFAULT_PRFAUTO_PLATE_IMPERIAL";
            public const string DEFAULT_PRFAUTO_FLATSTD = "DEFAULT_PRFAUTO_FLATSTD";
            public const string DEFAULT_PRFAUTO_SQUARETUBE = "DEFAULT_PRFAUTO_SQUARETUBE";
            public const string DEFAULT_PRFAUTO_RECTTUBE = "DEFAULT_PRFAUTO_RECTTUBE";
            public const string DEFAULT_PRFAUTO_ROUNDTUBE = "DEFAULT_PRFAUTO_ROUNDTUBE";
            /// <summary>
            /// The only key here without the DEFAULT_PRFAUTO prefix.
            /// </summary>
            public const string MEB_CATALOG_PART = "MEB_CATALOG_PART";
            public const string DEFAULT_PRFAUTO_CHKERPL_METRIQ = "DEFAULT_PRFAUTO_CHKERPL_METRIQ";
            public const string DEFAULT_PRFAUTO_CHKERPL_IMP = "DEFAULT_PRFAUTO_CHKERPL_IMP";
            public const string DEFAULT_PRFAUTO_GRATING_METRIQ = "DEFAULT_PRFAUTO_GRATING_METRIQ";
            public const string DEFAULT_PRFAUTO_GRATING_IMP = "DEFAULT_PRFAUTO_GRATING_IMP";
        }

        #region analyse global

        /// <summary>
        /// Analysis backing fields: the attendance flag starts false and each downtime value at 0.
        /// </summary>
        private static bool _EmployeeAttendanceAnalysis = false;
        private static int _AnalysisProjectDowntime = 0;
        private static int _AnalysisEmployeeDowntime = 0;
        private static int _AnalysisWorkstationDowntime = 0;

        #endregion
        /// <summary>
        /// Backing fields for the properties declared above; static fields may appear after the
        /// members that use them, and their initializers still run before first access.
        /// </summary>
        private static bool _PreparationDegreeManagement = false;
        private static PreparationDegree _DefaultPreparationDegree = PreparationDegree.None;
        private static bool _SetProbingDrill = false;
        private static int _StockLinkId = -1;
        private static int _AnalysisTimeDispatchOpeId = -1;
        private static int _AnalysisAutorefreshDelay = 0;
        private static bool _SubContracting = false;
        /// <summary>
        /// Starts null, while most string fields start as string.Empty.
        /// </summary>
        private static string _SubContractingFolderExport = null;
        private static int _SubContractingReportExport = -1;
        private static int _MefProdTmp = 0;
        private static int _MefApproTmp = 0;
        /// <summary>
        /// Monday is both the default and the value the setter compares against, so the first real
        /// change away from Monday raises AnalysisFirstDayOfWeekChanged.
        /// </summary>
        private static DayOfWeek _AnalysisFirstDayOfWeek = DayOfWeek.Monday;
        private static string _ProjectInfos;
        /// <summary>
        /// Backs PreviewEyeshot2D, whose name differs from the field's; starts true.
        /// </summary>
        private static bool _PreviewEyeshot = true;

        private static DefaultPhaseStatus _DefaultPhaseStatus = DefaultPhaseStatus.NotManaged; 
        private static string _AnlNumPattern;

        private static MoodStatus _MoodStatus = MoodStatus.Disable;
        private static StockLevelManagement _StockLevel = StockLevelManagement.Project;
        private static int _StockScrapSizeIncrement = 0;
        private static bool _StockPniInterface = false;
        /// <summary>
        /// Starts true, so StockFeedbackAuto is on until set off.
        /// </summary>
        private static bool _StockFeedbackAuto = true;
        private static int _MarkingTechnology = 0;
        private static int _ScribingTechnology = 0;
        /// <summary>
        /// Starts at 100, while the marking and scribing technology values above start at 0.
        /// </summary>
        private static int _FeedbackMaxBloc = 100;
        private static bool _ComplexPartManagement = false;
        /// <summary>
        /// All five saw profile flags start true.
        /// </summary>
        private static bool _MacroSawProfileI = true;
        private static bool _MacroSawProfileU = true;
        private static bool _MacroSawProfileTube = true;
        private static bool _MacroSawProfileL = true;
        private static bool _MacroSawProfileFlat = true;
        private static bool _StockOrderApproval = false;
        /// <summary>
        /// Starts at -1, not 0.
        /// </summary>
        private static int _PartImportProcesses = -1;
        private static bool _ImportRecalc3D = true;
        private static bool _PostImportAsync = true;
        private static Unite _DefaultStockUnit = Unite.Metrique;
        private static PlanProjectType _PlanProjectType = PlanProjectType.Project;
        private static PlanTimeEntryFormatModeValues _PlanTimeEntryFormatMode = PlanTimeEntryFormatModeValues.Hours;
        /// <summary>
        /// Starts at -1, not 0.
        /// </summary>
        private static int _DefaultValuationProfileUnit = -1;
        private static bool _TestEnv = false;
        private static bool _MetAutoPartGen = false;
        /// <summary>
        /// Starts true, while _MetAutoPartGen above starts false.
        /// </summary>
        private static bool _MetAutoCheckAgiFile = true;
        private static string _BackendServiceFolder = string.Empty;
        private static bool _ShipementDrawingInfo = false;
        private static bool _StockImportNoAvailable = false;
        private static bool _NstScrapOptionsManagement = false;
        private static bool _PlanSubcontractorTimeInput = false;
        private static bool _OperationsAccordingPresence = false;
        /// <summary>
        /// BarWeight.Stock is the value FeedbackBarWeight reads until set.
        /// </summary>
        private static BarWeight _FeedbackBarWeight = BarWeight.Stock;
        private static string _MefQtyAddPostFix = string.Empty;
    }
}
