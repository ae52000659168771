namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Marking origin; the two automatic kinds match PartMarkingAuto's location split.
	/// </summary>
	public enum PartMarkingType
	{
		Undefined = 0,
		Manual = 1,
		AutomaticWithoutLocation = 2,
		AutomaticWithLocation = 3,
		Assembly = 4,
		ErectionMark = 5,
		// Other-version members that NormeLin.Plm's Part_Row (AddMarkings, DeleteMarkings) names; own values (chosen).
		All = 6,
		Automatic = 7,
		Auto = 8,
		Code = 9,
		Fabrication = 10,
		// Other-version member that 121 (WA.DraneRa.Export) names; own value (chosen).
		Top = 11,
		// Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
		Welding = 12,
		NoTransformation = 13,
		// Other-version names that ValvoNia.Services.Cad (055: PartExtensions.AjustAutoMark, EwxConverter) reads; no part gives their values: chosen.
		MOULDED = 14,
		// Other-version member that 116's NordaVan export tests; own value.
		Rectangle = 15, // chosen
		// Other-version members that 116's Geka export tells centred and reversed marks by; own values.
		Center = 16, // chosen
		Reverse = 17, // chosen
		// Other-version members that 082's part check (CheckPartProcess.ApplicationProcess) skips as marks that remove no material; own values.
		Point = 18, // chosen
		Warning = 19, // chosen
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Arrow,
		Barcode,
		HandMade,
		IAE,
		IK,
		Inkjet,
		InversedArrow,
		Label,
		Punch,
		Stamp,
		Text,
		// Other-version members that Jalvavel.Fnc's mark conversion (131, FncConverter.OtherToFnc) sizes from the machine parameters; own values (chosen).
		InSideOut,
		OutSideIn,
		// Other-version member: the automatic internal mark that 116's Telsazo export adds to a part without one; own value (chosen).
		Internal,
	}
}
