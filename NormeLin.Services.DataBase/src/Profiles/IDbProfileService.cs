/*
 * Defines the database contract for profiles. Besides the domain service it inherits
 * IWorkUnitService, which it pairs with a method that returns a work-unit builder for swapping one
 * id for another. It declares single and batch adds and updates, a delete, filtered reads with
 * optional tracking and extra properties, image bytes, stock and storage-threshold projections,
 * and reads by unit system.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.WorkUnit;
using NormeLin.Lib.Enums;
using ObvaTec.Process;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace NormeLin.Services.DataBase.Profiles
{
    public interface IDbProfileService : IDbIdDomainService<ProfileEntity, ProfileLink>, IWorkUnitService
    {
        #region "Write"

        /// <summary>
        /// Returns a Result carrying an int, not the removed profile.
        /// </summary>
        Task<Result<int>> Delete(int id, CancellationToken cancellationToken = default);

        #endregion

        #region "Write/Relative"

        Task<Result<ProfileLink>> Update(ProfileLink profile, CancellationToken cancellationToken = default);

        /// <summary>
        /// This is the batch counterpart of Update. It takes an enumerable and returns a read-only
        /// list.
        /// </summary>
        Task<Result<IReadOnlyList<ProfileLink>>> UpdateItems(IEnumerable<ProfileLink> dataList, CancellationToken cancellationToken = default);

        Task<Result<ProfileLink>> Add(ProfileLink profile, CancellationToken cancellationToken = default);

        /// <summary>
        /// This overload of Add takes several profiles, and the overload above takes a single
        /// ProfileLink.
        /// </summary>
        Task<Result<IReadOnlyList<ProfileLink>>> Add(IEnumerable<ProfileLink> entities, CancellationToken cancellationToken = default);
        #endregion

        #region "Read"

        /// <summary>
        /// Every filter is optional, and tracked defaults to false.
        /// </summary>
        Task<Result<IReadOnlyList<ProfileLink>>> GetAll(ProfileCategory? profileCategory = null, bool? visible = null, bool tracked = false, ProfileLink.AdditionalProperties? additionalProperties = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Here additionalProperties comes before tracked, the reverse of GetAll, so positional
        /// calls must follow each signature's own order.
        /// </summary>
        Task<Result<ProfileLink>> GetById(int id, ProfileLink.AdditionalProperties? additionalProperties = null, bool tracked = false, CancellationToken cancellationToken = default);

        #endregion

        #region "Read/WorkUnit"

        /// <summary>
        /// Returns an IWorkUnitBuilder directly, not wrapped in a Result. It is built from both the
        /// current id and newId.
        /// </summary>
        Task<IWorkUnitBuilder> GetReplaceWorkUnit(int id, int newId, CancellationToken cancellationToken = default);

        #endregion

        #region "Read/Image"

        /// <summary>
        /// cancellationToken has no default here, so callers must pass one.
        /// </summary>
        Task<Result<byte[]>> GetProfileImageById(int id, CancellationToken cancellationToken);

        #endregion

        #region "Read/ForStockArticle"

        /// <summary>
        /// Maps each requested profile id to a nullable int, so an entry can hold no value.
        /// </summary>
        Task<Result<IReadOnlyDictionary<int, int?>>> GetProfileIdForStock(IEnumerable<int> profileIds, CancellationToken cancellationToken = default);

        #endregion

        #region "Read/ByUnitSystem"

        /// <summary>
        /// Retourne tous les profils en fonction du système d'unités.
        /// </summary>
        Task<Result<IReadOnlyList<ProfileLink>>> GetByUnitSystem(UnitSystem unitSystem, CancellationToken cancellationToken = default);

        #endregion

        #region "Read/ByUnitSystem/ForStock"

        /// <summary>
        /// Retourne tous les profils en fonction du système d'unités.
        /// </summary>
        Task<Result<IReadOnlyList<ProfileLink>>> GetByUnitSystemForStock(UnitSystem unitSystem, CancellationToken cancellationToken = default);

        #endregion

        #region "Read/ForStockArticle"


        Task<Result<IReadOnlyDictionary<int, ProfileResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default);

        #endregion

        #region "Read/ForStorageThreshold"

        /// <summary>
        /// Same shape as GetForStockArticle, but with a storage-threshold filter and result type.
        /// </summary>
        Task<Result<IReadOnlyDictionary<int, ProfileResults.ForStorageThreshold>>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default);


        #endregion
    }
}
