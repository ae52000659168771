/*
 * Country data service with batch add and update of CountryLink values and asynchronous
 * preparation of Country values into entities. For an update, the caller passes the target id and
 * the current country list, and the prepared entity is built against them.
 */
using GarteVia.Core.Messaging;
using NormeLin.Countries;
using ZalneBex.Default.Entities.Common.Country;

namespace NormeLin.Services.DataBase.Countries;

public interface IDbCountryService : IDbIdDomainService<CountryEntity, CountryLink>
{
    public Task<Result<IReadOnlyList<CountryLink>>> Add(IEnumerable<CountryLink> countryList, CancellationToken cancellationToken = default);
    public Task<Result<IReadOnlyList<CountryLink>>> Update(IEnumerable<CountryLink> countryList, CancellationToken cancellationToken = default);

    public Task<Result<PreparedEntity<CountryEntity>>> PrepareCountryEntityForAdd(Country countryToPrepare, CancellationToken cancellationToken = default);
    public Task<Result<PreparedEntity<CountryEntity>>> PrepareCountryEntityForUpdate(Country countryToPrepare, int id, IReadOnlyList<CountryEntity> existingCountryList, CancellationToken cancellationToken = default);
}
