/*
 * Defines the shared vocabulary of the geometry code as int-backed enums: kinds of CAD geometry
 * and objects and where they came from; curve, surface and primitive kinds; and the outcome codes
 * of intersection and point-position tests. Each member has an explicit value, so a stored number
 * keeps its meaning as long as members keep their values. In most enums zero is Unknown, the value
 * of a field never set. Where zero is a real outcome (Equals, Coincide, On, Segment, Positive), an
 * unset variable reads as that outcome instead.
 */
namespace ValvoNia.Cad.Geometry
{
	/// <summary>
	/// Members prefixed Tekla take 1001 to 1016 and members prefixed Ifc take 2001 onward, so the
	/// thousands digit equals the CadSource value of that prefix (Tekla = 1, IFC = 2); for example
	/// IfcPlate is 2003, and 2003 / 1000 = 2. A new member goes in the block of its prefix.
	/// </summary>
	public enum CadGeometryType : int
	{
		Unknown = 0,

		TeklaPart = 1001,
		TeklaProfile = 1002,
		TeklaPosition = 1003,
		TeklaDeformingData = 1004,
		TeklaContourPlate = 1005,
		TeklaContourPoint = 1006,
		TeklaChamfer = 1007,
		TeklaCutPlane = 1008,
		TeklaFitting = 1009,
		TeklaEdgeChamfer = 1010,
		TeklaPlane = 1011,
		TeklaPoint = 1012,
		TeklaVector = 1013,
		TeklaBooleanPart = 1014,
		TeklaOffset = 1015,
		TeklaBeam = 1016,

