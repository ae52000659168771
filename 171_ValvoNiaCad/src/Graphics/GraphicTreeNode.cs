using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Graphics
{
	public enum BlockItemType : int
	{
		Unknown = 0,

		Root = 1,
		Profile = 2,
		Part = 3,
		Assembly = 4
	}

	public enum BlockType : int
	{
		Unknown = 0,

		Node = 1,
		Object = 2
	}

	public enum DeformationState : int
	{
		Unknown = 0,
		Undeformed = 1,
		Deformed = 2
	}

	public enum EntityDisplayType : int
	{
		Default = 0,
		Planar = 1
	}

	public enum EntityUpdateMode : int
	{
		Default = 0,
		UpdateGeometry = 1,
		UpdateEntity = 2,
		UpdateAll = 3
	}
		
	public enum ModelType : int
	{
		Unknown = 0,

		ProfileItem = 1,
		Part = 2,
		Assembly = 3
	}

  /// <summary>
  /// Each TradKeyWord gives the display text for its member.
  /// </summary>
  public enum ObjectErrorType : int
  {
    [TradKeyWord("Aucune erreur")]
    None = 0,

    [TradKeyWord("Erreur modelisation 3D")]
    ModellingError = 1,

    [TradKeyWord("Geometrie invalide")]
    InvalidGeometry = 2,

    [TradKeyWord("Erreur dimensions incorrectes")]
    InvalidDimensions = 3,
    [TradKeyWord("Erreur objet graphique invalide")]
    InvalidGraphics = 4,

    /// <summary>
    /// ModellingTimeout has the same value as ModellingError (1), so the two compare equal, and a
    /// timeout stored as an integer reads back as a modelling error.
    /// </summary>
    [TradKeyWord("Expiration temps modelisation 3D")]
    ModellingTimeout = 1,

    Unknown = 5,
    Error = 6,
    Exception = 7,
    Geometry = 8,
    GraphicsProcess = 9,
    InternalError = 10,
    NotHandled = 11,
    SoftwareErrorGeneral = 12,
    EntityCreationFailed = 13,
    ComputingError = 14,
    Libraries = 15,
    NotComputable = 16,
    ThreadingToBrepException = 17
  }

  public enum ObjectType : int
	{
		Unknown = 0,

		Part = 1,
		Plate = 2,
		FoldedPlate = 3,
		Beam = 4,
		CurvedBeam = 5,
		Solid = 6,
		Weld = 7,
		Bolt = 8,
		Assembly = 9
	}

  /// <summary>
  /// Members run from coarsest to finest, so ordered comparisons such as greater than Medium work
  /// only while this ordering holds.
  /// </summary>
  public enum RepresentationLevel : int
  {
		Unknown = 0,
		Wire = 1,
		RawLow = 2,
		RawHigh = 3,
		VeryLow = 4,
		Low = 5,
		Medium = 6,
		High = 7,
		VeryHigh = 8,
		Cad = 9
	}

	public enum UpdateMode : int
	{
		Default = 0,
		Preview3D = 1,
		ByLevel = 2,
		Full = 3,
		None = 4,
		NoUpdate = None,
		PropertyOnly = 5
	}
}
