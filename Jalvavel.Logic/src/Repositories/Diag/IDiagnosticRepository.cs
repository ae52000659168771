/*
 * Declares one call that runs a diagnostic and returns its entries as a sequence.
 */
using Jalvavel.Logic.Objects.Diag;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Diag;

internal interface IDiagnosticRepository
{
  IEnumerable<IDiagnostic> RunDiagnostic();
}
