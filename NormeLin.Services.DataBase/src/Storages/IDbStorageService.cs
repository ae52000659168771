/*
 * Defines the database contract for storages. It declares filtered reads, batch add and update, a
 * storage-threshold projection keyed by int, and helpers that build a PreparedEntity from a
 * Storage. The helpers check it against company entities the caller has already loaded, and the
 * update helper also takes the existing storages and the target id.
 */
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Storages;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace NormeLin.Services.DataBase.Storages
{
    public interface IDbStorageService : IDbIdDomainService<StorageEntity, StorageLink>
    {
        #region "Read"

        /// <summary>
        /// companyId, maxLength and expandLinks are all optional, and null is the default for each.
        /// </summary>
        Task<Result<IReadOnlyList<StorageLink>>> GetAll(int? companyId = null, double? maxLength = null, StorageLink.ExpandLinks? expandLinks = null, CancellationToken cancellationToken = default);

        Task<Result<StorageLink>> GetById(int id, StorageLink.ExpandLinks? expandLinks = null, CancellationToken cancellationToken = default);

        #endregion

        #region "Write"

        Task<Result<IReadOnlyList<StorageLink>>> Add(IEnumerable<StorageLink> storageList, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes and returns collections, mirroring Add, and returns the resulting links in a
        /// Result.
        /// </summary>
        Task<Result<IReadOnlyList<StorageLink>>> Update(IEnumerable<StorageLink> storageList, CancellationToken cancellationToken = default);
        #endregion

        #region "Read/ForStorageThreshold"

        /// <summary>
        /// The filter is optional, and the result maps int keys to threshold projections.
        /// </summary>
        Task<Result<IReadOnlyDictionary<int, StorageResults.ForStorageThreshold>>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default);


        #endregion

        #region Helpers

        Result<PreparedEntity<StorageEntity>> PrepareStorageEntityForAdd(Storage storageToPrepare, IReadOnlyList<CompanyEntity> existingCompanyList);

        /// <summary>
        /// The update helper needs both the existing storage list and the company list, whereas the
        /// add helper needs only the companies.
        /// </summary>
        Result<PreparedEntity<StorageEntity>> PrepareStorageEntityForUpdate(Storage storageToPrepare, int id, IReadOnlyList<StorageEntity> existingStorageList, IReadOnlyList<CompanyEntity> existingCompanyList);

        #endregion

    }
}
