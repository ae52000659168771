/*
 * Saves batches of vehicle class links through a repository and prepares single vehicle class
 * entities for insert or update. Add and Update both go to SaveDomainList, which differ only in
 * the create and update flags. SaveDomainList first validates the whole list, then loads the
 * existing entities it needs in one query. It then prepares each link through the two Prepare
 * methods and queues the results. Any failure returns before the repository is touched; otherwise
 * adds and updates are queued together and committed by one SaveChangesAsync.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.VehicleClasses;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Shipping.VehicleClass;
using System.Linq.Expressions;
using System.Threading;

namespace NormeLin.Services.DataBase.VehicleClasses
{
    /// <summary>
    /// Repository, Mapper, UnitOfWork, ValidateDomain and GetByIdsAsEntityList are inherited from
    /// the base service, since this class declares none of them.
    /// </summary>
    public class DbVehicleClassService : BaseDbIdDomainService<IVehicleClassRepository, VehicleClassEntity, VehicleClassLink>, IDbVehicleClassService
    {
        private readonly ILogger<DbVehicleClassService> _logger;
        private readonly IValidator<VehicleClass> _vehicleClassValidator;

        /// <summary>
        /// Logger and validator are checked here; the other dependencies go straight to the base
        /// constructor.
        /// </summary>
        public DbVehicleClassService(
            ILogger<DbVehicleClassService> logger,
            IValidator<VehicleClass> vehicleClassValidator,
            IVehicleClassRepository repository,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IServiceProvider serviceProvider)
            : base(repository, mapper, unitOfWork, serviceProvider)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _vehicleClassValidator = vehicleClassValidator ?? throw new ArgumentNullException(nameof(vehicleClassValidator));
        }

        /// <summary>
        /// Create-only batch: SaveDomainList hands isCreateAllowed true and isUpdateAllowed false
        /// to the list validation, which decides which links the batch accepts.
        /// </summary>
        public async Task<Result<IReadOnlyList<VehicleClassLink>>> Add(IEnumerable<VehicleClassLink> vehicleClassList, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace($"Call Add for data of type {nameof(VehicleClassLink)}");
            var result = await SaveDomainList(vehicleClassList, isCreateAllowed: true, isUpdateAllowed: false, cancellationToken);
            return result;
        }

        /// <summary>
        /// Pass-through to the repository with the same ids, tracking flag and optional projection,
        /// adding only a trace log.
        /// </summary>
        public async Task<IReadOnlyList<TResult>> GetSelectByIds<TResult>(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false, Expression<Func<VehicleClassEntity, TResult>>? selector = null)
        {
            _logger.LogTrace($"Call GetSelectByIds for data of type {nameof(VehicleClassEntity)}");
            var result = await Repository.GetSelectByIds(ids, cancellationToken, tracked, selector);
            return result;
        }

        /// <summary>
        /// An add needs no lookup, so id is 0 and no existing list is passed.
        /// </summary>
        public async Task<Result<PreparedEntity<VehicleClassEntity>>> PrepareVehicleClassEntityForAdd(VehicleClass vehicleClassToPrepare, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace($"Call PrepareVehicleClassEntityForAdd for data of type {nameof(VehicleClass)}");
            var result = await _PrepareEntityAsync(vehicleClassToPrepare, isUpdate: false, id: 0, existingVehicleClassList: null, cancellationToken);
            return result;
        }

        /// <summary>
        /// The entity with this id must be in existingVehicleClassList, or the prepared result
        /// carries a validation entry instead of an entity.
        /// </summary>
        public async Task<Result<PreparedEntity<VehicleClassEntity>>> PrepareVehicleClassEntityForUpdate(VehicleClass vehicleClassToPrepare, int id, IReadOnlyList<VehicleClassEntity> existingVehicleClassList, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace($"Call PrepareVehicleClassEntityForUpdate for data of type {nameof(VehicleClass)}");
            var result = await _PrepareEntityAsync(vehicleClassToPrepare, isUpdate: true, id: id, existingVehicleClassList: existingVehicleClassList, cancellationToken);
            return result;
        }

        public async Task<Result<IReadOnlyList<VehicleClassLink>>> Update(IEnumerable<VehicleClassLink> vehicleClassList, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace($"Call Update for data of type {nameof(VehicleClassLink)}");
            var result = await SaveDomainList(vehicleClassList, isCreateAllowed: false, isUpdateAllowed: true, cancellationToken);
            return result;
        }


        /// <summary>
        /// A failed ValidateDomain returns a Failure. Otherwise the result is always Success, so
        /// callers must check Validations: Entity is set only when Validations is empty.
        /// </summary>
        private async Task<Result<PreparedEntity<VehicleClassEntity>>> _PrepareEntityAsync(VehicleClass vehicleClassToPrepare, bool isUpdate, int id, IReadOnlyList<VehicleClassEntity>? existingVehicleClassList, CancellationToken cancellationToken)
        {
            var preparedEntity = new PreparedEntity<VehicleClassEntity>();
            var validationResult = ValidateDomain(_vehicleClassValidator, vehicleClassToPrepare, preparedEntity.Validations);
            if (validationResult.IsFailure)
            {
                return await Task.FromResult(Result.Failure<PreparedEntity<VehicleClassEntity>>(validationResult.Error));
            }

            // On update, a null list or one with no entity of this id leaves entity null. For
            // example, id 7 against a list holding only ids 3 and 5 records the error below.
            var entity = isUpdate
                ? existingVehicleClassList?.FirstOrDefault(x => x.Id == id)
                : null;
            if (Boolean.Equals(isUpdate, true) && entity == null)
            {
                preparedEntity.Validations.Add(new(nameof(VehicleClassLink.Id), $"Error undefined acilec class with Id: '{id}'"));
            }

            if (preparedEntity.Validations.Count == 0)
            {
                // For an update, AutoMapper copies the domain values onto the loaded entity and
                // returns that same instance; for an add it builds a new entity.
                preparedEntity.Entity = isUpdate
                    ? Mapper.Map(vehicleClassToPrepare, entity!)
                    : Mapper.Map<VehicleClassEntity>(vehicleClassToPrepare);
            }

            return await Task.FromResult(Result.Success(preparedEntity));
        }

        private async Task<Result<IReadOnlyList<VehicleClassLink>>> SaveDomainList(IEnumerable<VehicleClassLink> vehicleClassList, bool isCreateAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
        {
            // The whole list is checked against the create and update flags before any database
            // work; the out list it produces is not used further here.
            var listValidations = DbSupplierService.ValidateDomainList(vehicleClassList, isCreateAllowed, isUpdateAllowed, _vehicleClassValidator, out var preparedEntityList);

            if (listValidations.IsFailure)
            {
                return Result.Failure<IReadOnlyList<VehicleClassLink>>(listValidations.Error);
            }

            // The HashSet drops duplicate ids, so two links naming id 4 load it once. Links
            // flagged IsLoadNeeded are expected to carry an Id.
            var ctyIdsToLoad = vehicleClassList
                .Where(link => link.IsLoadNeeded)
                ?.Select(x => x.Id!.Value)
                .ToHashSet() ?? [];

            IReadOnlyList<VehicleClassEntity>? existingVehicleClassList = null;
            // When no link needs loading, existingVehicleClassList stays null, and any link then
            // sent down the update path ends with a validation entry.
            if (ctyIdsToLoad.Count > 0)
            {
                existingVehicleClassList = await GetByIdsAsEntityList(ctyIdsToLoad, tracked: false, cancellationToken);
            }

            List<VehicleClassEntity> VehicleClassToAddList = [];
            List<VehicleClassEntity> VehicleClassToUpdateList = [];
            List<(VehicleClassLink Link, VehicleClassEntity Entity)> addedLinks = [];

            foreach (var link in vehicleClassList)
            {
                // A link that is not IsNew always goes down the update path, whatever its IsUpdate
                // flag.
                var prepareResult = link.IsNew
                    ? await PrepareVehicleClassEntityForAdd(link.Map(), cancellationToken)
                    : await PrepareVehicleClassEntityForUpdate(link.Map(), link.Id!.Value, existingVehicleClassList!, cancellationToken)
                ;
                if (prepareResult.IsFailure)
                {
                    return Result.Failure<IReadOnlyList<VehicleClassLink>>(prepareResult.Error);
                }
                var preparedEntity = prepareResult.Value;
                // A link recorded as invalid (an unknown id on update) has no entity: it stops the batch as a failure.
                if (preparedEntity.Validations.Count > 0)
                {
                    return Result.Failure<IReadOnlyList<VehicleClassLink>>(BaseDbServiceError.ValidationFailed(preparedEntity.Validations));
                }
                if (link.IsNew) { VehicleClassToAddList.Add(preparedEntity!.Entity!); addedLinks.Add((link, preparedEntity.Entity!)); }
                // A link whose IsNew and IsUpdate are both false is prepared but goes into neither
                // list, so nothing is written for it.
                if (link.IsUpdate) { VehicleClassToUpdateList.Add(preparedEntity!.Entity!); }
            }

            // Both repository calls run only after every link has been prepared. A batch with one
            // bad link therefore writes nothing.
            await Repository.Add(VehicleClassToAddList, cancellationToken);
            await Repository.Update(VehicleClassToUpdateList, cancellationToken);

            // One SaveChangesAsync commits the queued adds and updates together, and only after it
            // do added entities carry their store ids.
            await UnitOfWork.SaveChangesAsync(cancellationToken);
            // The input links are returned as given, not rebuilt from the saved entities; an added one takes the id
            // the store gave its entity.
            foreach (var (addedLink, addedEntity) in addedLinks)
                addedLink.Id = addedEntity.Id;
            // ToList enumerates the input sequence again, so the returned links are the ones whose
            // Id was just set only when that sequence yields the same objects each time.
            return Result.Success<IReadOnlyList<VehicleClassLink>>(vehicleClassList.ToList());
        }
    }
}
