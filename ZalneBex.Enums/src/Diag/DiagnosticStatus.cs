namespace ZalneBex.Enums.Diag
{
	/// <summary>
	/// Ordered by rising severity.
	/// </summary>
	public enum DiagnosticStatus
	{
		Ok,
		Warning,
		Error,
		// Another version's name of Error: a check that could not run (062's DiagnosticService).
		Fail = Error
	}
}