		IfcElement = 2001,
		IfcBuildingElement = 2002,
		IfcPlate = 2003,
		IfcBeam = 2004,
		IfcColumn = 2005,
		IfcElementComponent = 2006,
		IfcDiscreteAccessory = 2007,
		IfcProduct = 2008,
		IfcObjectPlacement = 2009,
		IfcLocalPlacement = 2010,
		IfcPlacement = 2011,
		IfcAxis1Placement = 2012,
		IfcAxis2Placement = 2013,
		IfcAxis2Placement2D = 2014,
		IfcAxis2Placement3D = 2015,
		IfcDirection = 2016,
		IfcPoint = 2016,
		IfcCartesianPoint = 2017,
		IfcProductRepresentation = 2018,
		IfcProductDefinitionShape = 2019,
		IfcRepresentation = 2020,
		IfcShapeRepresentation = 2021,
		IfcRepresentationItem = 2022,
		IfcGeometricRepresentationItem = 2023,
		IfcBooleanResult = 2024,
		IfcBooleanClippingResult = 2025,
		IfcSolidModel = 2026,
		IfcManifoldSolidBrep = 2027,
		IfcFacetedBrep = 2028,
		IfcSweptAreaSolid = 2029,
		IfcExtrudedAreaSolid = 2030,
		IfcHalfSpaceSolid = 2031,
		IfcSurface = 2032,
		IfcElementarySurface = 2033,
		IfcPlane = 2034,
		IfcCsgPrimitive3D = 2035,
		IfcBlock = 2036,
		IfcSphere = 2037,
		IfcRectangularPyramid = 2038,
		IfcRightCircularCone = 2039,
		IfcRightCircularCylinder = 2040,
		IfcCsgSolid = 2041,
		IfcTopologicalRepresentationItem = 2042,
		IfcVertex = 2043,
		IfcVertexPoint = 2044,
		IfcEdge = 2045,
		IfcSubedge = 2046,
		IfcOrientedEdge = 2047,
		IfcEdgeCurve = 2048,
		IfcPath = 2050,
		IfcCurve = 2051,
		IfcLoop = 2052,
		IfcVertexLoop = 2053,
		IfcEdgeLoop = 2054,
		IfcPolyLoop = 2055,
		IfcFaceBound = 2056,
		IfcFaceOuterBound = 2057,
		IfcFace = 2058,
		IfcFaceSurface = 2059,
		IfcAdvancedFace = 2060,
		IfcConnectedFaceSet = 2061,
		IfcClosedShell = 2062,
		IfcOpenShell = 2063,
		IfcFacetedBrepWithVoids = 2064,
		IfcAdvancedBrep = 2065,
		IfcAdvancedBrepWithVoids = 2066,
		IfcExtrudedAreaSolidTapered = 2067,
		IfcRevolvedAreaSolid = 2068,
		IfcRevolvedAreaSolidTapered = 2069,
		IfcFixedReferenceSweptAreaSolid = 2070,
		IfcSurfaceCurveSweptAreaSolid = 2071,
		IfcSweptDiskSolid = 2072,
		IfcSweptDiskSolidPolygonal = 2073,
		IfcProfileDef = 2074,
		IfcVector = 2075,
		IfcLine = 2076,
		IfcCompositeCurveSegment = 2077,
		IfcCompositeCurve = 2078,
		IfcBoundedCurve = 2079,
		IfcArbitraryOpenProfileDef = 2080,
		IfcArbitraryClosedProfileDef =  2081,
		IfcCenterLineProfileDef = 2080,
		IfcArbitraryProfileDefWithVoids = 2081,
		IfcTrimmedCurve = 2082,
		IfcReparametrisedCompositeCurveSegment = 2083,
		IfcBoundaryCurve = 2084,
		IfcBSplineCurve = 2085,
		IfcBSplineCurveWithKnots = 2086,
		IfcRationalBSplineCurveWithKnots = 2087,
		IfcOuterBoundaryCurve = 2088,
		IfcConic = 2089,
		IfcEllipse = 2090,
		IfcCircle = 2091,
		IfcCompositeCurveOnSurface = 2092,
		IfcPcurve = 2093,
		IfcOffsetCurve2D = 2094,
		IfcOffsetCurve3D = 2095,
		IfcCartesianTransformationOperator = 2096,
		IfcCartesianTransformationOperator2D = 2097,
		IfcCartesianTransformationOperator2DnonUniform = 2098,
		IfcCartesianTransformationOperator3D = 2099,
		IfcCartesianTransformationOperator3DnonUniform = 2100,
		IfcCompositeProfileDef = 2101,
		IfcDerivedProfileDef = 2102,
		IfcMirroredProfileDef = 2103,
		IfcParameterizedProfileDef = 2104,
		IfcCircleProfileDef = 2105,
		IfcCircleHollowProfileDef = 2106,
		IfcEllipseProfileDef = 2107,
		IfcRectangleProfileDef = 2108,
		IfcRectangleHollowProfileDef = 2109,
		IfcRoundedRectangleProfileDef = 2110,
		IfcTrapeziumProfileDef = 2111,
		IfcIShapeProfileDef = 2112,
		IfcLShapeProfileDef = 2113,
		IfcUShapeProfileDef = 2114,
		IfcTShapeProfileDef = 2115,
		IfcCShapeProfileDef = 2116,
		IfcZShapeProfileDef = 2117,
		IfcAsymmetricIShapeProfileDef = 2118,
		IfcBoxedHalfSpace = 2119,
		IfcPolygonalBoundedHalfSpace = 2120,
		IfcBoundingBox = 2121,
		IfcPolyLine = 2122,
		IfcFeatureElement = 2123,
		IfcFeatureElementAddition = 2124,
		IfcFeatureElementSubtraction = 2125,
		IfcSurfaceFeature = 2126,
		IfcProjectionElement = 2127,
		IfcVoidingFeature = 2129,
		IfcOpeningElement = 2130,
		IfcOpeningStandardCase = 2131,
		IfcBezierCurve = 2132,
		IfcRationalBezierCurve = 2133,
		IfcMember = 2134,
		IfcWall = 2135,
		IfcStairFlight = 2136,
		IfcStair = 2137,
		IfcSlab = 2138,
		IfcRoof = 2139,
		IfcRampFlight = 2140,
		IfcRamp = 2141,
		IfcRailing = 2142,
		IfcDoor = 2143,
		IfcCurtainWall = 2144,
		IfcRepresentationMap = 2145,
		IfcMappedItem = 2146,
		IfcWindow = 2147,
		IfcWallStandardCase = 2148,
		IfcBuildingElementProxy = 2149,
		IfcFastener = 2150
	}

	public enum CadModelingType : int
	{
		Unknown = 0,
		Solids = 1,
    Faces = 2
  }

