using Jalvavel.Logic.Objects.Diag;
using Jalvavel.Logic.Objects.Providers.Diag;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Diag
{
    /// <summary>
    /// The data checks of the diagnostic run (no piece held it): the database connection test and its server and
    /// database information, and the write of a general string parameter, both through the diagnostic provider.
    /// </summary>
    internal class DataDiagnosticRepository : RepositoryBase, IDataDiagnosticRepository
    {
        private IDiagnosticProvider diagnosticProvider;

        public DataDiagnosticRepository(IDiagnosticProvider diagnosticProvider)
        {
            this.diagnosticProvider = diagnosticProvider;
        }

        public IEnumerable<IDiagnostic> RunDiagnostic()
        {
            return diagnosticProvider.TestConnectionAndGetInfo();
        }

        public bool UpdateGeneralStringParamValue(string paramName, string paramValue)
        {
            return diagnosticProvider.UpdateGeneralStringParamValue(paramName, paramValue);
        }
    }
}
