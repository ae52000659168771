using System.Collections.Generic;
using ZalneBex.Diag;

namespace ZalneBex.Service
{
	/// <summary>
	/// The back-end service's diagnostic report (DiagnosticClient.GetDiagnosticReport), as 165's diagnostic report
	/// route answers it: its list of diagnostic messages.
	/// </summary>
	public class GetDiagnosticResponseDto
	{
		public List<DiagnosticDto> Diagnostics { get; set; }
	}
}
