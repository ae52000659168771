/*
 * Tests the connection and returns diagnostic entries, and updates a general string parameter by
 * name, returning a bool.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Diag;

namespace Jalvavel.Logic.Objects.Providers.Diag {
	public interface IDiagnosticProvider {
		IEnumerable<IDiagnostic> TestConnectionAndGetInfo();
		bool UpdateGeneralStringParamValue(string paramName, string paramValue);
	}
}
