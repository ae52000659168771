/*
 * Defines the database contract for supplier addresses. It declares reads by supplier ids, a batch
 * removal of entities, and helpers that build a PreparedEntity from a SupplierAddress.
 */
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Addresses;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;

namespace NormeLin.Services.DataBase.SupplierAddresses
{
    public interface IDbSupplierAddressService : IDbDomainService<SupplierAddressEntity, SupplierAddressLink>
    {
        #region "Read"

        /// <summary>
        /// Two separate options set how far the supplier-address links are expanded and which extra
        /// properties of their nested addresses are filled.
        /// </summary>
        Task<Result<IReadOnlyList<SupplierAddressLink>>> GetBySupplierIds(IEnumerable<int> supplierIds, SupplierAddressLink.ExpandLinks? expandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// This overload returns bare entities with no Result wrapper and no expansion options.
        /// </summary>
        Task<IReadOnlyList<SupplierAddressEntity>> GetBySupplierIds(IEnumerable<int> supplierIds, CancellationToken cancellationToken = default);

        #endregion

        #region "Write"

        /// <summary>
        /// Takes entities rather than links, and returns a plain Task with no Result.
        /// </summary>
        Task RemoveWithExpand(IEnumerable<SupplierAddressEntity> supplierAddressToRemoveList, CancellationToken cancellationToken = default);

        #endregion

        #region "Helper"

        /// <summary>
        /// The caller supplies the supplier entity and the address entity that the new record links
        /// together.
        /// </summary>
        Result<PreparedEntity<SupplierAddressEntity>> PrepareSupplierAddressEntityForAdd(NormeLin.SupplierAddresses.SupplierAddress supplierAddressToPrepare, SupplierEntity supplier, AddressEntity address);

        /// <summary>
        /// For an update, only the single existing supplier-address entity is needed.
        /// </summary>
        Result<PreparedEntity<SupplierAddressEntity>> PrepareSupplierAddressEntityForUpdate(NormeLin.SupplierAddresses.SupplierAddress supplierAddressToPrepare, SupplierAddressEntity existingSupplierAddress);

        #endregion
    }
}
