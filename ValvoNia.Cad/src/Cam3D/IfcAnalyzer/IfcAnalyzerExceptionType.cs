
namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
	/// <summary>
	/// Represents the type of IfcAnalyzerException that is thrown by the related handling class.
	/// </summary>
	public enum IfcAnalyzerExceptionType
	{
		/// <summary>
		/// <para>
		/// Unknown exception type.
		/// </para>
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// <para>
		/// The CAD file object type is unknown.
		/// </para>
		/// </summary>
		UnknownCadType = 1,
		/// <summary>
		/// <para>
		/// There is no geometry entities in the CAD file.
		/// </para>
		/// </summary>
		NoGeometries = 2,
		/// <summary>
		/// <para>
		/// Modeling implied some errors.
		/// </para>
		/// </summary>
		ErrorCadSolidsModeling = 3,
		/// <summary>
		/// <para>
		/// The CAD object contains no solid geometry.
		/// </para>
		/// </summary>
		NoSolidsInCadObject = 4,
		/// <summary>
		/// <para>
		/// The CAD file object type is unknown.
		/// </para>
		/// </summary>
		UnknownCadObjectType = 5,
		/// <summary>
		/// <para>
		/// A plate has no valid contour.
		/// </para>
		/// </summary>
		PlateWithNoContour = 6,
		/// <summary>
		/// <para>
		/// One or more errors occurs during face analysis.
		/// </para>
		/// </summary>
		ErrorFaceAnalysis = 7,
		/// <summary>
		/// <para>
		/// One or more errors occurs during part solids modeling.
		/// </para>
		/// </summary>
		ErrorPartModeling = 8,
		/// <summary>
		/// <para>
		/// Specified profile is invalid.
		/// </para>
		/// </summary>
		UnknownProfile = 9,
		/// <summary>
		/// <para>
		/// Profile analyzer are not able to instantiate profile solid
		/// </para>
		/// </summary>
		NoBeamSolid = 10,
		/// <summary>
		/// <para>
		/// No suitable solid created for this section type
		/// </para>
		/// </summary>
		UnknownProfileAnalyzer = 11,
		/// <summary>
		/// <para>
		/// One or more errors occurs during part tooling solids modeling.
		/// </para>
		/// </summary>
		ErrorPartToolingModeling = 12,
		// Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
		ErrorReadingIfcFromCadFile = 13,
		UnknownUnitConversion = 14,
		MissingContour = 15,
		CantWorkWithUniqueVertex = 16,
		ProfileNotFound = 17,
		MacroNotExtracted = 18,
		BadMacroExtraction = 19,
		ImpossibleToAssignM5 = 20,
		ErrorReadingCurveMacro = 21,
		M5Error = 22,
		M5Warn = 23,
		WarningNoIge = 24,
	}
}
