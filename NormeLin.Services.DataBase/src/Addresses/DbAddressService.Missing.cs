using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.Entities.Common.Country;
using NormeLin.Addresses;

namespace NormeLin.Services.DataBase.Addresses;

// Written here: what the address service's preparation names and no piece held (another version's base member,
// prepared entity, log and result with a log).

/// <summary>
/// Whether an address preparation succeeded.
/// </summary>
public enum LogStatusType
{
    Success = 0, // chosen
    Failure = 1, // chosen
}

/// <summary>
/// The log of an address preparation: the address, the outcome and, on failure, its errors.
/// </summary>
public class AddressLog
{
    public int? AddressId { get; set; }

    public LogStatusType Status { get; set; }

    public Error[]? ErrorMappers { get; set; }
}

/// <summary>
/// A prepared address with the country and address type it names, as found in the lists the caller loaded.
/// </summary>
public class PreparedAddressEntity : PreparedEntity<AddressEntity>
{
    public CountryEntity? CurrentCountry { get; set; }

    public AddressTypeEntity? CurrentAddressType { get; set; }
}

/// <summary>
/// A success that carries the log of the work that made it; the address preparation answers through it.
/// </summary>
public sealed class LoggedResult<TValue, TLog> : Result<TValue>
{
    internal LoggedResult(TValue value, TLog log) : base(value, true, false, Error.None()) => Log = log;

    public TLog Log { get; }
}

public static class LoggedResultExtensions
{
    extension<TValue>(Result<TValue>)
    {
        /// <summary>
        /// A success holding the value (null where the preparation failed) and the log telling how it went.
        /// </summary>
        public static Result<TValue> Success(TValue value, AddressLog log) => new LoggedResult<TValue, AddressLog>(value, log);
    }
}

public partial class DbAddressService
{
    /// <summary>
    /// Validates the address; on failure answers null with the validation errors, otherwise the entity mapped from it:
    /// onto the existing address for an update (null without one, with its error), a new one for an add.
    /// </summary>
    private PreparedAddressEntity? PrepareEntityForAddAndUpdate(Address addressToPrepare, bool prepareForUpdate, AddressEntity? existingAddress, out List<Error>? errorList)
    {
        var prepared = new PreparedAddressEntity();
        var validation = ValidateDomain(_addressValidator, addressToPrepare, prepared.Validations);
        errorList = validation is IValidationResult validationResult
            ? [.. validationResult.Errors]
            : validation.IsFailure ? [validation.Error] : null;
        if (errorList is not null)
            return null;

        if (prepareForUpdate && existingAddress is null)
        {
            errorList = [BaseDbServiceError.ArgumentNullError(nameof(existingAddress), nameof(PrepareAddressEntityForUpdate))];
            return null;
        }

        prepared.Entity = prepareForUpdate ? Mapper.Map(addressToPrepare, existingAddress!) : Mapper.Map<AddressEntity>(addressToPrepare);
        return prepared;
    }
}
