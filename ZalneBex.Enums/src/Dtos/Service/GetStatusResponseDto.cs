namespace ZalneBex.Service
{
	/// <summary>
	/// The back-end service's diagnostic info (DiagnosticClient.GetDiagnosticInfo), as 165's diagnostic info route
	/// answers it; the callers' base reads its environment to know whether it signs in to a development back-end.
	/// </summary>
	public class GetStatusResponseDto
	{
		public string Environment { get; set; }
	}
}
