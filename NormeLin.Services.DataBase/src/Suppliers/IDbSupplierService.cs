/*
 * Defines the database contract for suppliers. Its read methods share one long list of optional
 * parameters, which sets how deeply addresses, contacts, toolings and companies are loaded. It
 * also declares a name lookup, batch add and update scoped by an optional company id, a batch
 * delete, and helpers that build a PreparedEntity from a Supplier against company entities the
 * caller has already loaded.
 */
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Suppliers;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Supplier;
using NormeLin.Services.DataBase.Addresses;

namespace NormeLin.Services.DataBase.Suppliers
{
    public interface IDbSupplierService : IDbIdDomainService<SupplierEntity, SupplierLink>
    {
        #region "Read"

        /// <summary>
        /// companyId and supplierType filter the suppliers. The remaining nullable options each
        /// control one nested link type or property set, and all default to null.
        /// </summary>
        Task<Result<IReadOnlyList<SupplierLink>>> GetAll(int? companyId = null, SupplierType? supplierType = null, SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null, SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null, ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null, SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the same expansion options as GetAll but filters by a single id. It has no
        /// companyId parameter.
        /// </summary>
        Task<Result<SupplierLink>> GetById(int id, SupplierType? supplierType = null, SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null, SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null, ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null, SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the same options as GetById, applied to a set of ids.
        /// </summary>
        Task<Result<IReadOnlyList<SupplierLink>>> GetByIds(IEnumerable<int> ids, SupplierType? supplierType = null, SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null, SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null, ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null, SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// All four parameters are required: supplierType is not nullable and cancellationToken has
        /// no default, while companyId may be null.
        /// </summary>
        Task<Result<GetSupplierByNameResponse>> GetSupplierByName(string name, SupplierType supplierType, int? companyId, CancellationToken cancellationToken);

        #endregion

        #region "Write"

        Task<Result<IReadOnlyList<SupplierLink>>> AddWithExpand(int? companyIdForLists, IEnumerable<SupplierLink> supplierList, CancellationToken cancellationToken = default);

        Task<Result<IReadOnlyList<SupplierLink>>> UpdateWithExpand(int? companyIdForLists, IEnumerable<SupplierLink> supplierList, CancellationToken cancellationToken = default);

        /// <summary>
        /// supplierType is optional here. The result is a Result carrying an int.
        /// </summary>
        Task<Result<int>> DeleteByIds(IEnumerable<int> ids, SupplierType? supplierType = null, CancellationToken cancellationToken = default);

        #endregion

        #region "Helper"

        Result<PreparedEntity<SupplierEntity>> PrepareSupplierEntityForAdd(Supplier supplierToPrepare, IReadOnlyList<CompanyEntity> existingCompanyList);

        /// <summary>
        /// The update helper also takes the target id and the already-loaded supplier entities.
        /// </summary>
        Result<PreparedEntity<SupplierEntity>> PrepareSupplierEntityForUpdate(Supplier supplierToPrepare, int id, IReadOnlyList<SupplierEntity> existingSupplierList, IReadOnlyList<CompanyEntity> existingCompanyList);

        #endregion
    }
}
