/*
 * Loads contacts from the repository as entities or as ContactLink results and prepares contact
 * entities for add or update, handing most work to the base domain service through callbacks.
 * GetAll accepts at most one positive owner id (supplier, customer or blueprint) and turns it into
 * a contact-type query; GetByContactTypeIds adds a step that fills creation and modification user
 * names. FillAdditionalProperties gets those names by collecting user ids, loading the users in
 * one batch through IDbUserService from the service provider, and writing each name back onto its
 * link.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using ZalneBex.Default.Entities.Common.Contact;
using FluentValidation;
using AutoMapper;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Users;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Contacts;

public partial class DbContactService : BaseDbIdDomainService<IContactRepository, ContactEntity, ContactLink>, IDbContactService
  {
    /// <summary>
    /// Error codes for this service; the single value is raised when GetAll receives a combination
    /// of ids it cannot turn into one query.
    /// </summary>
    public enum DbContactServiceErrors
    {
      Only1IdResponse
    }

    private readonly ILogger<DbContactService> logger;
    private readonly IValidator<NormeLin.Contacts.Contact> contactValidator;

    public DbContactService(
      ILogger<DbContactService> logger,
      IValidator<NormeLin.Contacts.Contact> contactValidator,
      IContactRepository repository,
      IMapper mapper,
      IUnitOfWork unitOfWork,
      IServiceProvider serviceProvider)
      : base(repository, mapper, unitOfWork, serviceProvider)
    {
      // Both dependencies are checked here, so a null logger or validator fails at construction
      // rather than on first use.
      this.logger = logger != null ? logger : throw new ArgumentNullException(nameof (logger));
      this.contactValidator = contactValidator != null ? contactValidator : throw new ArgumentNullException(nameof (contactValidator));
    }

    /// <summary>
    /// Builds the error that GetAll wraps in a NotFound result, with the method name as its text
    /// and no further detail.
    /// </summary>
    public static Error Only1IdResponse() => new Error((Enum) DbContactService.DbContactServiceErrors.Only1IdResponse, nameof (Only1IdResponse), (string) null);

    public Result<PreparedEntity<ContactEntity>> PrepareContactEntityForAdd(
      NormeLin.Contacts.Contact contactToPrepare)
    {
      this.logger.LogTrace(nameof (PrepareContactEntityForAdd));
      // An add has no existing row, so the shared PrepareContactEntity gets false and a null
      // existing entity; the update path passes true and the loaded entity.
      return this.PrepareContactEntity(contactToPrepare, false, (ContactEntity) null);
    }

    public Result<PreparedEntity<ContactEntity>> PrepareContactEntityForUpdate(
      NormeLin.Contacts.Contact contactToPrepare,
      ContactEntity existingContact)
    {
      this.logger.LogTrace(nameof (PrepareContactEntityForUpdate));

      return this.PrepareContactEntity(contactToPrepare, true, existingContact);
    }

    public async Task<IReadOnlyList<ContactEntity>> GetByContactTypeIdsAsEntityList(
      IEnumerable<int> ids,
      ContactType contactType,
      bool tracked,
      CancellationToken cancellationToken)
    {
      this.logger.LogTrace("DataBase - GetByContactTypeIdsAsEntityList");
      // The domain ContactType is mapped to the repository's entity type first, because the
      // repository query filters on the entity form; the tracked flag is passed straight through.
      ContactTypeEntity contactTypeEntity = this.Mapper.Map<ContactTypeEntity>((object) contactType);
      return await this.Repository.GetByContactTypeIds(ids, contactTypeEntity, cancellationToken, tracked);
    }

    private async Task<Result> FillAdditionalProperties(
      IReadOnlyList<ContactLink>? contactList,
      ContactLink.AdditionalProperties? additionalProperties,
      CancellationToken cancellationToken)
    {
      // Nothing to do when no flags are requested, the flags are None, or the list is null or
      // empty; all of these count as success.
      if (!additionalProperties.HasValue || additionalProperties.GetValueOrDefault() == ContactLink.AdditionalProperties.None || contactList == null || contactList.Count <= 0)
        return Result.Success();
      List<Error> errors = new List<Error>();
      bool withCreation = additionalProperties.GetValueOrDefault().HasFlag((System.Enum) ContactLink.AdditionalProperties.CreationUserName);
      bool withModification = additionalProperties.GetValueOrDefault().HasFlag((System.Enum) ContactLink.AdditionalProperties.ModificationUserName);
      HashSet<int> userIdsToFetch = new HashSet<int>();
      // User ids are collected into a set, so a user shared by many contacts is fetched once. Null
      // ids read as 0 and are skipped, as are negative ids.
      foreach (ContactLink contactLink in (IEnumerable<ContactLink>) contactList)
      {
        int? creationUserId = contactLink.CreationUserId;
        if (creationUserId.GetValueOrDefault() > 0)
        {
          HashSet<int> intSet = userIdsToFetch;
          creationUserId = contactLink.CreationUserId;
          int num = creationUserId.Value;
          intSet.Add(num);
        }
        creationUserId = contactLink.ModificationUserId;
        if (creationUserId.GetValueOrDefault() > 0)
        {
          HashSet<int> intSet = userIdsToFetch;
          creationUserId = contactLink.ModificationUserId;
          int num = creationUserId.Value;
          intSet.Add(num);
        }
      }
      IReadOnlyDictionary<int, UserEntity>? dictionary = null;
      if (withCreation || withModification)
      {
        // One untracked batch lookup for all collected ids, turned into a dictionary keyed by user
        // Id so each link can find its user without another query.
        Result<IReadOnlyList<UserEntity>> usersResult = await this.GetService<IDbUserService>().GetByIds((IEnumerable<int>) userIdsToFetch, cancellationToken, false);
        dictionary = usersResult?.Value.ToDictionary<UserEntity, int, UserEntity>((Func<UserEntity, int>) (x => x.Id), (Func<UserEntity, UserEntity>) (x => x));
      }
      // If no users came back, the loop below leaves every link unchanged.
      bool hasUsers = dictionary != null && dictionary.Any<KeyValuePair<int, UserEntity>>();
      foreach (ContactLink contactLink in (IEnumerable<ContactLink>) contactList)
      {
        if (withCreation && hasUsers)
        {
          int? creationUserId = contactLink.CreationUserId;
          UserEntity userEntity;
          // Only links whose user was found get a name; a user with a null Name is written as an
          // empty string.
          if (creationUserId.GetValueOrDefault() > 0 && dictionary!.TryGetValue(creationUserId.Value, out userEntity))
            contactLink.SetAdditionalProperty<string>(ContactLink.AdditionalProperties.CreationUserName, userEntity.Name ?? string.Empty);
        }
        if (withModification && hasUsers)
        {
          int? modificationUserId = contactLink.ModificationUserId;
          UserEntity userEntity;
          if (modificationUserId.GetValueOrDefault() > 0 && dictionary!.TryGetValue(modificationUserId.Value, out userEntity))
            contactLink.SetAdditionalProperty<string>(ContactLink.AdditionalProperties.ModificationUserName, userEntity.Name ?? string.Empty);
        }
      }
      if (errors.Count > 0)
        return await Task.FromResult<ValidationResult>(ValidationResult.WithErrors(errors.ToArray()));
      return await Task.FromResult<Result>(Result.Success());
    }

    public async Task<Result<IReadOnlyList<ContactLink>>> GetAll(
      int? supplierId,
      int? customerId,
      int? blueprintId,
      CancellationToken cancellationToken)
    {
      this.logger.LogTrace("DataBase - GetByCustomerId");
      bool hasSupplier = supplierId.GetValueOrDefault() > 0;
      bool hasCustomer = customerId.GetValueOrDefault() > 0;
      bool hasBlueprint = blueprintId.GetValueOrDefault() > 0;
      // The XOR chain is true when one or three flags are set, and the second clause rules out
      // three, so this branch runs for exactly one positive id. Example: supplierId 5 with the
      // others null gives true ^ false ^ false, so id 5 with ContactType.Supplier; supplierId 5
      // with customerId 7 gives false and falls through.
      if ((hasSupplier ^ hasCustomer ^ hasBlueprint) && !(hasSupplier && hasCustomer && hasBlueprint))
      {
        int id = hasSupplier ? supplierId!.Value : (hasCustomer ? customerId!.Value : (hasBlueprint ? blueprintId!.Value : 0));
        ContactType contractType = hasSupplier ? ContactType.Supplier : (hasCustomer ? ContactType.Customer : ContactType.Blueprint);
        return await this.GetAll((Func<Task<IReadOnlyList<ContactEntity>>>) (() => this.GetByContactTypeIdsAsEntityList((IEnumerable<int>) new int[1]
        {
          id
        }, contractType, false, cancellationToken)), (Func<IReadOnlyList<ContactLink>, Task<Result>>?) null, false, cancellationToken);
      }
      // With no ids at all, the base GetAll runs without a loader callback. Any other case, such
      // as two ids or a single id of 0, returns the Only1IdResponse error.
      if (!supplierId.HasValue && !customerId.HasValue && !blueprintId.HasValue)
        return await this.GetAll((Func<Task<IReadOnlyList<ContactEntity>>>?) null, (Func<IReadOnlyList<ContactLink>, Task<Result>>?) null, false, cancellationToken);
      return Result.NotFound<IReadOnlyList<ContactLink>>(DbContactService.Only1IdResponse());
    }

    public async Task<Result<IReadOnlyList<ContactLink>>> GetByContactTypeIds(
      IEnumerable<int> ids,
      ContactType contactType,
      ContactLink.AdditionalProperties? additionalProperties,
      CancellationToken cancellationToken)
    {
      this.logger.LogTrace("DataBase - GetByCustomerId - IEnumerable<int> ids");
      // The base GetByIds gets two callbacks: one that loads untracked entities of this contact
      // type for the ids it passes in, and one that fills the requested user names on the
      // resulting links.
      Result<IReadOnlyList<ContactLink>> response = await this.GetByIds(ids, (Func<IEnumerable<int>, Task<IReadOnlyList<ContactEntity>>>) (retrieveOnlyIds => this.GetByContactTypeIdsAsEntityList(retrieveOnlyIds, contactType, false, cancellationToken)), (Func<IReadOnlyList<ContactLink>?, Task<Result>>) (innerResponsesList => this.FillAdditionalProperties(innerResponsesList, additionalProperties, cancellationToken)), false, cancellationToken);

      return response;
    }
}
