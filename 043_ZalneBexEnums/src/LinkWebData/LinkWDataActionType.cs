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
		Create = I
	}
}
