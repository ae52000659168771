using System;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Represents a section type.
	/// </summary>
	[Serializable]
	public enum SectionType
	{
		/// <summary>
		/// <para>
		/// Unknown type.
		/// </para>
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// <para>
		/// Plate type.
		/// </para>
		/// </summary>
		Plate = 1,
		/// <summary>
		/// <para>
		/// I type.
		/// </para>
		/// </summary>
		I = 2,
		/// <summary>
		/// <para>
		/// U type.
		/// </para>
		/// </summary>
		U = 3,
		/// <summary>
		/// <para>
		/// L type.
		/// </para>
		/// </summary>
		L = 4,
		/// <summary>
		/// <para>
		/// M type.
		/// </para>
		/// </summary>
		M = 5,
		/// <summary>
		/// <para>
		/// RU type.
		/// </para>
		/// </summary>
		RU = 6,
		/// <summary>
		/// <para>
		/// RO type.
		/// </para>
		/// </summary>
		RO = 7,
		/// <summary>
		/// <para>
		/// B type.
		/// </para>
		/// </summary>
		B = 8,
		/// <summary>
		/// <para>
		/// T type.
		/// </para>
		/// </summary>
		T = 9,
		/// <summary>
		/// <para>
		/// C AlphaSection compatible type.
		/// </para>
		/// </summary>
		C = 10,
		/// <summary>
		/// <para>
		/// W type.
		/// </para>
		/// </summary>
		W = 11,
		/// <summary>
		/// <para>
		/// BF type.
		/// </para>
		/// </summary>
		BF = 12,
		/// <summary>
		/// <para>
		/// Z AlphaSection compatible type.
		/// </para>
		/// </summary>
		Z = 13,
		/// <summary>
		/// <para>
		/// E AlphaSection compatible type.
		/// </para>
		/// </summary>
		E = 14,
		/// <summary>
		/// <para>
		/// FB type.
		/// </para>
		/// </summary>
		FB = 15,
		/// <summary>
		/// <para>
		/// HB type.
		/// </para>
		/// </summary>
		HB = 16,
		/// <summary>
		/// <para>
		/// Custom type.
		/// </para>
		/// </summary>
		Custom = 17,
		// Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
		Pipe = 18,
		// Other-version members that ValvoNia.Services.Cad (055, LeadcutsHelper) names; values of their own.
		HEAHEB = 19,
		IPEIPN = 20,
		// Other-version member that ValvoNia.Services.Cad (055, ProcessSolid) names; a value of its own.
		Machining = 21,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		TE = 22,
		TH = 23,
		UB = 24,
		UC = 25,
		// Other-version names that NormeLin.Plm (030: Cam3DNestingRemainRowManager.cs, Cam3DNeststkRowManager.cs, Cam3DPartRowManager.UpdateFromCam3D.cs, Part_Row.UpdateFlatStdProfile.cs, PrivoVik3DPartHoleExtensions.cs) reads; no part gives their values: chosen.
		Angle = 26,
		BFlat = 27,
		LFlat = 28,
		Profil = 29,
		Profile = 30,
		Rectangular = 31,
		Section = 32,
		TubeRect = 33,
		// Other-version members that NormeLin.Plm (FoldingParameters_Row) names; own values (chosen).
		Sheet = 34,
		Solid = 35,
		// Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
		CProfil = 36,
		LProfil = 37,
		SYMMETRICAL = 38,
		USERwire = 39,
		Undefined = 40,
		WIre = 41,
		WPIpe = 42,
		WRohr = 43,
		WVerbundAbstand = 44,
		// Other-version name that BarNestingEyeshotCam2DWorkUnit2D (169) reads; no part gives its value: chosen.
		HEA = 45,
		// Other-version name that 121 (WA.DraneRa.Export, FormExportOptions) reads; no part gives its value: chosen.
		Circular = 46,
		// 017 ExportCAM3D (chosen)
		Bar = 47,
		PlateSection = 48,
		Flat = 49,
		IProfile = 50,
		SECTION_PROFILE_ANGLE = 51,
		SECTION_PROFILE_ALL = 52,
		// Other-version names of the profile sides that 116's DSTV export screen (its symmetry rows) reads; own values (chosen).
		Right = 53,
		Top = 54,
		Left = 55,
		Bottom = 56,
		Web = 57,
		Flange = 58,
		Svg = 59,
		// Other-version names of the profile series that 116's Elrarel export screen (its symmetry rows) reads; own values (chosen).
		HEB = 60,
		HEM = 61,
		IPE = 62,
		IPN = 63,
		UPE = 64,
		// Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
		PANEL = 65,
		PROFIL_PANEL = 66,
		PROFIL = 67,
		PROFIL_OTHER = 68,
		Tube = 69,
		WITH_BOXFLANGE = 70,
		WITH_TBEAMFLANGE = 71,
		WITH_WEBPLATE = 72,
		WITH_CHANNELPLATE = 73,
		WITH_TBEAM = 74,
		RectangularBarArea = 75,
		Round = 76,
		Compose = 77,
		Box90 = 78,
		SHS = 79,
		R = 80,
		None = 81,
		H = 82,
		Double = 83,
		Cylinder = 84,
		CrossSection = 85,
		ConicShape = 86,
		// Other-version names that 116's PartUtils (SetTransformation) names: chosen.
		Mast = 87, // chosen
		FSection = 88, // chosen
		// Other-version names that 116's DXF import screen (FormImportAutocadManager) names.
		ProfileT = 89, // chosen
		ProfileL = 90, // chosen
		// Other-version members that 116's NordaVan export and its options screen name (its machine's shape kinds, the angle); own values.
		CornerShape = 91, // chosen
		PlateProfile = 92, // chosen
		UProfile = 93, // chosen
		LProfile = 94, // chosen
		MProfile = 95, // chosen
		RUProfile = 96, // chosen
		ROProfile = 97, // chosen
		BProfile = 98, // chosen
		TProfile = 99, // chosen
		CProfile = 100, // chosen
		WProfile = 101, // chosen
		BFProfile = 102, // chosen
		ZProfile = 103, // chosen
		EProfile = 104, // chosen
		FBProfile = 105, // chosen
		HBProfile = 106, // chosen
		P = 107, // chosen
		Cornière = 108, // chosen
		// Other-version members that 116's ZalmeTix export and options screen and its Zalmeto options screen name; own values.
		cUC = 109, // chosen
		cLC = 110, // chosen
		cIPE = 111, // chosen
		cHEA = 112, // chosen
		cHEB = 113, // chosen
		cAngularSide = 114, // chosen
		cPipe = 115, // chosen
		cBox = 116, // chosen
		cRectangular = 117, // chosen
		Beam_I = 118, // chosen
		Beam_U = 119, // chosen
		TUBO = 120, // chosen
		// Other-version members that 116's Velsato export options and tooling rows name (automatic section, UPN channel); own values.
		Auto = 109, // chosen
		UPN = 110, // chosen
		// Other-version members that 116's Valsaro export and options screen name; own values.
		Channel = 121, // chosen
		Beam = 122, // chosen
		Other = 123, // chosen
		// Other-version member that 116's VelsatoABCM options screen names; own value.
		RectangularTube = 111, // chosen
		// Other-version members that 116's Meba export options screen gives its symmetry rows; own values.
		Cshape = 124, // chosen
		Hshape = 125, // chosen
		Ishape = 126, // chosen
		LShape = 127, // chosen
		Tshape = 128, // chosen
		UShape = 129, // chosen
		// Other-version member that 116's Geka manual setup names; own value.
		FlatBar = 130, // chosen
		// Other-version members that 116's Danobat export (its bars' section, its screen's symmetry rows) names; own values.
		BB = 131, // chosen
		SectionRectangle = 132, // chosen
		SectionTriangleRectangle = 133, // chosen
		SectionTriangleIsocele = 134, // chosen
		SectionH = 135, // chosen
		SectionCEast = 136, // chosen
		SectionTEast = 137, // chosen
		SectionIEast = 138, // chosen
		// Other-version member that 116's nomenclature (BOM) import tells a closed section by (its parts then take ProfileType.Closed); own value.
		Closed = 139, // chosen
		// Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
		Generic = 140,
		BULB = 141,
		BoxProfile = 142,
		Specific = 143,
		// Other-version member that 082 Cam3DProjectImportManager names; own value (chosen).
		H_Section = 144,
		// Other-version member that 082 MacroAndCutChecker asks a web coping's plane for; own value (chosen).
		TopoOutside = 145,
		// Other-version purlin sections that 082's PartReferenceUpdater names (their holes take the default reference); own values (chosen).
		Purlin = 146,
		Purlin4Rails = 147,
		Purlin5Rails = 148,
		PurlinOpen = 149,
		PurlinClosed = 150,
		// Other-version member whose parts 053's cutting manager (FormCuttingManager) leaves out of its break-angle rows; no part gives its meaning or value: chosen.
		PUT = 151,
		// Other-version member that 057's OdP mapper gives Z-shaped MSPF profiles; no part gives its meaning or value: chosen.
		oT = 152,
		// Other-version (ship-building) sections that 116's Tallalor export (Export.GeneratePart) dispatches its section generators on; own values (chosen).
		ELEMENT_CURVE = 153,
		CUBE = 154,
		STG = 155,
		PLATE_CURVED_SURFACE = 156,
		PLATE_V_SECTION = 157,
		PLATE_CURVE = 158,
		PLATE = 159,
		ANGLE = 160,
		BAR_LYR = 161,
		BAR_HP = 162,
		// Other-version member: the default section 053's send-to-production preview reads a nesting's profile category with; own value (chosen).
		Real = 163,
		// Other-version sections the affair screen's part actions test (TJ beams, the inner, hollow inner and outer round
		// profiles) and its preview passes (corrugated sheet); own values (chosen).
		TJ = 164,
		ProfileRondInterieur = 165,
		ProfileRondInterieurCreux = 166,
		ProfileRondExterieur = 167,
		Corrugate = 168,
	}
}
