namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Tooling category. The stored values must stay fixed, so new kinds are added at the end, as
	/// Draft, Cambering and Shortening were. Macro is documented as coping. Unmapped is kept
	/// separate from Unknown. The last three kinds are added during detailing on site.
	/// </summary>
	public enum ToolingType
	{
		/// <summary>
		/// <para>
		/// Any type of tooling not listed below
		/// </para>
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// <para>
		/// Break type tooling
		/// </para>
		/// </summary>
		Break = 1,
		/// <summary>
		/// <para>
		/// Hole type tooling
		/// </para>
		/// </summary>
		Hole = 2,
		/// <summary>
		/// <para>
		/// Marking type tooling
		/// </para>
		/// </summary>
		Marking = 3,
		/// <summary>
		/// <para>
		/// Scribing type tooling
		/// </para>
		/// </summary>
		Scribing = 4,
		/// <summary>
		/// <para>
		/// Coping type tooling
		/// </para>
		/// </summary>
		Macro = 5,
		/// <summary>
		/// <para>
		/// Lead cut type tooling
		/// </para>
		/// </summary>
		Leadcut = 6,
		/// <summary>
		/// <para>
		/// Chamfer type tooling
		/// </para>
		/// </summary>
		Chamfer = 7,
		/// <summary>
		/// <para>
		/// Fold type tooling
		/// </para>
		/// </summary>
		Fold = 8,
		/// <summary>
		/// <para>
		/// Contour type tooling
		/// </para>
		/// </summary>
		Contour = 9,
		/// <summary>
		/// <para>
		/// Milling type tooling
		/// </para>
		/// </summary>
		Milling = 10,
		/// <summary>
		/// <para>
		/// Welding type tooling
		/// </para>
		/// </summary>
		Weld = 11,
		/// <summary>
		/// <para>
		/// Unmapped tooling
		/// </para>
		/// </summary>
		Unmapped = 12,
		/// <summary>
		/// <para>
		/// ToolPath tooling
		/// </para>
		/// </summary>
		ToolPath = 13,
		/// <summary>
		/// <para>
		/// Draft tooling added to a part during detailing on site
		/// </para>
		/// </summary>
		Draft = 14,
		/// <summary>
		/// <para>
		/// Cambering tooling added to a part during detailing on site
		/// </para>
		/// </summary>
		Cambering = 15,
		/// <summary>
		/// <para>
		/// Shortening tooling added to a part during detailing on site
		/// </para>
		/// </summary>
		Shortening = 16,
		// Kinds named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		BLOCK,
		MacroLabel,
		None,
		Opticut,
		TextLabel,
		// Other-version kinds that the ElnoRa.Graphics work units (169: PartPreviewEyeshotCam2DWorkUnit2D, PartPreviewWorkUnitSolid2D, PartPreviewWorkUnitRensaren2D) tag their entities with; no part gives their values: chosen.
		Outline = 22,
		Outlines = 23,
		Machining = 24,
		Label = 25,
		Symbology = 26,
		PATHTOOL = 27,
		Others = 28,
		ORIGIN_SYMBOL = 29,
		MILLAGE = 30,
		Layer = 31,
		Level = 32,
		Serie = 33,
		Lock = 34,
		Inline = 35,
		Basket = 36,
		// Other-version names that 121 (WA.DraneRa.Export) reads: the saw cut of a bar is its Break (121's NestingToolingData); Notch, Slot and FreeContour: chosen.
		PartCut = Break,
		Cut = Break,
		PartHole = Hole,
		PartMarking = Marking,
		Notch = 37,
		Slot = 38,
		FreeContour = 39,
		// Other-version kinds of a nesting's toolings that 116's NestingToolingData collects; no part gives their values: chosen.
		Stamp = 40,
		Micro_Joints = 41,
		Common_Line = 42,
		// Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
		Extremity = 43,
		// Other-version names that ValvoNia.Services.Cad (055: PartExtensions.AjustAutoMark, EwxConverter) reads; no part gives their values: chosen.
		BloqueadoA = 44,
		BloqueadoB = 45,
		Symbol = 46,
		// Other-version member that 116's NordaVan export picks its web breaks by; own value.
		PartBreak = 47, // chosen
		// Other-version members (upper-case) that 116's VelsatoABCM tooling rows tell apart; own values.
		BREAK = 48, // chosen
		HOLE = 49, // chosen
		MARKING = 50, // chosen
		LEADCUT = 51, // chosen
		MACRO = 52, // chosen
		SCRIBING = 53, // chosen
		// Other-version member that 116's Geka hole rows tell round holes by; own value.
		CircularHole = 54, // chosen
		// Other-version members that 116's Danobat export tells its drillings and web toolings by; own values.
		Drill = 55, // chosen
		Web = 56, // chosen
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Classic,
		ContourCutting,
		EllipsisMilling,
		Excellon,
		MULTITOOLS_CHAMFER,
		MULTITOOLS_MANUAL_DRILLING,
		MULTITOOLS_MARKING,
		MULTITOOLS_MILLING,
		MULTITOOLS_SCRIBING,
		RearDrilling,
		ThreadMarker,
		// Other-version member that 116's Velsato TDK tooling rows (JalnoRa) compute from the bar nesting; own value (chosen).
		Moulure,
	}
}
