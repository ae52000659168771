namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Subtypes grouped by section letter; C3 and C4 come after Z3, so values do not follow letter
	/// order.
	/// </summary>
	public enum SectionSubType
	{
		Unknown = 0,
		Default = 1,
		I1 = 2,
		I2 = 3,
		I3 = 4,
		U1 = 5,
		U2 = 6,
		U3 = 7,
		L1 = 8,
		L2 = 9,
		T1 = 10,
		T2 = 11,
		C1 = 12,
		C2 = 13,
		Z1 = 14,
		Z2 = 15,
		Z3 = 16,
		C3 = 17,
		C4 = 18,
		E1 = 19,
		E2 = 20,
		E3 = 21,
		Plate1 = 22,
		Plate2 = 23,
		Unknown1 = 24,
		Unknown2 = 25,
		// Other-version members that NormeLin.Plm (FoldingParameters_Row) names; own value (chosen).
		None = 26,
		// 017 ExportCAM3D (chosen)
		SECTION_PROFILE_ANGLE_BENDING = 27,
		SECTION_PROFILE_ALL_FOLDING = 28,
		// Other-version member that 116's STEP import helper (StepImportHelper.FindBaseProfile) names; own value (chosen).
		FlatBar = 29,
		// Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
		C2Inverted = 30,
		// Other-version member that 116's nomenclature (BOM) import keeps unknown-type profiles of; own value (chosen).
		Profile = 31,
		// Other-version members that 082 Cam3DProjectImportManager names; own values (chosen).
		CustomProfile = 32,
		DINProfile = 33,
		Plate1_Simple04 = 34,
		Plate2_Simple04 = 35,
		BarPart = 36,
		NotchProfile = 37,
		AssemblyWeldProfile = 38,
		// Other-version members that 057's OdP mapper gives the SAP profiles it maps; own values (chosen).
		Flat = 39,
		lnk = 40,
		Usef = 41,
		UPE = 42,
		NOTCHED_CHANNEL = 43,
		FLAT_EDGE = 44,
		Z_PROFILE = 45,
		Flowform = 46,
		IpNormale = 47,
		TdFgPS = 48,
		UpNormale = 49,
		UpLeggera = 50,
		IpCollegBull = 51,
		IpLeggera = 52,
		CenterLineRadius = 53,
	}

}
