/*
 * Defines the database contract for paintings. It covers reads, writes, a delete and a
 * stock-article projection, and its read signatures let callers choose how deep related data is
 * loaded. Adds and updates take batches of PaintingLink and return the resulting links in a
 * Result. Synchronous helpers build a PreparedEntity from a Painting, and the update helper also
 * receives the existing entities so that one id can be checked against that list.
 */
using GarteVia.Core.Messaging;
using NormeLin.Paintings;
using NormeLin.Services.DataBase.PaintingToolings;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.Paintings
{
    public interface IDbPaintingService : IDbIdDomainService<PaintingEntity, PaintingLink>
    {
        #region "Read"

        /// <summary>
        /// Two independent expansion options are taken: one for the painting link itself and one
        /// for its nested painting tooling links, and both default to null.
        /// </summary>
        Task<Result<IReadOnlyList<PaintingLink>>> GetAll(PaintingLink.ExpandLinks? expandLinks = null, PaintingToolingLink.ExpandLinks? paintingToolingExpandLinks = null, CancellationToken cancellationToken = default);

        Task<Result<PaintingLink>> GetById(int id, PaintingLink.ExpandLinks? expandLinks = null, PaintingToolingLink.ExpandLinks? paintingToolingExpandLinks = null, CancellationToken cancellationToken = default);

        Task<Result<IReadOnlyList<PaintingLink>>> GetByIds(IEnumerable<int> ids, PaintingLink.ExpandLinks? expandLinks = null, PaintingToolingLink.ExpandLinks? paintingToolingExpandLinks = null, CancellationToken cancellationToken = default);

        #endregion

        #region "Write"
        /// <summary>
        /// companyIdForLists is nullable, so a call can pass no company. The update counterpart
        /// below takes the same parameter.
        /// </summary>
        Task<Result<IReadOnlyList<PaintingLink>>> AddWithExpand(int? companyIdForLists, IEnumerable<PaintingLink> paintingList, CancellationToken cancellationToken = default);

        Task<Result<IReadOnlyList<PaintingLink>>> UpdateWithExpand(int? companyIdForLists, IEnumerable<PaintingLink> paintingList, CancellationToken cancellationToken = default);
        #endregion


        #region "Write/Relative"
        /// <summary>
        /// The outcome is a Result carrying an int rather than the deleted painting.
        /// </summary>
        Task<Result<int>> Delete(int id, CancellationToken cancellationToken = default);
        #endregion

        #region "Helper"

        /// <summary>
        /// hasPaintingTooling and isSubcontractingEnabled are passed in as plain flags, so the
        /// caller works them out before preparing the entity.
        /// </summary>
        Result<PreparedEntity<PaintingEntity>> PreparePaintingEntityForAdd(Painting paintingToPrepare, bool hasPaintingTooling, bool isSubcontractingEnabled);

        /// <summary>
        /// Unlike the add variant, this one needs the target id and a list of already-loaded
        /// painting entities.
        /// </summary>
        Result<PreparedEntity<PaintingEntity>> PreparePaintingEntityForUpdate(Painting paintingToPrepare, int id, IReadOnlyList<PaintingEntity> existingPaintingList, bool hasPaintingTooling, bool isSubcontractingEnabled);
        #endregion

        #region "Read/ForStockArticle"

        /// <summary>
        /// Returns projections keyed by int. The filter is optional and defaults to null.
        /// </summary>
        Task<Result<IReadOnlyDictionary<int, PaintingResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default);

        #endregion
    }
}
