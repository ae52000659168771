namespace ZalneBex.Enums.LinkWebData
{
	/// <summary>
	/// The single-letter members are used as they stand.
	/// </summary>
	public enum LinkWDataActionType
	{
		U,
		I,
		O,
		/// <summary>Another version's names of U (update) and I (insert), 062's ExportDataService and ImportDataService.</summary>
		Update = U,
		Create = I,
		/// <summary>Another version's flow directions (PNI to web, PNI to CAD, CAD to web) that 053's web-API flows list gives its direction icon by; chosen values.</summary>
		pn2Web = 3,
		pn2Cad = 4,
		cad2Web = 5
	}
}