  /// <summary>
  /// Uses the same thousands blocks as CadGeometryType but numbers each block on its own, so equal
  /// names do not share values: IfcBeam is 2002 here and 2004 there, and IfcPlate is 2007 here and
  /// 2003 there; map between the two enums by name, not by int.
  /// </summary>
  public enum CadObjectType : int
  {
    Unknown = 0,
    TeklaBeam = 1001,
    TeklaContourPlate = 1002,
    TeklaPolybeam = 1003,
    IfcBuildingElementProxy = 2001,
    IfcBeam = 2002,
    IfcColumn = 2003,
    IfcCurtainWall = 2004,
    IfcDoor = 2005,
    IfcMember = 2006,
    IfcPlate = 2007,
    IfcRailing = 2008,
    IfcRamp = 2009,
    IfcRampFlight = 2010,
    IfcRoof = 2011,
    IfcSlab = 2012,
    IfcStair = 2013,
    IfcStairFlight = 2014,
    IfcWall = 2015,
    IfcWallStandardCase = 2016,
    IfcWindow = 2017,
    IfcDiscreteAccessory = 2018,
    IfcFooting = 2019,
    IfcPile = 2020,
    IfcBuildingElementPart = 2021,
    IfcReinforcementBar = 2022,
    IfcReinforcementMesh = 2023,
    IfcTendon = 2024,
    IfcTendonAnchor = 2025
  }

	/// <summary>
	/// Only Tekla = 1 and IFC = 2 line up with a thousands block in CadGeometryType and
	/// CadObjectType; DSTV, STEP and Autocad have no block in either.
	/// </summary>
	public enum CadSource : int
	{
		Unknown = 0,

		Tekla = 1,
		IFC = 2,
		DSTV = 3,
		STEP = 4,
		Autocad = 5
	}
	
  /// <summary>
  /// Zero is Equals rather than a no-result value, so a default-initialised variable reads as equal
  /// circles; Disjoint is 3 here but 1 in CircleLineIntersectionType, and TwoPoints is 2 here but 3
  /// there.
  /// </summary>
  public enum CircleIntersectionType : int
	{
		Equals = 0,
		UniquePoint = 1,
		TwoPoints = 2,
		Disjoint = 3,
		NotOnSamePlane = 4
	}

	public enum CircleLineIntersectionType : int
	{
		NotOnSamePlane = 0,
		Disjoint = 1,
		UniquePoint = 2,
		TwoPoints = 3
	}
	
	/// <summary>
	/// Union, Intersection and Difference are 1, 2 and 3 here, while the Ifc2x3 BooleanOperator
	/// numbers them 0, 1 and 2, so an int copied across is off by one: BooleanOperator.UNION (0)
	/// would read as CsgOperator.Unknown.
	/// </summary>
	public enum CsgOperator : int
	{
		Unknown = 0,

		Union = 1,
		Intersection = 2,
		Difference = 3
	}

	public enum CurveIntersectionType : int
	{
		NoIntersection = 0,
		Coincide = 1,
		Intersection = 2,
	}

	/// <summary>
	/// This is the type of the CurveType property of both ICurve2D and ICurve3D; Segment is 0, so a
	/// default value reads as a segment.
	/// </summary>
	public enum CurveType : int
	{
		Segment = 0,
		Arc = 1,
		Circle = 2,
		Path = 3,
		Rectangle = 4,
		Triangle = 5,
		Ellipse = 6,
		EllipticalArc = 7,
		Spline = 8,
		Line = 9
	}

	public enum Geometry3DType : int
	{
		Unknown = 0,

		Solid = 1,
		BRep = 2,
		Cad = 3
	}

  public enum GeometryDeformationType : int
  {
    Unknown = 0,
    Folded = 1,
    Unfolded = 2,
    // 017 ExportCAM3D (chosen)
    NotDeformed = 3,
    DeformFlatPlate = 4,
    DeformModel = 5
  }

  public enum GeometrySource : int
  {
    Unknown = 0,
    Default = 1,
    CAD = 2,
    Manual = 3,
    Automatic = 4,
    // 017 ExportCAM3D (chosen)
    Tekla = 5
  }


  /// <summary>
  /// The highest value in use is 54 (PolygonBRep), so a member appended after it without a value
  /// gets 55 under C# numbering rules.
  /// </summary>
  public enum GeometryType : int
  {
		Unknown = 0,

