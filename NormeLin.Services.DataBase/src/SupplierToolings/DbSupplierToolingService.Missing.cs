using GarteVia.Core.Messaging;
using Microsoft.Extensions.Logging;

namespace NormeLin.Services.DataBase.SupplierToolings;

// Written here: the expanding read of the supplier tooling links, which no piece held; written as the supplier company
// service's (the rows of the suppliers, then the service's own HandleCollectionExpansion fills the toolings asked for).
public partial class DbSupplierToolingService
{
    public async Task<Result<IReadOnlyList<SupplierToolingLink>>> GetBySupplierIds(IEnumerable<int> supplierIds,
        SupplierToolingLink.ExpandLinks? expandLinks = null, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace($"{nameof(GetBySupplierIds)} called");
        return await GetAll(async () => await GetBySupplierIds(supplierIds, cancellationToken),
            async list => await HandleCollectionExpansion(list, expandLinks, cancellationToken), false, cancellationToken);
    }
}
