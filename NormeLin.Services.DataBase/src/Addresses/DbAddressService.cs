/*
 * Prepares address entities for adding or updating, and fills in country and address type names on
 * fetched address links. Both public prepare methods delegate to one private method, which calls
 * the inherited PrepareEntityForAddAndUpdate, attaches the matching country and address type from
 * caller-supplied lists, and wraps the outcome with an AddressLog. GetByIds forwards to the
 * inherited GetByIds with a callback that runs ValidateOnGetByAsync on the fetched list. That
 * method batch-loads the referenced countries and address types through services resolved at run
 * time and writes their names onto each link.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Addresses;
using NormeLin.Services.DataBase.AddressTypes;
using NormeLin.Services.DataBase.Countries;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.Entities.Common.Country;
using FluentValidation;

namespace NormeLin.Services.DataBase.Addresses;

public partial class DbAddressService : BaseDbIdDomainService<IAddressRepository, AddressEntity, AddressLink>, IDbAddressService
{
    private readonly ILogger<DbAddressService> _logger;
    private readonly IValidator<Address> _addressValidator;

    public DbAddressService(
        ILogger<DbAddressService>              logger,
        IValidator<Address>                    addressValidator,
        IAddressRepository                     repository,
        IMapper                                mapper,
        IUnitOfWork                            unitOfWork,
        IServiceProvider                       serviceProvider ) :
        base( repository, mapper, unitOfWork, serviceProvider )
    {
        // Each dependency is checked before it is assigned, so a missing logger or validator fails
        // at construction rather than on first use; the remaining dependencies go to the base
        // class.
        ArgumentNullException.ThrowIfNull( logger );
        _logger = logger;
        ArgumentNullException.ThrowIfNull( addressValidator );
        _addressValidator = addressValidator;
    }

    public Result<PreparedEntity<AddressEntity>> PrepareAddressEntityForAdd(
        Address                            addressToPrepare,
        IReadOnlyList<CountryEntity>       existingCountryList,
        IReadOnlyList<AddressTypeEntity>   existingAddressTypeList )
    {
        _logger.LogTrace( "PrepareAddressEntyForAdd" );
        // The add path passes prepareForUpdate as false and no existing entity, so there is
        // nothing to merge the incoming address into.
        return PrepareAddressEntity( addressToPrepare, false, null, existingCountryList, existingAddressTypeList );
    }

    public Result<PreparedEntity<AddressEntity>> PrepareAddressEntityForUpdate(
        Address                            addressToPrepare,
        AddressEntity?                     existingAddress,
        IReadOnlyList<CountryEntity>?      existingCountryList,
        IReadOnlyList<AddressTypeEntity>?  existingAddressTypeList )
    {
        _logger.LogTrace( "PrepareAddressEntyForUpdate" );
        return PrepareAddressEntity( addressToPrepare, true, existingAddress, existingCountryList, existingAddressTypeList );
    }

    private Result<PreparedEntity<AddressEntity>> PrepareAddressEntity(
        Address                            addressToPrepare,
        bool                               prepareForUpdate,
        AddressEntity?                     existingAddress,
        IReadOnlyList<CountryEntity>?      existingCountryList,
        IReadOnlyList<AddressTypeEntity>?  existingAddressTypeList )
    {
        // A null preparedEntity is the failure signal, and errorList then carries the reasons for
        // the log.
        var preparedEntity = PrepareEntityForAddAndUpdate( addressToPrepare, prepareForUpdate, existingAddress, out var errorList );

        AddressLog prepareLog;
        if ( preparedEntity is null )
        {
            // The log keeps the existing address id when one was given, so a failed update can
            // still be traced to its record.
            prepareLog = new AddressLog() { AddressId = existingAddress?.Id ?? null, Status = LogStatusType.Failure, ErrorMappers = errorList?.ToArray() };
        }
        else
        {
            if ( existingCountryList != null && addressToPrepare.CountryId.HasValue )
            {
                // FirstOrDefault leaves CurrentCountry null when the id is missing from the list;
                // when the list is null or CountryId has no value, the property is not touched at
                // all.
                preparedEntity.CurrentCountry = existingCountryList.FirstOrDefault( cty => cty.Id == addressToPrepare.CountryId );
            }
            if ( existingAddressTypeList != null && addressToPrepare.AddressTypeId.HasValue )
            {
                preparedEntity.CurrentAddressType = existingAddressTypeList.FirstOrDefault( adty => adty.Id == addressToPrepare.AddressTypeId );
            }
            prepareLog = new AddressLog() { AddressId = preparedEntity.Entity?.Id ?? null, Status = LogStatusType.Success };
        }

        // Success is returned in both branches, so a failure shows only through the log's Failure
        // status and its ErrorMappers; the null-forgiving operator does not stop a null entity
        // from passing through.
        return Result<PreparedEntity<AddressEntity>>.Success( preparedEntity!, prepareLog );
    }

    private async Task<Result> ValidateOnGetByAsync( IReadOnlyList<AddressLink>? addressList, AddressLink.AdditionalProperties? additionalProperties, CancellationToken cancellationToken )
    {
        // With no flags requested there is nothing to look up, so the list is returned as it came.
        if ( additionalProperties is null || additionalProperties == AddressLink.AdditionalProperties.None )
        {
            return await Task.FromResult( Result.Success() );
        }

        if ( addressList is null || addressList.Count == 0 )
        {
            return await Task.FromResult( Result.Success() );
        }

        List<Error> errorList = [];

        // HasFlag tests single bits of the flags value, so a request of CountryName combined with
        // AddressTypeName turns both loads on.
        bool loadCountryName     = additionalProperties?.HasFlag( AddressLink.AdditionalProperties.CountryName )     ?? false;
        bool loadAddressTypeName = additionalProperties?.HasFlag( AddressLink.AdditionalProperties.AddressTypeName ) ?? false;

        // Sets collapse repeated ids so that each one is requested once; for example, links with
        // country ids 5, 5, 0 and 7 yield {5, 7}, because zero and negative ids are skipped.
        var requiredCountryIdSet     = new HashSet<int>();
        var requiredAddressTypeIdSet = new HashSet<int>();
        foreach ( var addressLink in addressList )
        {
            if ( addressLink.Data?.CountryId is > 0 )
            {
                requiredCountryIdSet.Add( addressLink.Data.CountryId.Value );
            }

            if ( addressLink.Data?.AddressTypeId is > 0 )
            {
                requiredAddressTypeIdSet.Add( addressLink.Data.AddressTypeId.Value );
            }
        }

        IReadOnlyDictionary<int, CountryEntity>?     countryResultItemsDict     = null;
        if ( loadCountryName )
        {
            // One batch call covers every country the links reference, instead of one query per
            // link; it is made even when the id set is empty.
            var countryResponse = await GetService<IDbCountryService>().GetByIdsAsEntityList( requiredCountryIdSet, false, cancellationToken );
            // ToDictionary throws if the returned list holds two entities with the same Id.
            countryResultItemsDict = countryResponse?.ToDictionary( x => x.Id, x => x );
        }

        IReadOnlyDictionary<int, AddressTypeEntity>? addressTypeResultItemsDict = null;
        if ( loadAddressTypeName )
        {
            var addressTypeResponse = await GetService<IDbAddressTypeService>().GetByIdsAsEntityList( requiredAddressTypeIdSet, false, cancellationToken );
            addressTypeResultItemsDict = addressTypeResponse?.ToDictionary( x => x.Id, x => x );
        }

        // When a lookup returned nothing, these flags skip the per-link work for that kind of
        // name.
        bool countryResultItemsAvailable     = countryResultItemsDict     is not null && countryResultItemsDict.Any();
        bool addressTypeResultItemsAvailable = addressTypeResultItemsDict is not null && addressTypeResultItemsDict.Any();

        foreach ( var addressLink in addressList )
        {
            if ( loadCountryName && countryResultItemsAvailable )
            {
                if ( addressLink.Data?.CountryId is > 0 )
                {
                    // A link whose country id was not found in the lookup is left without a
                    // CountryName property.
                    if ( countryResultItemsDict!.TryGetValue( addressLink.Data.CountryId.Value, out var country ) )
                    {
                        addressLink.SetAdditionalProperty( AddressLink.AdditionalProperties.CountryName, country.Name );
                    }
                }
            }

            if ( loadAddressTypeName && addressTypeResultItemsAvailable )
            {
                if ( addressLink.Data?.AddressTypeId is > 0 )
                {
                    // As with countries, an address type id with no loaded entity leaves that link
                    // without an AddressTypeName property.
                    if ( addressTypeResultItemsDict!.TryGetValue( addressLink.Data.AddressTypeId.Value, out var addressType ) )
                    {
                        addressLink.SetAdditionalProperty( AddressLink.AdditionalProperties.AddressTypeName, addressType.Name );
                    }
                }
            }
        }

        if ( errorList.Count > 0 )
        {
            return await Task.FromResult( ValidationResult.WithErrors( errorList.ToArray() ) );
        }

        return await Task.FromResult( Result.Success() );
    }

    /// <summary>
    /// Leaving additionalProperties null means the callback returns at once and no names are
    /// loaded; the lambda captures the flags and the token so that it can run after the ids are
    /// fetched.
    /// </summary>
    public async Task<Result<IReadOnlyList<AddressLink>>> GetByIds( IEnumerable<int> ids, AddressLink.AdditionalProperties? additionalProperties = null, CancellationToken cancellationToken = default )
    {
        _logger.LogTrace( "GetByIds" );
        var response = await GetByIds(
            ids,
            null,
            list => ValidateOnGetByAsync( list, additionalProperties, cancellationToken ),
            false,
            cancellationToken );
        return response;
    }
}
