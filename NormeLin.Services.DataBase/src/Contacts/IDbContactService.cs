/*
 * Contact data service that lists contacts filtered by supplier, customer or blueprint id. It
 * fetches contacts for ids of one contact type, either as links or as entities, and prepares
 * Contact values as entities to add or update.
 */
using GarteVia.Core.Messaging;
using NormeLin.Contacts;
using ZalneBex.Default.Entities.Common.Contact;

namespace NormeLin.Services.DataBase.Contacts;

public interface IDbContactService : IDbIdDomainService<ContactEntity, ContactLink>
{
    public Task<Result<IReadOnlyList<ContactLink>>> GetAll(int? supplierId, int? customerId, int? blueprintId, CancellationToken cancellationToken = default);
    public Task<Result<IReadOnlyList<ContactLink>>> GetByContactTypeIds(IEnumerable<int> ids, Lib.Enums.ContactType contactType, ContactLink.AdditionalProperties? additionalProperties = null, CancellationToken cancellationToken = default);
    public Task<IReadOnlyList<ContactEntity>> GetByContactTypeIdsAsEntityList(IEnumerable<int> ids, Lib.Enums.ContactType contactType, bool tracked = false, CancellationToken cancellationToken = default);

    public Result<PreparedEntity<ContactEntity>> PrepareContactEntityForAdd(Contact contactToPrepare);
    /// <summary>
    /// Update preparation takes an entity the caller has already loaded, for example through
    /// GetByContactTypeIdsAsEntityList or GetByIdsAsEntityList.
    /// </summary>
    public Result<PreparedEntity<ContactEntity>> PrepareContactEntityForUpdate(Contact contactToPrepare, ContactEntity existingContact);
}
