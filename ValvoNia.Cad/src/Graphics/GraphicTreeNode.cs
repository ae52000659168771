using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Graphics
{
	public enum BlockItemType : int
	{
		Unknown = 0,

		Root = 1,
		Profile = 2,
		Part = 3,
		Assembly = 4,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Card = 5,
		Contour = 6,
		Instance = 7,
		ModelBlock = 8,
		Origin = 9,
		PartBlock = 10,
		ProfileItem = 11,
		Sketch = 12,
	}

	public enum BlockType : int
	{
		Unknown = 0,

		Node = 1,
		Object = 2,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Standard = 3,
		Item = 4,
		Card = 5,
		ModelBlock = 6,
		UserBlock = 7,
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
		Planar = 1,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Lines_Arcs = 2,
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
    /// ModellingTimeout has its own value (20), distinct from every other member, so a timeout
    /// stored as an integer reads back as a timeout.
    /// </summary>
    [TradKeyWord("Expiration temps modelisation 3D")]
    ModellingTimeout = 20,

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
    ThreadingToBrepException = 17,
    // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
    Empty = 18,
    Null = 19,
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
		Assembly = 9,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Block = 10,
		Entity = 11,
		Symbol = 12,
		Instance = 13,
		ComponentInstance = 14,
		Composite = 15,
		PartProfile = 16,
		// Other-version names that NormeLin.Plm (030: Cam3DPartRowManager.UpdateCam3D.cs, Cam3DPartRowManager.UpdatePartTables.cs) reads; no part gives their values: chosen.
		Binary = 17,
		GeometryObject = 18,
		Group = 19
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
		Cad = 9,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		None = 10,
		Basic = 11,
		Block = 12,
		Detail = 13,
		Full = 14,
		Beam = 15,
		Mesh = 16,
		Brep = 17,
		HolesBrep = 18,
		AllBrep = 19,
		AllToolingsBrep = 20,
		SolidMesh = 21,
		SolidBrep = 22,
		Real = 23,
		All = 24,
		Paths = 25,
		Pockets = 26,
		Cusps = 27,
		Standard = 28,
		Debug = 29,
		// Other-version names that NormeLin.Plm (030: Cam3DPartRowManager.UpdateCam3D.cs) reads; no part gives their values: chosen.
		LongVersion = 30,
		// Other-version name that 116's EasyCheck export asks its assembly previews in (chosen).
		BoundingSphere = 31,
		// Other-version names that 116's STEP export asks its part (without markings) and assembly previews in (chosen).
		NoMarking = 32,
		AssemblyInfos = 33,
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Precise,
	}

	public enum UpdateMode : int
	{
		Default = 0,
		Preview3D = 1,
		ByLevel = 2,
		Full = 3,
		None = 4,
		NoUpdate = None,
		PropertyOnly = 5,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		All = 6,
		Force = 7,
		UpdateAll = 8,
		// Other-version names that NormeLin.Plm (030: Cam3DPartRowManager.UpdateCam3D.cs) reads; no part gives their values: chosen.
		FromCam = 9,
		FromModel = 10
	}
}
