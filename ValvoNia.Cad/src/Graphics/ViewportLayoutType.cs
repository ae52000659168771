using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.Cad.Graphics
{
	/// <summary>
	/// This is a flags enum. All is the bitwise OR of 2D and 3D, and Unknown is 0, meaning no bits
	/// set; check membership with HasFlag or a mask.
	/// </summary>
	[Flags]
	public enum DisplayType : int
	{
		[TradKeyWord("2D")]
		Display2D = 1,
    [TradKeyWord("3D")]
    Display3D = 2,
    [TradKeyWord("Tous")]
    All = Display2D | Display3D,
    [TradKeyWord("Inconnu")]
    Unknown = 0,
    // Other-version names that the engines of ValvoNia.UI.Cad (181) set, with their own values.
    GdiPlus = 4,
    Eyeshot = 8,
    // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
    Default = 16,
    ACommon = 32,
    Color = 64,
    ShadedWireframe = 128,
    DWG = 256,
    Model = 512,
    Perspective = 1024,
    Standard = 2048,
    SteppedLines = 4096,
    // Other-version names that ValvoNia.Services.Cad (055: src/Modeler AssemblyPreviewConverter, PartDataComputer) asks the B-rep preview for; values of their own: chosen.
    Full = 8192,
    Double = 16384,
    // Other-version name: the wire-frame viewport the affair screen's B-rep preview adds; a value of its own: chosen.
    Wireframe = 32768,
  }

	public enum EntityType : int
	{
		Unknown = 0,

		ProfileExtrusion = 1,
		ProfileSection = 2,
		DefaultContourPlate = 3,
		PartSolid = 4,
		PartContourTooling = 5,
		PartMacroTooling = 6,
		PartCutTooling = 7,
		PartHoleTooling = 8,
		PartLeadcutTooling = 9,
		PartMarkingTooling = 10,
		PartMillingTooling = 11,
		PartScribingTooling = 12,
		PartFoldTooling = 13,
		PartChamferTooling = 14,
		// Other-version name that NormeLin.Plm (030: Cam3DPartRowManager.UpdatePartTables) reads; no part gives its value: chosen.
		Part = 15
	}

  public enum GraphicStyle : int
  {
    [TradKeyWord("Defaut")]
    Default = 0,

    [TradKeyWord("Classique")]
    Classic = 1,

    [TradKeyWord("DotNetBarStyle")]
    DotNetBarStyle = 2,

    [TradKeyWord("CAD")]
    CadStyle = 3,
    // Other-version names that ElnoRa.Graphics (169) reads, with their own values.
    Required = 4,
    Standard = 5,
    // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
    ORIGINAL = 6,
    LIGHTER = 7,
    DARKER = 8,
    SOFT = 9,
    Office = 10,
    Color = 11,
    Dark = 12,
    Light = 13,
    // Other-version name that ElnoRa.Graphics (169: PartPreviewEyeshotCam2DViewport) reads; no part gives its value: chosen.
    Inverted = 14,
    // Other-version names that ElnoRa.Graphics (169: ViewportEyeshot2D, ViewportAutocad2D, ViewportCAM2D, ViewportEyeshotCAD) reads:
    // Soft and Style take the UI colour table as SOFT does; Black gives the black background that Dark gives.
    Soft = SOFT,
    Style = SOFT,
    Black = Dark,
    // Normal and Grey both give the #C0C0C0 background, Clear and White the white one; values chosen.
    Normal = 15,
    Grey = Normal,
    Clear = 16,
    White = Clear,
    // Chosen.
    ShadedWireframe = 17,
    Drafter = 18,
    // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
    WhiteAndBlack = 19,
    Wireframe = 20,
    // Other-version names that Jalvavel.Viewer (114: ViewerOptions) starts its 2D and 3D styles with; no part gives their values: chosen.
    Flat = 21,
    RenderShaded = 22,
    // Other-version names that Jalvavel.Forms.Base's local settings screen (112) lists as the 3D display styles: the
    // wire-frame one under another spelling, as Wireframe; the others, no part gives their values: chosen.
    WireFrame = Wireframe,
    HiddenLines = 23,
    NormalShading = 24,
    Realistic = 25,
    // Other-version name that 116's DXF import screen (FormImportAutocadManager) sets its 2D viewport to.
    Autocad = 26, // chosen
    // Other-version names that 085's options screen lists as the 2D/3D preview styles (with Flat); no part gives their
    // values: chosen.
    FlatLowLevel = 27,
    Shaded = 28,
    ShadedWithEdges = 29
  }

	public enum ModellingType : int
	{
		Unknown = 0,

		Solid = 1,
		Mesh = 2,
		Brep = 3,
		Curves = 4,
		Region = 5,
		Surface = 6,
		// Other-version names that NormeLin.Plm (030: Cam3DPartRowManager.UpdatePartTables.cs) reads; no part gives their values: chosen.
		PolyBrep = 7,
		Txpolybrep = 8
	}

  /// <summary>
  /// Custom is 0, so an unset level means custom, and the named levels rise with their value.
  /// </summary>
  public enum PrecisionLevel : int
  {
    Custom = 0,
    VeryLow = 1,
    Low = 2,
    Medium = 3,
    High = 4,
    VeryHigh = 5,
    // Other-version names that ElnoRa.Graphics (169) reads, with their own values.
    Average = 6,
    Standard = 7,
    Below = 8,
    Bad = 9,
  }

  public enum ProjectionType : int
  {
    [TradKeyWord("Orthogonale")]
    Orthographic = 0,

    [TradKeyWord("Perspective")]
    Perspective = 1,
  }

  public enum RenderingMode : int
  {
    [TradKeyWord("Fil de fer")]
    Wireframe = 0,

    [TradKeyWord("Ombre")]
    Shaded = 1,

    [TradKeyWord("Rendu")]
    Rendered = 2,

    [TradKeyWord("Lignes cachees")]
    HiddenLines = 3,
    // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
    OutlinedWireframe = 4,
    Flat = 5,
    Smooth = 6,
    FlatHiddenLine = 7,
  }

  public enum SolidsMode : int
  {
    [TradKeyWord("Rapide")]
    Fast = 0,

    [TradKeyWord("Personnalise")]
    Custom = 1,

    [TradKeyWord("Reel")]
    Real = 2,
    // Other-version names that ElnoRa.Graphics (169) reads, with their own values.
    ProfileSolids = 3,
    // Other-version names that ElnoRa.Graphics (169: GraphicControl, managers, previews) reads; no part gives their values: chosen.
    Show = 4,
    Hide = 5,
    LowCad = 6,
    None = 7,
    Off = 8,
    ModelsOnly = 9,
    Both = 10,
    Dotnet = 11,
    Solid3DMonoSection = 12,
    Solid3DSpecial = 13,
    // Other-version names that the ElnoRa.Graphics work units (169: AssemblyPreviewWorkUnitSolid3D, BarNestingPreviewWorkUnitSolid3D,
    // GraphicWorkUnitExtrudedCAD) read; no part gives their values: chosen.
    Deformed = 14,
    Sketch = 15,
    AllForms = 16,
    RealMachinings = 17,
    Composed = 18,
    Surfaces = 19,
    Solids = 20,
    Mixed = 21,
    Solid = 22,
    ALL_MODEL_ELEMENTS = 23,
    MANAGED_MODEL_ELEMENTS_ONLY = 24,
    // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
    Normal = 25,
    PartiallyBasedOnLevelOfDetail = 26,
    Mesh = 27,
    AllSolids = 28,
    shading = 29,
    Virtual = 30,
    Poligon = 31,
    Open3D = 32,
    // Other-version names that ValvoNia.Services.Cad (055: src/Modeler converters and PartDataComputer) sets; no part gives their values: chosen.
    LegacySolidLib = 33,
    Flat = 34,
    Body = 35,
    // Other-version name that Jalvavel.Processes.Base (156: Capture/BaseCaptureManager) sets; no part gives its value: chosen.
    ShellWire = 36,
  }

  public enum ViewportLayoutType : int
	{
    [TradKeyWord("Defaut")]
    Default = 0,
    [TradKeyWord("Un seul")]
    Single = 1,
    [TradKeyWord("2H")]
    TwoHorizontal = 2,
    [TradKeyWord("2V")]
    TwoVertical = 3,
    [TradKeyWord("3H")]
    ThreeHorizontal = 4,
    [TradKeyWord("3V")]
    ThreeVertical = 5,
    [TradKeyWord("4")]
    Four = 6,
    // Other-version names that ElnoRa.Graphics (169) reads, with their own values.
    SingleRight = 7,
    // Other-version names that ElnoRa.Graphics (169: ViewportEyeshot.SetTransparency) lays out as one view, as the library's
    // vertical and horizontal two-view layouts, and as four views.
    SingleView = Single,
    DualViewsLeftToRight = TwoVertical,
    DualViewsTopToBottom = TwoHorizontal,
    Garlavel = Four,
    // Other-version names that ElnoRa.Graphics (169: ViewportEyeshot.SetTransparency/.ViewportVGraphic2D, ViewportVGraphic) reads; no part gives their values: chosen.
    TripleViewLeftRight = 8,
    TripleViewRightLeft = 9,
    XY = 10,
    None = 11,
  }

  /// <summary>
  /// The leading underscore is there because a C# identifier cannot begin with a digit.
  /// </summary>
  public enum ViewType : int
  {
    [TradKeyWord("Defaut")]
    Default = 0,
    [TradKeyWord("3D")]
    _3D = 1,
    [TradKeyWord("Dessus")]
    Top = 2,
    [TradKeyWord("Dessous")]
    Bottom = 3,
    [TradKeyWord("Gauche")]
    Left = 4,
    [TradKeyWord("Droite")]
    Right = 5,
    [TradKeyWord("Devant")]
    Front = 6,
    [TradKeyWord("Derriere")]
    Rear = 7,
    // Other-version names that ElnoRa.Graphics (169) reads, with their own values.
    Screenshot = 8,
    // Other-version name that ElnoRa.Graphics (169: GraphicControl.ActivateZoomWindow) reads; no part gives its value: chosen.
    View2D = 9,
    // Other-version name that ElnoRa.Graphics (169: ViewportEyeshot.ActivateLabels) reads and sets as the library's Rear view.
    Back = Rear,
    // Other-version names that ElnoRa.Graphics (169: ViewportEyeshot.ConvertToStepFile/.ActivateLabels, ViewportVGraphic) reads; no part gives their values: chosen.
    None = 10,
    Ground = 11,
    Other = 12,
    Iso = 13,
    Rotation = 14,
    // Other-version names that Jalvavel.Forms.Base's local settings screen (112) lists as the screenshot and
    // start views; no part gives their values: chosen.
    Trimetric = 15,
    PlusX = 16,
    MinusX = 17,
    PlusY = 18,
    MinusY = 19,
    PlusZ = 20,
    MinusZ = 21
  }
}
