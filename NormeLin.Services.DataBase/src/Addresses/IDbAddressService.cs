/*
 * Declares the address data service. It provides the inherited id-based lookups, a batch lookup by
 * ids with optional extra properties, and two steps that turn an Address into an AddressEntity
 * ready to add or update. Country and address type are resolved against lists the caller has
 * already loaded.
 */
using GarteVia.Core.Messaging;
using NormeLin.Addresses;
using NormeLin.Countries;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.Entities.Common.Country;

namespace NormeLin.Services.DataBase.Addresses;

public interface IDbAddressService : IDbIdDomainService<AddressEntity, AddressLink>
{
    public Task<Result<IReadOnlyList<AddressLink>>> GetByIds(IEnumerable<int> ids, AddressLink.AdditionalProperties? additionalProperties, CancellationToken cancellationToken = default);

    public Result<PreparedEntity<AddressEntity>> PrepareAddressEntityForAdd(Address addressToPrepare, IReadOnlyList<CountryEntity> existingCountryList, IReadOnlyList<AddressTypeEntity> existingAddressTypeList);

    public Result<PreparedEntity<AddressEntity>> PrepareAddressEntityForUpdate(Address addressToPrepare, AddressEntity existingAddress, IReadOnlyList<CountryEntity> existingCountryList, IReadOnlyList<AddressTypeEntity> existingAddressTypeList);
}
