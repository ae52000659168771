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
		Unknown = 2
	}
}
