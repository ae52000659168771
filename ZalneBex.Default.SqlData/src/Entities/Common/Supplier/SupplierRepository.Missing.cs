using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Entities.Common.Supplier;

/// <summary>
/// ISupplierRepository's names joined to the repository's own Get overloads (written against another version of the
/// interface, as explicit implementations of members it no longer has), and the ids of the rows that name a supplier
/// (its addresses, toolings, contacts and companies), read from their tables.
/// </summary>
public partial class SupplierRepository
{
    private readonly IDbContext _db;

    /// <summary>
    /// The supplier table as the context maps it, which the company query reads.
    /// </summary>
    private string TableName => ((DbContext)_db).Model.FindEntityType(typeof(SupplierEntity))!.GetTableName()!;

    public Task<SupplierEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(id, tracked, cancellationToken);

    public Task<IReadOnlyList<SupplierEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(ids, tracked, cancellationToken);

    public Task<IReadOnlyList<SupplierEntity>> GetByCompany(int cpyId, SupplierTypeEntity? supplierType, CancellationToken cancellationToken = default)
        => Get(cpyId, supplierType, cancellationToken);

    public async Task<IReadOnlyList<int>> GetIdsByCompany(int cpyId, SupplierTypeEntity? supplierType, CancellationToken cancellationToken = default)
        => (await GetByCompany(cpyId, supplierType, cancellationToken)).Select(e => e.Id).ToList();

    public async Task<IReadOnlyList<int>> GetAddressesForSupplier(int id, CancellationToken cancellationToken = default)
        => await _db.Set<SupplierAddressEntity>().Where(e => e.SupplierId == id).Select(e => e.AddressId).ToListAsync(cancellationToken);

    public async Task<IReadOnlyList<int>> GetToolsForSupplier(int id, CancellationToken cancellationToken = default)
        => await _db.Set<SupplierToolingEntity>().Where(e => e.SupplierId == id).Select(e => e.ToolingId).ToListAsync(cancellationToken);

    public async Task<IReadOnlyList<int>> GetContactsForSupplier(int id, CancellationToken cancellationToken = default)
        => await _db.Set<ContactEntity>().Where(e => e.SupplierId == id).Select(e => e.Id).ToListAsync(cancellationToken);

    public async Task<IReadOnlyList<int>> GetCompanyForSupplier(int id, CancellationToken cancellationToken = default)
        => await _db.Set<SupplierCompanyEntity>().Where(e => e.SupplierId == id).Select(e => e.CompanyId).ToListAsync(cancellationToken);
}
