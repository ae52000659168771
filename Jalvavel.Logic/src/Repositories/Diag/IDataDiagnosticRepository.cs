/*
 * Extends the diagnostic repository with an update of one general string parameter by name,
 * returning a boolean.
 */
namespace Jalvavel.Logic.Repositories.Diag;

internal interface IDataDiagnosticRepository : IDiagnosticRepository
{
  bool UpdateGeneralStringParamValue(string paramName, string paramValue);
}
