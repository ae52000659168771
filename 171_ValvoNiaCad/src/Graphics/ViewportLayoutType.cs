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
		PartChamferTooling = 14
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
  }

	public enum ModellingType : int
	{
		Unknown = 0,

		Solid = 1,
		Mesh = 2,
		Brep = 3,
		Curves = 4,
		Region = 5,
		Surface = 6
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
  }
}
