/*
 * Defines the database contract for supplier-tooling records. Each read takes supplier ids and
 * returns either links in a Result, entities grouped in a dictionary under an int key, or a plain
 * entity list.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.SupplierTooling;

namespace NormeLin.Services.DataBase.SupplierToolings
{
    public interface IDbSupplierToolingService : IDbDomainService<SupplierToolingEntity, SupplierToolingLink>
    {
        #region "Read"

        Task<Result<IReadOnlyList<SupplierToolingLink>>> GetBySupplierIds(IEnumerable<int> supplierIds, SupplierToolingLink.ExpandLinks? expandLinks = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Only this variant exposes tracked, which defaults to false.
        /// </summary>
        Task<IReadOnlyDictionary<int, IReadOnlyList<SupplierToolingEntity>>> GetBySupplierIdsAsDictionary(IEnumerable<int> supplierIds, bool tracked = false, CancellationToken cancellationToken = default);

        Task<IReadOnlyList<SupplierToolingEntity>> GetBySupplierIds(IEnumerable<int> supplierIds, CancellationToken cancellationToken = default);
        #endregion
    }
}
