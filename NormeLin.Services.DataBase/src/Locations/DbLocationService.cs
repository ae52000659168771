/*
 * Turns Location domain models into repository location entities for insert or update, and reads
 * stored locations through the repository. Add and update preparation both go through one internal
 * routine: it validates first, then either maps onto a new entity or maps onto the existing
 * entity. Nothing is saved here; the caller gets a PreparedEntity and persists it. The read
 * methods pass filters to repository queries. GetAll hands the entity query to the base class, and
 * GetForStorageThreshold reshapes its rows into a dictionary keyed by storage threshold id.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.Suppliers;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using System.Linq.Expressions;
using Location = NormeLin.Locations.Location;
using Supplier = ZalneBex.Default.Entities.Common.Supplier.SupplierEntity;
using RepositoryLocation = ZalneBex.Default.Entities.Common.Location.LocationEntity;

namespace NormeLin.Services.DataBase.Locations;

public class DbLocationService : BaseDbIdDomainService<ILocationRepository, LocationEntity, LocationLink>, IDbLocationService
{
	private readonly ILogger<DbLocationService> _logger;
	private readonly IValidator<Location> _locationValidator;

	public DbLocationService(
		ILogger<DbLocationService> logger,
		IValidator<Location> locationValidator,
		ILocationRepository repository,
		IMapper mapper,
		IUnitOfWork unitOfWork,
		IServiceProvider serviceProvider) : base(
		repository,
		mapper,
		unitOfWork,
		serviceProvider)
	{
		// Both injected dependencies are required; a missing one fails construction at once rather
		// than at first use.
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		_locationValidator = locationValidator ?? throw new ArgumentNullException(nameof(locationValidator));
	}

	/// <summary>
	///     Prepares a RepositoryLocation entity suitable for adding (insert) in the storage repository
	///     without actually adding it.
	/// </summary>
	/// <param name="locationToPrepare">The domain model to prepare.</param>
	/// <returns>
	///     A Result containing a PreparedEntity of type RepositoryLocation, or an error result if validation fails.
	/// </returns>
	public Result<PreparedEntity<RepositoryLocation>> PrepareLocationEntityForAdd(Location locationToPrepare)
	{
		_logger.LogTrace($"{nameof(PrepareLocationEntityForAdd)}");

		return PrepareLocationEntityInternal(locationToPrepare, false);
	}

	/// <summary>
	///     Prepares a RepositoryLocation entity suitable for updating (modify) in the storage repository without actually
	///     updating it.
	/// </summary>
	/// <param name="locationToPrepare">The domain model to prepare.</param>
	/// <param name="existingLocation">The existing RepositoryLocation entity to update.</param>
	/// <returns>
	///     A Result containing a PreparedEntity of type RepositoryLocation, or an error result if validation fails.
	/// </returns>
	public Result<PreparedEntity<RepositoryLocation>> PrepareLocationEntityForUpdate(Location locationToPrepare, RepositoryLocation existingLocation)
	{
		_logger.LogTrace($"{nameof(PrepareLocationEntityForUpdate)}");

		return PrepareLocationEntityInternal(locationToPrepare, true, existingLocation);
	}

	private Result<PreparedEntity<RepositoryLocation>> PrepareLocationEntityInternal(Location locationToPrepare, bool isUpdate, RepositoryLocation? existingLocation = null)
	{
		var prepared = new PreparedEntity<RepositoryLocation>();

		// Validation messages are collected into prepared.Validations. A failed Result here is a
		// hard error that stops preparation, not an ordinary rule violation.
		var validationResult = ValidateDomain(_locationValidator, locationToPrepare, prepared.Validations);
		if (!validationResult.IsSuccess)
		{
			// Converts the failure to the method's result type so the original error reaches the
			// caller unchanged.
			return validationResult.ToResult<PreparedEntity<RepositoryLocation>>();
		}

		if (isUpdate)
		{
			if (existingLocation == null)
			{
				// An update needs the stored entity to map onto, so a null existing entity is
				// reported as an argument error against the public update method.
				return Result.Failure<PreparedEntity<RepositoryLocation>>(BaseDbServiceError.ArgumentNullError(nameof(existingLocation),
																											  nameof(PrepareLocationEntityForUpdate)));
			}

			// A success with validation messages but no Entity means the model broke validation
			// rules, so callers must check Validations before using Entity.
			if (prepared.Validations.Count > 0)
			{
				return Result.Success(prepared);
			}

			// Copies the stored StorageId into the incoming model before mapping, so an update can
			// never move the location to another storage. This also changes the caller's Location
			// object.
			locationToPrepare.StorageId = existingLocation.StorageId;

			// AutoMapper's two-argument Map writes onto existingLocation and returns that same
			// instance, so Entity is the existing object and not a copy.
			prepared.Entity = Mapper.Map(locationToPrepare, existingLocation);
		}
		else
		{
			if (prepared.Validations.Count > 0)
			{
				return Result.Success(prepared);
			}

			prepared.Entity = Mapper.Map<RepositoryLocation>(locationToPrepare);
		}

		return Result.Success(prepared);
	}

	public async Task<Result<IReadOnlyList<LocationLink>>> GetAll(int? companyId = null, bool? isDefault = null, CancellationToken cancellationToken = default)
	{
		_logger.LogTrace($"{nameof(GetAll)}");


		// The entity query is wrapped in a delegate that the base GetAll runs and turns into the
		// returned LocationLink list.
		return await GetAll(async () => await GetAllAsEntityList(companyId, isDefault, cancellationToken),
							null,
							false,
							cancellationToken);
	}

	public async Task<IReadOnlyList<RepositoryLocation>> GetAllAsEntityList(int? companyId,
																				   bool? isDefault,
																				   CancellationToken cancellationToken)
	{
		_logger.LogTrace($"{nameof(GetAllAsEntityList)}");

		// A lifted comparison is false for null, so a null, zero or negative companyId skips the
		// company query. For example, companyId 0 returns locations of every company, filtered
		// only by isDefault.
		if (companyId > 0)
		{
			return await Repository.GetByCompanyId(companyId.Value,
												   isDefault,
												   cancellationToken);
		}

		Expression<Func<RepositoryLocation, bool>>? filter = null;

		// When isDefault is null the filter stays null, so the repository query below is
		// unfiltered.
		if (isDefault != null)
		{
			filter = filter.AndAlso(l => l.IsDefault == isDefault.Value);
		}

		var result = await Repository.GetAll(false,
											 filter,
											 null,
											 null,
											 cancellationToken);

		return result;
	}

	public async Task<IReadOnlyList<RepositoryLocation>> GetByStorageIds(IEnumerable<int> storageIds,
																		  CancellationToken cancellationToken)
	{
		_logger.LogTrace($"{nameof(GetByStorageIds)}");

		return await Repository.GetByStorageIds(storageIds,
												cancellationToken);
	}


	public async Task<Result<IReadOnlyDictionary<int, LocationResults.ForStorageThreshold>>> GetForStorageThreshold(StorageThresholdFilter? filters,
																													 CancellationToken cancellationToken)
	{
		_logger.LogTrace($"{nameof(GetForStorageThreshold)}");

		var locationRsults = await Repository.GetForStorageThreshold(filters,
																	 cancellationToken);

		// ToDictionary throws if two rows share a StorageThresholdId, so the repository must
		// return at most one row per threshold.
		var result = Result.Success<IReadOnlyDictionary<int, LocationResults.ForStorageThreshold>>(locationRsults.ToDictionary(x => x.StorageThresholdId,
																																x => new LocationResults.ForStorageThreshold
																																{
																																	Name = x.LocationName
																																}));

		// The result is already computed; Task.FromResult only wraps it to fit the async
		// signature.
		return await Task.FromResult(result);
	}
}
