namespace ZalneBex.Enums.Diag
{
	/// <summary>
	/// Ordered by rising severity.
	/// </summary>
	public enum DiagnosticStatus
	{
		Ok,
		Warning,
		Error
	}
}
