using ZalneBex.Diag;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Diag
{
    /// <summary>
    /// Provides methods for diagnostic operations.
    /// </summary>
    public interface IDiagnosticService
    {
        /// <summary>
        /// Run database diagnostics
        /// </summary>
        /// <returns>Result of diagnostics</returns>
        IEnumerable<IDiagnosticDto> RunDiagnostics();

        /// <summary>
        /// Writes the named general string parameter; an optional transaction token enlists the
        /// write in the caller's transaction.
        /// </summary>
        bool UpdateGeneralStringParamValue(string paramName, string paramValue, byte[] transactionToken = null);
    }
}
