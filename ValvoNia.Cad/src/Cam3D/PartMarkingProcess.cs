using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Marking process; Normal shows as "Disque" in the UI, and LeadCut marks by lead cut.
	/// </summary>
	public enum PartMarkingProcess
	{
		[TradKeyWord("Indefini")]
		Undefined = 0,
		[TradKeyWord("Disque")]
		Normal = 1,
		[TradKeyWord("Scribing")]
		Scribing = 2,
		[TradKeyWord("Leadcut")]
		LeadCut = 3,
		[TradKeyWord("Jet d'encre")]
		Inkjet = 4,
		[TradKeyWord("Micropercussion")]
		DotMarking = 5,
		// Other-version member that ValvoNia.Services.Cad (055, AutoMarkHelper) names; a value of its own.
		Padding = 6,
		// Other-version name that ValvoNia.Services.Cad (055, ScribingComputationOptions) sets as its default; a value of its own.
		PlasmaCutting = 7,
		// Other-version names that NormeLin.Plm (030: PrivoVik3DPartHoleExtensions.cs) reads; no part gives their values: chosen.
		Embossing = 8,
		Marking = 9,
		Other = 10,
		Transfer = 11,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		ByDisk = 12,
		ByLaser = 14,
		// Other-version name that 082's MarkingPartTimeCalc times as punch marking ("Poincon"); no part gives its value: chosen.
		Punching = 15,
		// Other-version members the 4.1.3 drafter (042) names; own values (chosen).
		MAOA,
		MM,
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Engrave,
		Hammer,
		NotchTool,
		PlasmaArc,
		// Other-version members the 4.1.2 R2 drafter (102) sends as marking opcodes; own values (chosen).
		Milling,
		Grind,
		// Other-version member that Jalvavel.Fnc's mark conversion (131, FncConverter.OtherToFnc) scribes; own value (chosen).
		Author,
	}
}