		ProfileSection = 1,
		DefaultOutline = 2,
		ContourOutline = 3,
		ContourInline = 4,
		Contour = 5,
		Chamfer = 6,
		Break = 7,
		Macro = 8,
		Hole = 9,
		SlopedHole = 9,
		HoleOption = 12,
		Scribing = 13,
		Marking = 14,
		Toolpath = 15,
		Pocketing = 16,
		Extrusion = 17,
		ExtrusionCurves = 18,
		DeformedExtrusion = 19,
    FoldLine = 20,
		Faces = 21,
		Solid = 22,
		Cad = 23,
		Leadcut = 24,
		LeadcutDirection = 25,
		LeadcutCompensation = 26,
		Draft = 27,
    Weld = 28,
		Cam = 29, 
		LeadIn = 30,
		LeadOut = 31,
		ScribingDirection = 32,
		MillingDirection = 33,
		MillingCompensation = 34,
		ToolPathDirection = 35,
		ToolPathCompensation = 36,
		BlindHole = 37,
		Pointing = 38,
    ContourHiddenLines = 39,
    HoleReference = 40,
    // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
    Circle = 41,
    Ellipse = 42,
    // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
    Chain = 43,
    Contours = 44,
    DeploymentZone = 45,
    MovingPath = 46,
    PATH2D_MILLING_OPTION_G0 = 47,
    PATH2D_MILLING_OPTION_G176 = 48,
    PATH2D_PATH_OPTION_G0 = 49,
    PATH2D_PATH_OPTION_G176 = 50,
    PositionXYNeutralLeadCuttingTool = 51,
    TwinLines = 52,
    XYNeutralArea = 53,
		// 017 ExportCAM3D (chosen)
		PolygonBRep = 54
	}

	public enum IntervalInclusivOption : int
	{
		Closed = 0,
		StartOpenedEndClosed = 1,
		StartClosedEndOpened = 2,
		Opened = 3
	}

	/// <summary>
	/// Parallel and Disjoint sit at 1 and 3 here, while SegmentIntersectionType has Disjoint at 1,
	/// Parallel at 2 and UniquePoint at 3, so the int 3 means Disjoint for lines but UniquePoint
	/// for segments.
	/// </summary>
	public enum LineIntersectionType : int
	{
		Coincide = 0,
		Parallel = 1,
		UniquePoint = 2,
		Disjoint = 3
	}
	
  public enum Model3DType : int
  {
		Unknown = 0,

		Brep = 1,
		ExtrudedFace = 2,
		Mesh = 3,
		SweptFace = 4,
		PrimitiveSolid = 5,
		HalfPlane = 6,
		PlanarCurve = 7,
		Solid = 8,
		Text = 9,
		// 017 ExportCAM3D (chosen)
		Polygon = 10
	}

	/// <summary>
	/// Coincide is 0 and NotApplicable is 9, so an unset result reads as Coincide, not as
	/// NotApplicable.
	/// </summary>
	public enum PathIntersectionType : int
	{
		Coincide = 0,
		Inside = 1,
		Outside = 2,
		Intersection = 3,
		PartiallyInside = 4,
		PartiallyOutside = 5,
		Include = 6,
		PartiallyInclude = 7,
		PartiallyIncludeAndInside = 8,
		NotApplicable = 9
	}

	public enum PlaneArcIntersectionType : int
	{
		Coincide = 0,
		Disjoint = 1,
		UniquePoint = 2,
		TwoPoints = 3
	}

	/// <summary>
	/// Here and in PlaneLineIntersectionType, 0, 1 and 2 are Coincide, Disjoint and the
	/// single-result case, so the two enums agree value for value.
	/// </summary>
	public enum PlaneIntersectionType : int
	{
		Coincide = 0,
		Disjoint = 1,
		UniqueLine = 2
	}

	public enum PlaneLineIntersectionType : int
	{
		Coincide = 0,
		Disjoint = 1,
		UniquePoint = 2
	}

	public enum PointPositionType : int
	{
		On = 0,
		Outside = 1,
		Inside = 2,
	}

	public enum PrimitiveType : int
	{
		Unknown = 0,

		Box = 1,
		Sphere = 2,
		Cylinder = 3,
		Torus = 4,
		Spring = 5,
		Cone = 6
	}

	public enum SegmentIntersectionType : int
	{
		Coincide = 0,
		Disjoint = 1,
		Parallel = 2,
		UniquePoint = 3
	}

	/// <summary>
	/// Values are 0 and 1, not +1 and -1: casting Negative to int gives 1, so a multiplier must be
	/// mapped from the member, for example Negative to -1.0.
	/// </summary>
	public enum Sign : int
	{
		Positive = 0,
		Negative = 1
	}

	/// <summary>
	/// This is the type of ISurface3D.SurfaceType; Planar is 0, so an unset value reads as planar.
	/// </summary>
	public enum SurfaceType : int
	{
		Planar = 0,
		Cylindrical = 1,
		Conical = 2,
		Nurbs = 3,
		Tabulated = 4,
		Dorledoral = 5,
		Toroidal = 6,
		Revolved = 7
	}

  public enum SweepMethod : int
  {
		ByPath = 0,
		ByCurve = 1
	}
}
