/*
 * Validates country domain models and maps them into CountryEntity instances, and writes batches
 * of CountryLink items to the repository. Add and Update both run CreateCountriesAsync and differ
 * only in whether create or update is permitted. That method loads the entities whose ids are
 * positive, hands the batch to PrepareCountryList, and stops before any write if a failure was
 * recorded. The single-item prepare methods share PrepareCountryAsync, which validates first and
 * maps only when no failure was gathered.
 */
using AutoMapper;
using FluentValidation;
using FluentValidation.Results;
using FluentValidation.Validators;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Exceptions;
using GarteVia.Core.Extensions;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.FunctionalFamilies;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Toolings;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Country;
// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.Services.DataBase.Countries;

public partial class DbCountryService
   : BaseDbIdDomainService<ICountryRepository, CountryEntity, CountryLink>, IDbCountryService
{
   private readonly ILogger<DbCountryService> _logger;

   /// <summary>
   /// Run against each domain country before any mapping in PrepareCountryAsync.
   /// </summary>
   private readonly IValidator<Data.Countries.Country> _countryValidator;

   public DbCountryService(ILogger<DbCountryService> logger,
                           IValidator<Data.Countries.Country> countryValidator,
                           ICountryRepository repository,
                           IMapper mapper,
                           IUnitOfWork unitOfWork,
                           IServiceProvider serviceProvider)
      : base(repository, mapper, unitOfWork, serviceProvider)
   {
      // Both dependencies are required, so a null argument throws at construction rather than at
      // first use.
      _logger = logger
       ?? throw new ArgumentNullException(nameof(logger));

      _countryValidator = countryValidator
       ?? throw new ArgumentNullException(nameof(countryValidator));
   }

   private async Task<Result<PreparedEntity<CountryEntity>>> PrepareCountryAsync(
      Data.Countries.Country countryToPrepare,
      bool isUpdate,
      int id,
      IReadOnlyList<CountryEntity>? existingCountryList,
      CancellationToken cancellationToken)
   {
      var model = new PreparedEntity<CountryEntity>();

      // A failed Result stops preparation at once. Otherwise checking goes on with
      // model.Validations, which ValidateDomain is also given.
      var validationResult = ValidateDomain<IValidator<Data.Countries.Country>, Data.Countries.Country>(
         _countryValidator,
         countryToPrepare,
         model.Validations);

      if (validationResult.IsFailure)
      {
         return Result.Failure<PreparedEntity<CountryEntity>>(validationResult.Error);
      }

      // For an update the target must be among the preloaded entities. With a null list or no
      // matching Id, existingCountry stays null and a failure is recorded against Id.
      var existingCountry = isUpdate
         ? existingCountryList?.FirstOrDefault(sup => sup.Id == id)
         : null;

      if (isUpdate)
      {
         if (existingCountry is null)
         {
            model.Validations.Add(
               new ValidationFailure(nameof(CountryEntity.Id),
                                     $"Supplier with ID {id} already exists."));
         }
      }

      // A recorded failure leaves model.Entity unset while the Result is still Success, so callers
      // must inspect model.Validations and not only the Result.
      if (!model.Validations.Any())
      {
         if (isUpdate)
         {
            // Maps onto the loaded entity so that instance is changed in place; an add builds a
            // new entity instead.
            model.Entity = Mapper.Map(countryToPrepare, existingCountry);
         }
         else
         {
            model.Entity = Mapper.Map<Data.Countries.Country, CountryEntity>(countryToPrepare);
         }
      }

      return Result.Success(model);
   }

   public async Task<Result<PreparedEntity<CountryEntity>>> PrepareCountryEntityForAdd(
      Data.Countries.Country countryToPrepare,
      CancellationToken cancellationToken)
   {
      _logger.LogTrace("Preparing supplier {@Supplier}");

      // An add passes id 0 and no list, since no existing entity is looked up.
      var prepareResult = await PrepareCountryAsync(
         countryToPrepare,
         false,
         0,
         null,
         cancellationToken);

      return prepareResult;
   }

   public async Task<Result<PreparedEntity<CountryEntity>>> PrepareCountryEntityForUpdate(
      Data.Countries.Country countryToPrepare,
      int id,
      IReadOnlyList<CountryEntity>? existingCountryList,
      CancellationToken cancellationToken)
   {
      _logger.LogTrace("Preparing supplier {@Supplier}");

      var prepareResult = await PrepareCountryAsync(
         countryToPrepare,
         true,
         id,
         existingCountryList,
         cancellationToken);

      return prepareResult;
   }

   #region Bulk Create

   public async Task<Result<IReadOnlyList<CountryLink>>> Add(
      IEnumerable<CountryLink> countryList,
      CancellationToken cancellationToken)
   {
      _logger.LogTrace("Creating suppliers {@Suppliers}");

      // Creation only; updates are not permitted for this batch.
      return await CreateCountriesAsync(countryList, true, false, cancellationToken);
   }

   private async Task<Result<IReadOnlyList<CountryLink>>> CreateCountriesAsync(
      IEnumerable<CountryLink> countryList,
      bool isCreateAllowed,
      bool isUpdateAllowed,
      CancellationToken cancellationToken)
   {
      _logger.LogTrace("Creating suppliers {@Suppliers}", countryList);

      var createList = new List<CountryEntity>();
      var updateList = new List<CountryEntity>();

      var validations = new List<ValidationFailure>();

      // Only positive ids are loaded, and a null Id compares false and is skipped. For example,
      // ids null, 5, 5, 7 give the set {5, 7}, so each entity is fetched once.
      var ctyIdsToLoad = countryList
         .Where(country => country.Id > 0)
         .Select(sup => sup.Id!.Value)
         .ToHashSet();

      IReadOnlyList<CountryEntity>? existingCountryList = null;

      // With no ids the query is skipped and PrepareCountryList receives null.
      if (ctyIdsToLoad.Count > 0)
      {
         existingCountryList
            = await GetByIdsAsEntityList(ctyIdsToLoad, false, cancellationToken);
      }

      await PrepareCountryList(countryList, isCreateAllowed, isUpdateAllowed, existingCountryList, createList, updateList, validations, cancellationToken);

      // One failure anywhere rejects the whole batch before any write.
      if (validations.Any())
      {
         return validations.AsValidationResult<IReadOnlyList<CountryLink>>();
      }

      // Adds and updates are staged here and committed together by the single SaveChangesAsync
      // below.
      await Repository.Add(createList, cancellationToken);
      await Repository.Update(updateList, cancellationToken);

      await UnitOfWork.SaveChangesAsync(cancellationToken);

      // Created items come before updated ones, each mapped back to CountryLink.
      return Result.Success<IReadOnlyList<CountryLink>>(
         createList.Concat(updateList).Select(Mapper.Map<CountryLink>).ToList());
   }

   #endregion Bulk Create

   #region Bulk Update

   public async Task<Result<IReadOnlyList<CountryLink>>> Update(
      IEnumerable<CountryLink> countryList,
      CancellationToken cancellationToken)
   {
      _logger.LogTrace("Updating suppliers {@Suppliers}");

      // Same path as Add with the flags swapped, so only updates are permitted.
      return await CreateCountriesAsync(countryList, false, true, cancellationToken);
   }

   #endregion Bulk Update

}
