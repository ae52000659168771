/*
 * Adds to the CompanyEntity repository a batch call that maps each int key to a nullable name and
 * color code pair; its token has no default.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Company;

public interface ICompanyRepository : IIdRepository<CompanyEntity>
{
  Task<IDictionary<int, (string? name, string? colorCode)>> GetAllDescriptionData(
    IEnumerable<int> ids,
    System.Threading.CancellationToken cancellationToken);
}
