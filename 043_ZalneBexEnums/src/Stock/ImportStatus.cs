namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is -1, so it cannot clash with the two real states.
	/// </summary>
	public enum ImportStatus
	{
		NotImported,
		Imported,
		All = -1
	}
}
