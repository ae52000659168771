using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Part face a tooling lies on. The TradKeyWord text is the French display label. The internal
	/// flange faces are 7 and 8.
	/// </summary>
	public enum PartPlane
	{
		[TradKeyWord("INCONNU")]
		Unknown = 0,
		[TradKeyWord("AME")]
		FrontWeb = 1,
		[TradKeyWord("AME ARRIERE")]
		BackWeb = 2,
		[TradKeyWord("AILE SUPERIEURE")]
		TopFlange = 3,
		[TradKeyWord("AILE INFERIEURE")]
		BottomFlange = 4,
		[TradKeyWord("FRONT")]
		FrontSection = 5,
		[TradKeyWord("ARRIERE")]
		BackSection = 6,
		[TradKeyWord("AILE SUPERIEURE INTERNE")]
		InternalTopFlange = 7,
		[TradKeyWord("AILE INFERIEURE INTERNE")]
		InternalBottomFlange = 8,

		/// <summary>Named only by CCam.ConvertLeadcut, a piece of another version; nothing in this version sets them.</summary>
		Web = 9,
		BobtailWeb = 10,
		/// <summary>Named by Jalvavel.Fnc (FncConverter.GetFncFace, another version: the X, Y and XZ planes); own values.</summary>
		X = 11,
		Y = 12,
		XZ_INF = 13,
		XZ_SUP = 14,
		// Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
		Right = 15,
		Top = 16,
		Bottom = 17,
		Left = 18,
		// Other-version names that ElnoRa.Graphics (169) reads, with their own values.
		Front = 19,
		Back = 20,
		// Other-version name that ValvoNia.Services.Cad (055, LeadcutsHelper) reads, with a value of its own.
		External = 21,
		// Other-version names that ValvoNia.Cn (193, PartMacroHelper) reads, with values of their own.
		V = 22,
		H = 23,
		O = 24,
		// Other-version name that ValvoNia.Services.Cad (055, ProcessSolid) reads, with a value of its own.
		Outer = 25,
		// Other-version names of the mark planes that ValvoNia.Services.Cad (055, AutoMarkHelper) reads, with values of their own.
		XY = 26,
		YZ = 27,
		XZ = 28,
		// Other-version names of the inner sides that NormeLin.Plm (030, MacroHelper) reads, with values of their own.
		LeftInside = 29,
		RightInside = 30,
		// Other-version names that NormeLin.Plm (030: Cam3DNestBarRowManager.cs, TrusquinsDiameterManager.cs) reads; no part gives their values: chosen.
		TopWeb = 31,
		_0X_0Y_90Z = 32,
		_0X_90Y_0Z = 33,
		_90X_0Y_0Z = 34,
		_90X_90Y_0Z = 35,
		// Other-version member that NormeLin.Plm's NotchTool names; own value (chosen).
		Flange = 36,
		// Planes named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		Center,
		Down,
		Horizontal,
		Side1,
		// Other-version members that NormeLin.Plm (HoleTool) names; own value (chosen).
		Vertical = 41,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		LeftFacePlane = 42,
		RightFacePlane = 43,
		TopFacePlane = 44,
		// Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
		Undefined = 45,
		TopView = 46,
		RightView = 47,
		RearView = 48,
		LeftView = 49,
		Rear = 50,
		Z_NEGATIVE = 51,
		// Other-version names that 121 (WA.DraneRa.Export, FormManualSetupManager) reads; no part gives their values: chosen.
		XMax = 52,
		XMin = 53,
		YMax = 54,
		YMin = 55,
		/// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
		TopSide = 56,
		// 017 ExportCAM3D (chosen)
		None = 57,
		// Other-version members that 166 (Ralnenex export) names; own values (chosen).
		Internal = 58,
		Opposite_Internal = 59,
		Opposite_Outer = 60,
		// Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
		Any = 61,
		NotIdentify = 62,
		Other = 63,
		Composite = 64,
		XY_P = 65,
		XY_M = 66,
		XZ_P = 67,
		XZ_M = 68,
		YPlus = 69,
		YMinus = 70,
		ZPlus = 71,
		ZMinus = 72,
		// Other-version names that ValvoNia.Services.Cad (055: PartExtensions.AjustAutoMark, EwxConverter) reads; no part gives their values: chosen.
		ZY = 73,
		Z = 74,
		// Other-version names that Jalvavel.Processes.Plm's RotatePartToolingManager (082, Minosse) swaps when it turns a part end for end; own values (chosen).
		StartCapEnd = 75,
		EndCapStart = 76,
		// Other-version members that 116's NordaVan export sorts its holes and angle lines by; own values.
		left = 77, // chosen
		Up = 78, // chosen
		XYMax = 79, // chosen
		YZMin = 80, // chosen
		YZMax = 81, // chosen
		XYMin = 82, // chosen
		// Other-version members that 116's Velsato tooling rows name (ZX plane forward and backward); own values.
		ZX_FORWARD = 83, // chosen
		ZX_BACKWARD = 84, // chosen
		// Other-version members that 116's Meba export and its options name; own values.
		Y_AXIS = 85, // chosen
		FlangeLeft = 86, // chosen
		FlangeRight = 87, // chosen
		// Other-version members that 116's Geka export names; own values.
		FlangeReversed = 88, // chosen
		WEB = 89, // chosen
		WEB_OPPOSITE = 90, // chosen
		WebReversed = 91, // chosen
		// Other-version member (side code 4) that 082's MacroFileReference reads; own value.
		W = 92, // chosen
		// Other-version members that 116's Danobat export sorts its toolings onto the machine faces by (flanges 1/2, webs A/B/bottom, interior/exterior web); own values.
		Flange1 = 93, // chosen
		Flange2 = 94, // chosen
		WebA = 95, // chosen
		WebB = 96, // chosen
		WebBot = 97, // chosen
		InteriorWeb = 98, // chosen
		ExteriorWeb = 99, // chosen
		// Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
		I = 100,
		C = 101,
		D = 102,
		// Other-version members that 082 CheckPartProcess.CheckPart (the scribing check's back-side rule) names; own values (chosen).
		FirstSideHorizontal = 103,
		SecondSideHorizontal = 104,
		// Other-version members that 116's Velsato manual setup screen sorts its holes by (right/left stiffener sides); own values.
		RightStffener = 110, // chosen
		LeftStffener = 111, // chosen
		// Other-version members the 4.1.3 drafter (042) names; own values (chosen).
		Bed,
		FrontPars,
		NEUTRAL,
		// Other-version member: the inside face of sheet metal that 082's ComputeErectionMarksProcess marks; own value (chosen).
		Inside = 120,
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Above,
		BaseFlange,
		Below,
		Lower,
		Plane1,
		Upper,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		Perimeter = 121,
		XP = 122,
		YP = 123,
		ZP = 124,
		AR = 125,
		// Other-version member that 053's PartHoleRef falls back to for a missing plane (it matches no face); own value (chosen).
		All = 126,
		// Other-version side faces that 116's Velsato TDK writer (ExportTDK) maps to its head letters; own values (chosen).
		lx = 127,
		ly = 128,
		rx = 129,
		ry = 130,
		rz = 131,
		// Other-version member: the fourth face that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) gives its RY station; own value (chosen).
		RY = 132,
	}
}
