using GarteVia.Core.Messaging;
using ZalneBex.Core;

namespace NormeLin.Services.DataBase
{
    public abstract partial class BaseDbIdDomainService<TRepository, TEntity, TDomainLink>
    {
        /// <summary>
        /// Written here: the product save reads its saved products back through it, a member of its base that this
        /// version's base did not hold. The items of the ids, as links. This version's repositories read by ids
        /// without query filters of their own, so there are none to switch off: ignoreQueryFilters changes nothing.
        /// </summary>
        protected Task<Result<IReadOnlyList<TDomainLink>>> GetByIdsAsLinkList(IEnumerable<int> ids, bool ignoreQueryFilters = false,
            CancellationToken cancellationToken = default)
            => GetByIds(ids, null, null, false, cancellationToken);
    }
}
