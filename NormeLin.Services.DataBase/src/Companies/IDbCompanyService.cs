/*
 * Company data service that adds, to the id-based lookups, description data keyed by company id,
 * optionally limited to the given ids.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.Company;

namespace NormeLin.Services.DataBase.Companies;

public interface IDbCompanyService : IDbIdDomainService<CompanyEntity, CompanyLink>
{
    public Task<Result<IReadOnlyDictionary<int, CompanyDescriptionData>>> GetAllDescriptionData(IEnumerable<int>? ids = null, CancellationToken cancellationToken = default);
}
