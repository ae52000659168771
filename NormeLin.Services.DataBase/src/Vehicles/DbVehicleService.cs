/*
 * Reads vehicle records and prepares vehicles for saving. The three read methods pass a fetch step
 * and a follow-up step to the base class, and the follow-up, PolishDomain, attaches vehicle class
 * data to the returned links. That data is either full vehicle class links or only class names,
 * depending on the flags the caller asks for. The prepare methods validate a Vehicle and map it
 * onto a new entity or onto an existing one. Add and Update both route through
 * ValidateVehicleListToAddOrUpdate, each with a different pair of create and update flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Services.DataBase.VehicleClasses;
using NormeLin.Vehicles;
using Jalvavel.DbUtils.HttpServices;
using ObvaTec.Errors;
using ObvaTec.Tools;
using ZalneBex;
using ZalneBex.Core;
using ZalneBex.Core.Extensions;
using ZalneBex.Default.Entities.Shipping.Vehicle;
using ZalneBex.Default.Entities.Shipping.VehicleClass;

namespace NormeLin.Services.DataBase.Vehicles;

/// <summary>
/// Provides database operations for managing vehicles in Sales Portal application.
/// </summary>
/// <remarks>
/// The <see cref="DbVehicleService"/> class serves as a domain-specific service for handling
/// vehicle-related database operations in the Sales Portal system. It extends the base service
/// functionality to provide specialized methods for retrieving, preparing and validating
/// vehicles with their associated vehicle classes.
/// </remarks>
public partial class DbVehicleService : BaseDbIdDomainService<IVehicleRepository, VehicleEntity, VehicleLink>, IDbVehicleService
{
    #region Other

    /// <summary>
    /// Used only for trace messages at the start of each public method.
    /// </summary>
    private readonly ILogger<DbVehicleService> _logger;
    /// <summary>
    /// Checks the Vehicle passed to the prepare methods before any mapping to an entity takes
    /// place.
    /// </summary>
    private readonly IValidator<Vehicle>       _vehicleValidator;

    #endregion

    #region Constructor

    /// <summary>
    /// Throws ArgumentNullException when the logger or the validator is null; the repository,
    /// mapper, unit of work and service provider go straight to the base class.
    /// </summary>
    public DbVehicleService(
      ILogger<DbVehicleService> logger,
      IValidator<Vehicle>       vehicleValidator,
      
      IVehicleRepository repository,
      IMapper            mapper,
      IUnitOfWork        unitOfWork,
      IServiceProvider   serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider)
    {
        _logger           = logger ?? throw new ArgumentNullException(nameof(logger));
        _vehicleValidator = vehicleValidator ?? throw new ArgumentNullException(nameof(vehicleValidator));
    }

    #endregion

    #region GetAllVehiclesAsList

    /// <summary>
    /// Returns vehicles matching every filter argument that is set; a null argument adds no
    /// condition, so passing null for both sends a null filter to the repository.
    /// </summary>
    public async Task<Result<IReadOnlyList<VehicleLink>>> GetAll(
      int?     companyId,
      int?     vehicleClassId,
      VehicleLink.ExpandLinks? expandLinks,
      VehicleLink.AdditionalProperties? additionalProperties,
      CancellationToken cancellationToken)
    {
        _logger.LogTrace("Getting the list of vehicles");

        // The filter starts as null and gains one AndAlso clause per argument that is set, so
        // conditions combine with logical AND.
        Expression<Func<VehicleEntity, bool>>? filter = null;
        
        // For example, companyId 5 with vehicleClassId -1 gives CompanyId == 5 && VehicleClassId
        // == null.
        if (companyId.HasValue)
        {
            filter = filter.AndAlso((VehicleEntity item) =>
                item.CompanyId == companyId);
        }

        if (vehicleClassId.HasValue)
        {
            // A vehicleClassId of -1 selects vehicles with no class; any other value must match
            // VehicleClassId exactly.
            filter = filter.AndAlso((VehicleEntity item) =>
                vehicleClassId == -1 ? item.VehicleClassId == null : item.VehicleClassId == vehicleClassId);
        }

        // The first delegate fetches the untransformed records, and the second enriches the
        // resulting links through PolishDomain before the base class returns them.
        return await GetAll(
            async () => await Repository.GetAll(
                false,
                filter,
                cancellationToken: cancellationToken),
            async list => await PolishDomain(
                list,
                expandLinks,
                additionalProperties,
                cancellationToken),
            cancellationToken: cancellationToken);
    }

    #endregion

    #region GetVehicleById

    /// <summary>
    /// Passing a null getFunction leaves the lookup to the base class; the single vehicle is
    /// wrapped in a one-item collection so it can share PolishDomain with the list methods.
    /// </summary>
    public async Task<Result<VehicleLink>> GetById(
      int               id,
      VehicleLink.ExpandLinks? expandLinks,
      VehicleLink.AdditionalProperties? additionalProperties,
      CancellationToken cancellationToken)
    {
        _logger.LogTrace("Getting the vehicle with id {Id}", id);

        return await GetById(
            id,
            getFunction: null,
            async vehicle => await PolishDomain([vehicle], expandLinks, additionalProperties, cancellationToken),
            cancellationToken: cancellationToken);
    }

    #endregion

    #region GetVehiclesByIds

    /// <summary>
    /// Uses the base class lookup by ids and applies the same enrichment to each vehicle found.
    /// </summary>
    public async Task<Result<IReadOnlyList<VehicleLink>>> GetByIds(
        IEnumerable<int>  ids,
        VehicleLink.ExpandLinks? expandLinks,
        VehicleLink.AdditionalProperties? additionalProperties,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace("Getting the vehicles by ids");

        return await GetByIds(
            ids,
            getFunction: null,
            async list => await PolishDomain(list, expandLinks, additionalProperties, cancellationToken),
            cancellationToken: cancellationToken);
    }

    #endregion

    #region PrepareVehicleToAdd

    /// <summary>
    /// Add has no existing row, so the id is 0 and there is no existing list; no lookup of an
    /// existing entity is made.
    /// </summary>
    public async Task<Result<PreparedEntity<VehicleEntity>>> PrepareVehicleEntityForAdd(
        Vehicle           vehicleToPrepare,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace("Validating and preparing the vehicle to create");
        return await PrepareVehicleToCreateOrUpdate(
            vehicleToPrepare,
            isUpdate: false,
            currentEntityId: 0,
            existingVehicleList: null,
            cancellationToken);
    }

    #endregion
    
    #region PrepareVehicleToUpdate

    /// <summary>
    /// The caller supplies the already-loaded entities; the one whose Id equals id becomes the
    /// mapping target, so it must be in existingVehicleList.
    /// </summary>
    public async Task<Result<PreparedEntity<VehicleEntity>>> PrepareVehicleEntityForUpdate(
        Vehicle           vehicleToPrepare,
        int               id,
        IReadOnlyList<VehicleEntity>? existingVehicleList,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace("Validating and preparing the vehicle to update");
        return await PrepareVehicleToCreateOrUpdate(
            vehicleToPrepare,
            isUpdate: true,
            currentEntityId: id,
            existingVehicleList,
            cancellationToken);
    }

    #endregion
    
    #region ValidateVehicleListToCreate

    /// <summary>
    /// Allows only creation, so the shared routine receives isCreateAllowed true and
    /// isUpdateAllowed false.
    /// </summary>
    public async Task<Result<IReadOnlyList<VehicleLink>>> Add(
        IEnumerable<VehicleLink>           vehicleList,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace("Validating the vehicle list");

        return await ValidateVehicleListToAddOrUpdate(
            vehicleList,
            isCreateAllowed: true,
            isUpdateAllowed: false, 
            cancellationToken);
    }

    #endregion

    #region ValidateVehicleListToUpdate

    /// <summary>
    /// Mirror of Add with the flags swapped: only updates are allowed.
    /// </summary>
    public async Task<Result<IReadOnlyList<VehicleLink>>> Update(
        IEnumerable<VehicleLink>           vehicleList,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace("Validating the vehicle list");

        return await ValidateVehicleListToAddOrUpdate(
            vehicleList,
            isCreateAllowed: false,
            isUpdateAllowed: true, 
            cancellationToken);
    }

    #endregion
    
    #region PolishVehicleListItems
    
        /// <summary>
        /// Modifies the links in place and returns a Result. It loads the referenced vehicle
        /// classes in one query per call, not one query per vehicle.
        /// </summary>
        private async Task<Result> PolishDomain(
          IReadOnlyList<VehicleLink> vehicleList,
          VehicleLink.ExpandLinks? expandLinks,
          VehicleLink.AdditionalProperties? additionalProperties,
          CancellationToken cancellationToken) 
        {
            // With no expansion and no additional property requested, it returns at once and sends
            // no query.
            if ((!expandLinks.HasValue || expandLinks == VehicleLink.ExpandLinks.None)
                && (!additionalProperties.HasValue || additionalProperties == VehicleLink.AdditionalProperties.None))
            {
                return await Task.FromResult(Result.Success());
            }

            if (vehicleList is null || vehicleList.Count == 0)
            {
                return await Task.FromResult(Result.Success());
            }
            
            var validationErrors = new List<Error>();

            var isExpandingVehicleClasses   = expandLinks?.HasFlag(VehicleLink.ExpandLinks.VehicleClass) ?? false;
            var isLoadingVehicleClassNames  = additionalProperties?.HasFlag(VehicleLink.AdditionalProperties.VehicleClassName) ?? false;

            // The set removes duplicates, so vehicles with class ids 4, 4 and 7 load {4, 7}. A
            // null, zero or negative class id fails the > 0 check and is skipped.
            var ctyIdsToLoad = new HashSet<int>();
            foreach (var vhc in vehicleList)
            {
                if (vhc.Data?.VehicleClassId > 0)
                {
                    ctyIdsToLoad.Add(vhc.Data!.VehicleClassId!.Value);
                }
            }

            IReadOnlyDictionary<int, VehicleClassEntity>? existingCtyList = null;
            // Full untracked entities are loaded only when the class links are to be expanded.
            if (isExpandingVehicleClasses)
            {
                var ctyEntityList 
                    = await GetService<IDbVehicleClassService>().GetByIdsAsEntityList(
                        ctyIdsToLoad, 
                        tracked: false,
                             cancellationToken);

                existingCtyList = ctyEntityList?.ToDictionary();
            }

            Dictionary<int, string>? existingCtyNameList = null;
            // When expanding, the class name already comes from the full entity, so the Id and
            // Name projection is queried only when names alone are wanted.
            if (isLoadingVehicleClassNames && !isExpandingVehicleClasses)
            {
                var ctyNameList = await GetService<IDbVehicleClassService>()
                    .GetSelectByIds(
                        ctyIdsToLoad, 
                        cancellationToken,
                        tracked: false,
                        selector: (item) => new { item.Id, item.Name });

                existingCtyNameList = ctyNameList?.ToDictionary(x => x.Id, x => x.Name);
            }
            
            // These flags skip the per-vehicle lookups when a query returned nothing.
            bool isVehicleClassListNotEmpty     = existingCtyList is not null && existingCtyList.Any();
            bool isVehicleClassNameListNotEmpty = existingCtyNameList is not null && existingCtyNameList.Any();
            
            foreach (var vhc in vehicleList)
            {
                if (isExpandingVehicleClasses && isVehicleClassListNotEmpty)
                {
                    if (vhc.Data?.VehicleClassId > 0)
                    {
                        // A class id missing from the loaded set leaves VehicleClass and the name
                        // unset on that vehicle, without an error.
                        if (existingCtyList!.TryGetValue(vhc.Data.VehicleClassId!.Value, out var cty))
                        {
                            vhc.VehicleClass  = Mapper.Map<VehicleClasses.VehicleClassLink>(cty);
                            if (isLoadingVehicleClassNames)
                            {
                                vhc.SetAdditionalProperty(
                                    VehicleLink.AdditionalProperties.VehicleClassName, 
                                    cty.Name);
                            }
                        }
                    }
                }
                
                // This branch is reached only when the lighter name-only projection was loaded.
                if (isLoadingVehicleClassNames && !isExpandingVehicleClasses && isVehicleClassNameListNotEmpty)
                {
                    if (vhc.Data?.VehicleClassId > 0)
                    {
                        if (existingCtyNameList!.TryGetValue(vhc.Data.VehicleClassId!.Value, out var name))
                        {
                            vhc.SetAdditionalProperty(VehicleLink.AdditionalProperties.VehicleClassName, name);
                        }
                    }
                }
            }

            if (validationErrors.Count > 0)
            {
                return await Task.FromResult(
                    ValidationResult.WithErrors(validationErrors.ToArray()));
            }

            return await Task.FromResult(Result.Success());
        }
    
    #endregion
    
    #region Helpers

     /// <summary>
     /// Shared by add and update. The result is a success even when prepared.Validations holds
     /// failures, so callers must check Validations, because Entity is assigned only when it is
     /// empty.
     /// </summary>
     private async Task<Result<PreparedEntity<VehicleEntity>>> PrepareVehicleToCreateOrUpdate(
         Vehicle vehicleToPrepare,
         bool isUpdate,
         int currentEntityId,
         IReadOnlyList<VehicleEntity>? existingVehicleList, 
         CancellationToken cancellationToken)
     {
         var prepared = new PreparedEntity<VehicleEntity>();
         // A failing result from the domain validation returns at once as a failure; otherwise any
         // failures it records end up in prepared.Validations.
         var validationResult = DbSupplierService.ValidateDomain(_vehicleValidator, vehicleToPrepare, prepared.Validations);
         if (validationResult.IsFailure)
         {
             return Result.Failure<PreparedEntity<VehicleEntity>>(validationResult.Error);
         }

         // For add, existingEntity stays null and the lookup is skipped.
         VehicleEntity? existingEntity = isUpdate 
                 ? existingVehicleList?.FirstOrDefault(vhc => vhc.Id == currentEntityId) : null;
         
         // An update whose id is absent from the supplied list, or with no list at all, records a
         // failure against Id instead of returning a failure.
         if (isUpdate && existingEntity is null)
         {
             prepared.Validations.Add(new FluentValidation.Results.ValidationFailure(
                 nameof(VehicleLink.Id),
                 $"Vehicle with Id '{currentEntityId}' is already defined."));
         }

         if (prepared.Validations.Count == 0)
         {
            // For an update, AutoMapper copies the vehicle's values into the existing entity
            // instance; for an add, it creates a new entity.
            prepared.Entity = isUpdate
            ? Mapper.Map(vehicleToPrepare, existingEntity)
            : Mapper.Map<Vehicle, VehicleEntity>(vehicleToPrepare);
         }
         
         return Result.Success(prepared);
     }
        
    #endregion
}
