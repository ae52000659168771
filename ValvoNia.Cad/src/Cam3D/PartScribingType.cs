namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Purpose of a scribing line; PartEdge is 10, the last value of this version (other-version members follow).
	/// </summary>
	public enum PartScribingType
	{
		Undefined = 0,
		Manual = 1,
		Assembly = 2,
		Cut = 3,
		Marking = 4,
		Welding = 5,
		Bending = 6,
		Drilling = 7,
		Chamfer = 8,
		ErectionMark = 9,
		PartEdge = 10,
		// Other-version members that NormeLin.Plm's Part_Row (AddScribings, DeleteScribings) names; own values (chosen).
		All = 11,
		IdMark = 12,
		OrderMark = 13,
		QuantityMark = 14,
		IndexMark = 15,
		StandardMark = 16,
		AssyName = 17,
		CageNumber = 18,
		NONE = 19,
		// Other-version members of Part_Row's scribing-block mapping (Part_Row.myTyped) and the other Part callers; own values (chosen).
		MARK = 20,
		MANUAL = 21,
		NEST = 22,
		PLASMA = 23,
		USER = 24,
		PART = 25,
		BYPASS = 26,
		ARROW = 27,
		PROGRAM = 28,
		DRAWINGARROW = 29,
		Hand = 30,
		Drawer = 31,
		// Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
		Auto = 32,
		// Other-version name that 116's PartUtils (MacrosToScribings) sets: chosen.
		TypeF = 33, // chosen
		// Other-version member that 082's part check (CheckPartProcess.ApplicationProcess) skips; own value.
		Warning = 34, // chosen
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Engrave,
		ScribingMarkingAndMachining,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		Editable_Text = 37,
	};
}
