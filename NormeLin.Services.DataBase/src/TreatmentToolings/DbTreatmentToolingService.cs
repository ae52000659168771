/*
 * Looks up treatment-tooling records by their treatment id and returns them as entities, as a
 * dictionary grouped per treatment, or as links. The entity lookup is the base of the other two:
 * the dictionary method groups its output, and the link overload passes it as a delegate to the
 * base class's GetAll. FinishResult then runs on the resulting links and, when the Tooling flag is
 * requested, fetches every referenced tooling in one batch through IDbToolingService and attaches
 * each one to its link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Toolings;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace NormeLin.Services.DataBase.TreatmentToolings;

public class DbTreatmentToolingService(
    ILogger<DbTreatmentToolingService> logger,
    ITreatmentToolingRepository repository,
    IMapper mapper,
    IUnitOfWork unitOfWork,
    IServiceProvider serviceProvider
) : BaseDbDomainService<ITreatmentToolingRepository, TreatmentToolingEntity, TreatmentToolingLink>(repository, mapper,
        unitOfWork, serviceProvider),
    IDbTreatmentToolingService
{
    /// <summary>
    /// A missing logger fails at construction rather than at the first log call.
    /// </summary>
    private readonly ILogger<DbTreatmentToolingService> _logger =
        logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task<IReadOnlyList<TreatmentToolingEntity>> GetByTreatmentIds(IEnumerable<int> treatmentIds, CancellationToken cancellationToken)
    {
        _logger.LogTrace("Get the treatment by ids");
        // Matches on each row's TreatmentId, not on its own id, so one treatment id can yield
        // several rows.
        return await Repository.GetByIds(treatmentIds, suto => suto.TreatmentId, cancellationToken);
    }

    public async Task<IReadOnlyDictionary<int, IReadOnlyList<TreatmentToolingEntity>>?> GetByTreatmentIdsAsDictionary(IEnumerable<int> treatmentIds, CancellationToken cancellationToken)
    {
        _logger.LogTrace("Get tooling treatment by ids");
        var treatment = await GetByTreatmentIds(treatmentIds, cancellationToken);

        // With rows for treatment ids 5, 5 and 7, this yields {5: [a, b], 7: [c]}; with no rows
        // the method returns null, not an empty dictionary.
        if (treatment is not null && treatment.Count > 0)
            return treatment.GroupBy(suto => suto.TreatmentId)
                .ToDictionary(g => g.Key, g => (IReadOnlyList<TreatmentToolingEntity>)g.ToList().AsReadOnly());

        return default;
    }

    public async Task<Result<IReadOnlyList<TreatmentToolingLink>>> GetByTreatmentIds(IEnumerable<int> treatmentIds,
        TreatmentToolingLink.ExpandLinks? expandLinks, CancellationToken cancellationToken)
    {
        // The entity query is handed over as a delegate, and a failed result is returned
        // unchanged.
        var result = await GetAll(() => GetByTreatmentIds(treatmentIds, cancellationToken), null, false, cancellationToken);
        if (result.IsFailure) return result;
        var treatmentToolingList = result.Value;

        if (treatmentToolingList != null && treatmentToolingList.Count > 0)
        {
            var finishResult = await FinishResult(treatmentToolingList, expandLinks, cancellationToken);
            // Validation errors from expansion are copied into a result of the list's type, so the
            // caller gets the errors instead of the partly linked list.
            if (finishResult is ValidationResult validationResult)
                return ValidationResult<IReadOnlyList<TreatmentToolingLink>>.WithErrors([.. validationResult.Errors]);

            return Result.Success<IReadOnlyList<TreatmentToolingLink>>(treatmentToolingList);
        }

        // An empty lookup gives an empty list, never null.
        return Result.Success<IReadOnlyList<TreatmentToolingLink>>([]);
    }

    private async Task<Result> FinishResult(
        IReadOnlyList<TreatmentToolingLink> treatmentToolingList, TreatmentToolingLink.ExpandLinks? expandLinks,
        CancellationToken cancellationToken)
    {
        // A null or None flag means nothing is fetched and the links stay as mapped.
        if (expandLinks is null || expandLinks.Value == TreatmentToolingLink.ExpandLinks.None)
            return Result.Success();

        if (treatmentToolingList == null || treatmentToolingList.Count <= 0)
            return Result.Success();

        var validationErrors = new List<ObvaTec.Errors.Error>();
        bool linkTooling = expandLinks is not null && expandLinks.Value.HasFlag(TreatmentToolingLink.ExpandLinks.Tooling);
        // The set removes duplicate ids, so each tooling is requested once; links with no data or
        // an id of zero or less are left out.
        var toolingIds = new HashSet<int>();
        foreach (var item in treatmentToolingList)
        {
            if (item.Data is not null && item.Data.ToolingId > 0)
            {
                toolingIds.Add(item.Data.ToolingId);
            }
        }

        IDictionary<int, ToolingLink>? toolingDictionary = null;
        if (linkTooling)
        {
            var toolingResult = await GetService<IDbToolingService>().GetByIds(toolingIds, cancellationToken);
            // The lookup result and the error list go to GetFromResult; a null return leaves the
            // dictionary null. ToDictionary throws if two toolings share an id.
            toolingDictionary = GetFromResult(toolingResult, validationErrors)
                ?.ToDictionary(x => x.Id!.Value);
        }

        var toolingDictionaryAny = toolingDictionary is not null && toolingDictionary.Any();
        // A link whose tooling id is not in the dictionary keeps its current Tooling value.
        foreach (var item in treatmentToolingList)
        {
            if (linkTooling && toolingDictionaryAny)
            {
                if (item.Data is not null && item.Data.ToolingId > 0)
                {
                    if (toolingDictionary is not null && toolingDictionary.TryGetValue(item.Data.ToolingId,
                            out var toolingLink))
                        item.Tooling = toolingLink;
                }
            }
        }

        // Any links filled before this point keep their Tooling even when errors are returned.
        if (validationErrors.Count > 0)
            return ValidationResult.WithErrors([.. validationErrors]);


        return Result.Success();
    }
}
