/*
 * Exposes configuration access: one general settings object, per-company settings looked up by
 * integer id, and named parameter values for a company.
 */
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Configuration;

public interface SolveVanConfiguration
{
  IGeneralConfiguration GeneralConfiguration { get; }

  ICompanyConfiguration GetCompanyConfiguration(int companyId);

  IEnumerable<ZalneBex.Base.IParameterDto> GetParameters(
    int cpyId,
    IEnumerable<string> paramNames);
}
