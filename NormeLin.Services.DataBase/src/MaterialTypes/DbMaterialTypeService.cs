/*
 * Saves batches of material type links through a repository and a unit of work, and looks up
 * material type entities by id. Add and Update pass create and update flags to SaveAllAsync, which
 * calls ValidateDomainPropertiesAsync. That method collects ids, loads the matching entities in
 * one query, then uses PrepareAsync to validate each domain item and map it onto a new or loaded
 * entity. Entities are split into add and update lists by each link's Link value. The first
 * failing item stops the batch before any repository call, so a failed batch writes nothing.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.Suppliers;
using ZalneBex.Core;
using ZalneBex.Core.Extensions;
using ZalneBex.Default.Entities.Common.MaterialType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using MaterialTypeDomain = NormeLin.MaterialTypes.MaterialType;
using ValidatedEntitiesParams = (System.Collections.Generic.List<ZalneBex.Default.Entities.Common.MaterialType.MaterialTypeEntity> MaterialTypeToAddList, System.Collections.Generic.List<ZalneBex.Default.Entities.Common.MaterialType.MaterialTypeEntity> MaterialTypeToUpdateList);

namespace NormeLin.Services.DataBase.MaterialTypes
{
    public partial class DbMaterialTypeService : BaseDbIdDomainService<IMaterialTypeRepository, MaterialTypeEntity, MaterialTypeLink>, IDbMaterialTypeService
    {
        #region Private Fields
        private readonly ILogger<DbMaterialTypeService> _logger;
        /// <summary>
        /// PrepareAsync runs this validator on each item before any mapping happens.
        /// </summary>
        private readonly IValidator<MaterialTypeDomain> _materialTypeValidator;
        #endregion Private Fields
        #region Public Constructors

        /// <summary>
        /// Both logger and validator are required and throw ArgumentNullException when null; the
        /// remaining dependencies go to the base service unchecked here.
        /// </summary>
        public DbMaterialTypeService(
            ILogger<DbMaterialTypeService> logger,
            IValidator<MaterialTypeDomain> materialTypeValidator,
            IMaterialTypeRepository repository,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IServiceProvider serviceProvider)
            : base(repository, mapper, unitOfWork, serviceProvider)
        {
            this._logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this._materialTypeValidator = materialTypeValidator ?? throw new ArgumentNullException(nameof(materialTypeValidator));
        }
        #endregion Public Constructors
        #region Public Methods

        /// <summary>
        /// On failure the Result carries the first item's error; on success it holds the caller's
        /// links, not the mapped entities.
        /// </summary>
        public async Task<Result<IReadOnlyList<MaterialTypeLink>>> Add(IEnumerable<MaterialTypeLink> materialTypeList, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace("CreateAsync : ");
            // Create allowed and update not, so every item is prepared as new.
            return await this.SaveAllAsync(materialTypeList, true, false, cancellationToken);
            
        }
        public async Task<Result<IReadOnlyList<MaterialTypeLink>>> DeleteAsync(IEnumerable<MaterialTypeLink> materialTypeList, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace("DeleteAsync : ");
            return await this.SaveAllAsync(materialTypeList,false, true, cancellationToken);
        }


        /// <summary>
        /// A null result from the repository is passed on as null rather than as an empty
        /// dictionary.
        /// </summary>
        public async Task<IReadOnlyDictionary<int, MaterialTypeEntity>?> GetIndexedByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace("GetIndexedByIds : ");
            var toBeReturne= await Repository.GetByIds(ids,cancellationToken, false);
            if (toBeReturne != null)
            {
                return toBeReturne.ToDictionary();
            }
            return null;
        }

        /// <summary>
        /// Creation is disallowed, so each item is mapped onto an entity loaded by its id; an id
        /// that was not loaded fails the whole batch.
        /// </summary>
        public async Task<Result<IReadOnlyList<MaterialTypeLink>>> Update(IEnumerable<MaterialTypeLink> materialTypeList, CancellationToken cancellationToken = default)
        {
            _logger.LogTrace(" : ");
            return await this.SaveAllAsync(materialTypeList, false, true, cancellationToken);
        }
        #endregion Public Methods


        #region Private Methods

        /// <summary>
        /// Validation failures return a Failure Result. A missing entity on update instead returns
        /// Success with a recorded entry and no Entity, which the caller has to check.
        /// </summary>
        private async Task<Result<PreparedEntity<MaterialTypeEntity>>> PrepareAsync(MaterialTypeDomain materialTypeToPrepare, bool isUpdate, int id, IReadOnlyList<MaterialTypeEntity>? existingMaterialTypeList, CancellationToken cancellationToken)
        {
            var preparedGlFunctionFamily = new PreparedEntity<MaterialTypeEntity>();
            var validations = ValidateDomain(this._materialTypeValidator, materialTypeToPrepare, preparedGlFunctionFamily.Validations);
            if (validations.IsFailure)
            {
                return await Task.FromResult(Result.Failure<PreparedEntity<MaterialTypeEntity>>(validations.Error));
            }
            // For example, with isUpdate true, id 7 and a loaded list holding ids 3 and 7, the
            // entity with id 7 is picked; with a null list or no match the result is null.
            MaterialTypeEntity? mSExisting = isUpdate ? existingMaterialTypeList?.FirstOrDefault(mST => mST.Id == id) : null;
            // A missing existing entity is recorded as a validation entry but the method still
            // returns Success; Entity then stays unset because only an empty Validations list
            // leads to mapping (the batch then stops on the recorded entry).
            if (isUpdate && null == mSExisting)
               {
                preparedGlFunctionFamily.Validations.Add(new FluentValidation.Results.ValidationFailure("MaterialType", $"MaterialType with id {id} already exists"));
            }

            if (preparedGlFunctionFamily.Validations.Count == 0)
            {
                // The two-argument AutoMapper overload writes the domain values into the loaded
                // entity so it keeps its identity; otherwise a fresh entity is built.
                preparedGlFunctionFamily.Entity = isUpdate ?
                     this.Mapper.Map<MaterialTypeDomain, MaterialTypeEntity>(materialTypeToPrepare, mSExisting!) :
                     this.Mapper.Map<MaterialTypeDomain, MaterialTypeEntity>(materialTypeToPrepare);
            }
            // No work is awaited here, so the method completes synchronously despite its async
            // signature.
            return await Task.FromResult(Result.Success<PreparedEntity<MaterialTypeEntity>>(preparedGlFunctionFamily));
        }

        /// <summary>
        /// The create and update flags are passed unchanged to validation, where they decide both
        /// id collection and whether items are treated as updates.
        /// </summary>
        private async Task<Result<IReadOnlyList<MaterialTypeLink>>> SaveAllAsync(IEnumerable<MaterialTypeLink> materialTypeList, bool isCreateAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
        {
            _logger.LogTrace(" : ");
            var result = await ValidateDomainPropertiesAsync(materialTypeList,isCreateAllowed,isUpdateAllowed,cancellationToken);
            if (!result.IsSuccess)
            {
                return Result.Failure<IReadOnlyList<MaterialTypeLink>>(result.Error);
            }
            var (MaterialTypeToAddList, MaterialTypeToUpdateList) = result.Value;

            // Both lists are staged before a single SaveChangesAsync, so adds and updates are
            // committed together.
            await this.Repository.Add(MaterialTypeToAddList, cancellationToken);
            await this.Repository.Update(MaterialTypeToUpdateList, cancellationToken);
            await this.UnitOfWork.SaveChangesAsync(cancellationToken);
            // The input sequence is enumerated again here, so it should be a sequence that can be
            // read more than once.
            return Result.Success<IReadOnlyList<MaterialTypeLink>>(materialTypeList.ToList());
        }


        /// <summary>
        /// Returns the entities split into add and update lists, or the first error found while
        /// walking the items in order.
        /// </summary>
        private async Task<Result<ValidatedEntitiesParams>> ValidateDomainPropertiesAsync(IEnumerable<MaterialTypeLink> materialTypeList, bool isCreateAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
        {
            _logger.LogTrace(" : ");
            // ValidId receives this set and the update flag and may add ids to it, which decides
            // what gets loaded.
            var ctyIdsToLoad = new HashSet<int>();
            materialTypeList.ForEach(sup =>
            {
                sup.ValidId(ref ctyIdsToLoad, isUpdateAllowed);
            });

            IReadOnlyList<MaterialTypeEntity>? existingMaterialTypeList = null;
            // The query runs only when ids were collected; otherwise the list stays null and any
            // update lookup in PrepareAsync finds nothing.
            if (ctyIdsToLoad.Count > 0)
            {
                existingMaterialTypeList = await this.GetByIdsAsEntityList(ctyIdsToLoad, false, cancellationToken);
            }

            var MaterialTypeToAddList = new List<MaterialTypeEntity>();
            var MaterialTypeToUpdateList = new List<MaterialTypeEntity>();


            foreach (var supplierDLink in materialTypeList)
            {
                // The update mode comes from the negated create flag, and a null Id becomes 0,
                // which matches only a loaded entity whose id is 0.
                var result = await this.PrepareAsync(supplierDLink.Data, !isCreateAllowed, supplierDLink.Id ?? 0, existingMaterialTypeList, cancellationToken);

                if (!result.IsSuccess)
                {
                    return Result.Failure<ValidatedEntitiesParams>(result.Error);
                }
                var preparedEntity = result.Value;
                // An item recorded as invalid (an unknown id on update) has no entity: it stops the batch as a failure.
                if (preparedEntity.Validations.Count > 0)
                {
                    return Result.Failure<ValidatedEntitiesParams>(GarteVia.Core.SqlData.Services.Database.BaseDbServiceError.ValidationFailed(preparedEntity.Validations));
                }

                // Links marked Unloaded are added and all others are updated, regardless of which
                // public method started the batch.
                if (supplierDLink.Link == LinkEnum.Unloaded)
                {
                    MaterialTypeToAddList.Add(preparedEntity.Entity!);

                }
                else
                {
                    MaterialTypeToUpdateList.Add(preparedEntity.Entity!);
                }
            }
            // The tuple fields line up with the ValidatedEntitiesParams alias, which SaveAllAsync
            // deconstructs.
            return Result.Success<ValidatedEntitiesParams>((MaterialTypeToAddList, MaterialTypeToUpdateList));
        }
        #endregion Private Methods
    }
}
