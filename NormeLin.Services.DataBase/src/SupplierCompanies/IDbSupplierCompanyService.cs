/*
 * Defines the database contract for supplier-company records. Each read takes supplier ids and
 * returns either links in a Result, entities grouped in a dictionary under an int key, or a plain
 * entity list.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.SupplierCompany;

namespace NormeLin.Services.DataBase.SupplierCompanies
{
    public interface IDbSupplierCompanyService : IDbDomainService<SupplierCompanyEntity, SupplierCompanyLink>
    {
        #region "Read"

        Task<Result<IReadOnlyList<SupplierCompanyLink>>> GetBySupplierIds(IEnumerable<int> supplierIds, SupplierCompanyLink.ExpandLinks? expandLinks = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Only this variant exposes tracked, which defaults to false.
        /// </summary>
        Task<IReadOnlyDictionary<int, IReadOnlyList<SupplierCompanyEntity>>> GetBySupplierIdsAsDictionary(IEnumerable<int> supplierIds, bool tracked = false, CancellationToken cancellationToken = default);

        Task<IReadOnlyList<SupplierCompanyEntity>> GetBySupplierIds(IEnumerable<int> supplierIds, CancellationToken cancellationToken = default);

        #endregion
    }
}
