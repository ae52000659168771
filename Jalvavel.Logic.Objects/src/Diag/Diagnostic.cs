using DiagEnums = ZalneBex.Enums.Diag;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Diag
{
	/// <summary>
	/// This interface is used to provide the interface to implement in order to provide a good diag report result.
	/// </summary>
#if DEBUG
	[DebuggerDisplay("Status={this.Status}, Message={this.Message}")]
#endif
	public class Diagnostic : IDiagnostic
	{
		public string Message { get; set; }

		public DiagEnums.DiagnosticStatus Status { get; set; }
	}
}
