/*
 * Runs health checks across a system repository and a data repository, collecting their results as
 * DTOs, and updates a general string parameter inside a transaction scope. RunDiagnostics walks
 * the registered repositories in order, and an exception from one repository becomes a single
 * failed entry, so the remaining repositories still run.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Diag;
using Jalvavel.Logic.Repositories.Diag;
using Jalvavel.Logic.Mappers.Diag;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Diag;
using ZalneBex.Enums.Diag;

namespace Jalvavel.Logic.Services.Diag
{

  internal class DiagnosticService : ServiceBase, IDiagnosticService
  {
    private IDataDiagnosticRepository dataDiagnosticRepository;
    private List<IDiagnosticRepository> diagnosticRepositories = new List<IDiagnosticRepository>();


    public DiagnosticService(IDataDiagnosticRepository dataDiagnosticRepository,
                             ISystemDiagnosticRepository systemDiagnosticRepository)
    {
      this.dataDiagnosticRepository = dataDiagnosticRepository;

      // The system repository is added before the data repository, so its results come first in
      // the output.
      diagnosticRepositories.Add(systemDiagnosticRepository);
      diagnosticRepositories.Add(dataDiagnosticRepository);
    }


    public IEnumerable<IDiagnosticDto> RunDiagnostics()
    {
      var diagnostics = new List<IDiagnostic>();

      foreach (var diagnosticRepository in diagnosticRepositories)
      {
        try
        {
          diagnostics.AddRange(diagnosticRepository.RunDiagnostic());
        }
        catch
        {
          // The failure message ends with the runtime type name of the repository that threw.
          diagnostics.Add(new Diagnostic { Status = DiagnosticStatus.Fail,
                                           Message = ok.clk(2185) + diagnosticRepository.GetType().Name });
        }
      }

      return DiagnosticMapper.ToDtos(diagnostics);
    }


    public bool UpdateGeneralStringParamValue(string paramName, string paramValue, byte[] transactionToken = null)
    {
      var items = false;

      using (var ts = GetTransactionScope(transactionToken))
      {
        var rp = dataDiagnosticRepository.UpdateGeneralStringParamValue(paramName, paramValue);

        // If the update throws, this Complete call is skipped before the scope is disposed.
        ts.Complete();

        items = rp;
      }

      return items;
    }
  }
}
