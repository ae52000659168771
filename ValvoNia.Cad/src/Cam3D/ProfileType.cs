namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Represents a profile type.
	/// </summary>
	public enum ProfileType
	{ 
		/// <summary>
		/// <para>
		/// Unknown type.
		/// </para>
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// <para>
		/// Beam type.
		/// </para>
		/// </summary>
		Beam = 1,
		/// <summary>
		/// <para>
		/// Plate type.
		/// </para>
		/// </summary>
		Plate = 2,
		// Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
		BentStrip = 3,
		// Other-version member that ValvoNia.Services.Cad (055, LeadcutsHelper) names; a value of its own.
		Arc = 4,
		// Other-version member that ValvoNia.Services.Cad (055, PartBenchWithMagnetsExtensions) names; a value of its own.
		Linear = 5,
		// Other-version names that NormeLin.Plm (030: Cam3DBenchManager.cs, Cam3DNestBarRowManager.cs, Cam3DNestingRemainRowManager.cs, Cam3DNeststkRowManager.cs, Cam3DPartRowManager.UpdateCam3D.cs, Cam3DPartRowManager.UpdateFromCam3D.cs, Cam3DPartRowManager.SetTreatmentName.cs, Cam3DPartRowManager.SetFoldingParameters.cs) reads; no part gives their values: chosen.
		BARE = 6,
		Bar = 7,
		Cam = 8,
		ConstantProfile = 9,
		Contour = 10,
		PLATBAR = 11,
		Plant = 12,
		Point = 13,
		Profile = 14,
		Rule = 15,
		Simple = 16,
		Surface = 17,
		TransParency = 18,
		// Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
		Deformed = 19,
		Computed = 20,
		Third = 21,
		Single = 22,
		Breaks = 23,
		Profiled = 24,
		Undefined = 25,
		Structure = 26,
		Tube = 27,
		// Other-version names that AssemblyPreviewWorkUnitSolid3D (169) reads; no part gives their values: chosen.
		WeldTypeProfile = 28,
		ManchetteProfile = 29,
		// Other-version names that ElnoRa.Data.Alridex's PartInfoControl (141) reads; no part gives their values: chosen.
		U = 30,
		Z = 31,
		/// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
		StandardProfile = 32,
		// 017 ExportCAM3D (chosen)
		Normal = 33,
		Type1 = 34,
		// Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
		Bent = 35,
		// Other-version member that 116's nomenclature (BOM) import gives the parts of a closed section; own value (chosen).
		Closed = 36,
		// Other-version members that 171's AdvanceSteelConverter gives a part's profile item (beam/flat part vs. plate of real size); own values (chosen).
		Part = 37,
		RealSize = 38,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		Marked = 39,
	}
}
