/*
 * Loads the state that treatment preparation reads later into instance fields: the existing
 * treatments and their tooling links, grouped by treatment id, then the toolings to check against,
 * and a flag telling whether treatment toolings are available at all. Tooling ids found on the
 * existing links are merged into the caller's tooling id set before the toolings are loaded.
 * PrepareTreatmentTooling reads existingToolingList and existingTreatmentToolingDictionary, so
 * this method must finish before it runs.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NormeLin.Services.DataBase.TreatmentToolings;
using NormeLin.Services.DataBase.Toolings;

using Data = NormeLin;

namespace NormeLin.Services.DataBase.Treatments;
public partial class DbTreatmentService
{
    private async Task
        GetExistingTreatmentList
        (HashSet<int> treatmentIdToLoadList,
         HashSet<int> toolingIdToLoadList,
         CancellationToken cancellationToken
        )
    {
        // With no treatment ids, neither existing-treatment field is reassigned, so any earlier
        // values stay in place.
        if (treatmentIdToLoadList.Count > 0) {
            existingTreatmentList = await
                                  GetByIdsAsEntityList(treatmentIdToLoadList, false, cancellationToken);

            existingTreatmentToolingDictionary = await GetService<IDbTreatmentToolingService>()
                                               .GetByTreatmentIdsAsDictionary(treatmentIdToLoadList,cancellationToken);

            // The null-conditional covers a null dictionary from the tooling-link service, which
            // leaves the enumerable null.
            var dictionaryToolingsEnumerable =
                existingTreatmentToolingDictionary?.SelectMany(suto => suto.Value.Select(tol => tol.ToolingId));

            if (dictionaryToolingsEnumerable is not null && dictionaryToolingsEnumerable.Any()) {
                // This mutates the caller's set. UnionWith drops duplicates, so a request for {3}
                // with existing links to 3 and 5 becomes {3, 5}, and the tooling load below also
                // covers toolings that are already linked.
                toolingIdToLoadList.UnionWith(dictionaryToolingsEnumerable);
            }
        }

        // When both id sets are empty, existingToolingList is left as it was.
        if (toolingIdToLoadList.Count > 0) {
            var toolingServiceResult = await this
                                            .GetService<IDbToolingService>()
                                            .GetByIdsAsEntityList(toolingIdToLoadList, tracked: false, cancellationToken);

            existingToolingList = toolingServiceResult;
        }
        
        var hasToolingForIndirectCorrelationResult = await GetService<IDbToolingService>().GetHasToolingForCorrelation(null, Data.Lib.Enums.ToolingCorrelation.Treatment, cancellationToken);
        // A failed availability check is treated the same as no treatment tooling, so links are
        // rejected rather than the whole load failing.
        this.hasTreatmentTooling = hasToolingForIndirectCorrelationResult.IsSuccess && hasToolingForIndirectCorrelationResult.Value;
        if (!hasToolingForIndirectCorrelationResult.IsSuccess)
            this.logger.LogWarning("Tooling availability check failed: {Error}", hasToolingForIndirectCorrelationResult.Error.Message);
    }
}
