/*
 * Defines the database contract for painting tooling records. It inherits two IDbDomainService
 * bases, one over entity and link and one over the link alone, and adds reads by painting ids.
 */
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase;
using ZalneBex.Default.Entities.Common.PaintingTooling;

namespace NormeLin.Services.DataBase.PaintingToolings
{
    public interface IDbPaintingToolingService : IDbDomainService<PaintingToolingEntity, PaintingToolingLink>, IDbDomainService<PaintingToolingLink>
    {
        #region "Read"

        /// <summary>
        /// The overloads differ in what they return. This one returns links wrapped in a Result
        /// with optional expansion, the dictionary variant groups entities under an int key, and
        /// the plain variant returns bare entities.
        /// </summary>
        Task<Result<IReadOnlyList<PaintingToolingLink>>> GetByPaintingIds(IEnumerable<int> paintingIds, PaintingToolingLink.ExpandLinks? expandLinks = null, CancellationToken cancellationToken = default);

        Task<IReadOnlyDictionary<int, IReadOnlyList<PaintingToolingEntity>>> GetByPaintingIdsAsDictionary(IEnumerable<int> paintingIds, CancellationToken cancellationToken = default);

        Task<IReadOnlyList<PaintingToolingEntity>> GetByPaintingIds(IEnumerable<int> paintingIds, CancellationToken cancellationToken = default);


        #endregion
    }
}
