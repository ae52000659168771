/*
 * Declares treatment-tooling data access on the plain domain service rather than the id-based one,
 * adding three lookups from a set of treatment ids that differ in return shape: links wrapped in
 * Result, a dictionary of entity lists, or a flat entity list.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace NormeLin.Services.DataBase.TreatmentToolings;

public interface IDbTreatmentToolingService : IDbDomainService<TreatmentToolingEntity, TreatmentToolingLink>
{
    Task<Result<IReadOnlyList<TreatmentToolingLink>>> GetByTreatmentIds(IEnumerable<int> treatmentIds,
        TreatmentToolingLink.ExpandLinks? expandLinks = default,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a bare dictionary with no Result wrapper, so this method's return value carries no
    /// success or failure state.
    /// </summary>
    Task<IReadOnlyDictionary<int, IReadOnlyList<TreatmentToolingEntity>>> GetByTreatmentIdsAsDictionary(
        IEnumerable<int> treatmentIds,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<TreatmentToolingEntity>> GetByTreatmentIds(IEnumerable<int> treatmentIds,
        CancellationToken cancellationToken = default);
}
