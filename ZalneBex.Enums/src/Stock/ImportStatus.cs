namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is -1, so it cannot clash with the two real states.
	/// </summary>
	public enum ImportStatus
	{
		NotImported,
		Imported,
		All = -1,
		/// <summary>Import state named by NormeLin.Base (another version); no part gives its value.</summary>
		Unknown = 2,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		None = 3,
		Success = 4
	}
}
