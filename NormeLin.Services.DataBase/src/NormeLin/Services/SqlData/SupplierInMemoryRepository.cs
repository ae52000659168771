using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ISupplierRepository over the in-memory DataDbContext, through LINQ (035's SupplierRepository is of another version and
/// reads through SQL, which the in-memory store cannot run): the suppliers of a company (none given: of every company)
/// and of a type (none given: of every type), and the ids of the rows that name a supplier.
/// </summary>
public class SupplierInMemoryRepository(IDbContext dbContext) : SqlRepository<SupplierEntity>(dbContext), ISupplierRepository
{
    private readonly IDbContext _dbContext = dbContext;

    public async Task<SupplierEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<SupplierEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<SupplierEntity>> GetByCompany(int cpyId, SupplierTypeEntity? supplierType, CancellationToken cancellationToken = default)
        => GetAll(false, e => (cpyId <= 0 || e.CompanyId == cpyId) && (supplierType == null || e.SupplierType == supplierType), null, null,
            cancellationToken);

    public async Task<IReadOnlyList<int>> GetIdsByCompany(int cpyId, SupplierTypeEntity? supplierType, CancellationToken cancellationToken = default)
        => (await GetByCompany(cpyId, supplierType, cancellationToken)).Select(e => e.Id).ToList();

    public async Task<IReadOnlyList<int>> GetAddressesForSupplier(int id, CancellationToken cancellationToken = default)
        => (await _dbContext.Set<ZalneBex.Default.Entities.Common.SupplierAddress.SupplierAddressEntity>().Where(e => e.SupplierId == id)
            .Select(e => e.AddressId).ToListAsync(cancellationToken));

    public async Task<IReadOnlyList<int>> GetToolsForSupplier(int id, CancellationToken cancellationToken = default)
        => (await _dbContext.Set<ZalneBex.Default.Entities.Common.SupplierTooling.SupplierToolingEntity>().Where(e => e.SupplierId == id)
            .Select(e => e.ToolingId).ToListAsync(cancellationToken));

    public async Task<IReadOnlyList<int>> GetContactsForSupplier(int id, CancellationToken cancellationToken = default)
        => (await _dbContext.Set<ZalneBex.Default.Entities.Common.Contact.ContactEntity>().Where(e => e.SupplierId == id)
            .Select(e => e.Id).ToListAsync(cancellationToken));

    public async Task<IReadOnlyList<int>> GetCompanyForSupplier(int id, CancellationToken cancellationToken = default)
        => (await _dbContext.Set<ZalneBex.Default.Entities.Common.SupplierCompany.SupplierCompanyEntity>().Where(e => e.SupplierId == id)
            .Select(e => e.CompanyId).ToListAsync(cancellationToken));
}
