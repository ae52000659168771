using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IContactRepository over the in-memory DataDbContext, through LINQ (035's ContactRepository reads through SQL, which
/// the in-memory store cannot run). The ids of a contact-type read are those of the customer, supplier or blueprint
/// the contacts belong to; the store holds no stock contact groups.
/// </summary>
public class ContactInMemoryRepository(IDbContext dbContext) : SqlRepository<ContactEntity>(dbContext), IContactRepository
{
    public async Task<ContactEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<ContactEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<ContactEntity>> GetByContactTypeIds(IEnumerable<int> ids, ContactTypeEntity contactType, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.Cast<int?>().ToList();
        return contactType switch
        {
            ContactTypeEntity.Customer => GetAll(tracked, e => idList.Contains(e.CustomerId), null, null, cancellationToken),
            ContactTypeEntity.Supplier => GetAll(tracked, e => idList.Contains(e.SupplierId), null, null, cancellationToken),
            ContactTypeEntity.Blueprint => GetAll(tracked, e => idList.Contains(e.BlueprintId), null, null, cancellationToken),
            _ => Task.FromResult<IReadOnlyList<ContactEntity>>([]),
        };
    }
}
