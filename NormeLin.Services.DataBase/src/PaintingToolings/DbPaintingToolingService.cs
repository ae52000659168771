/*
 * Loads painting-tooling entities by painting id through the repository and returns them as a flat
 * list, as a dictionary grouped by painting id, or as mapped links with related data filled in.
 * The link path maps entities to links first and then lets PopulateLinks attach tooling links
 * fetched in one batch from the tooling service. Errors gathered while fetching tooling are
 * returned as a validation result rather than thrown, and the links are mapped before any
 * population happens.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.PaintingToolings;
using NormeLin.Services.DataBase.Toolings;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.PaintingTooling;
using System.Linq.Expressions;

namespace NormeLin.Services.DataBase.PaintingToolings;

public class DbPaintingToolingService(
	ILogger<DbPaintingToolingService> logger,
	IPaintingToolingRepository repository,
	AutoMapper.IMapper mapper,
	IUnitOfWork unitOfWork,
	IServiceProvider serviceProvider)
	: BaseDbDomainService<IPaintingToolingRepository, PaintingToolingEntity, PaintingToolingLink>(
			repository, mapper, unitOfWork, serviceProvider)
		, IDbPaintingToolingService
{
	private readonly ILogger<DbPaintingToolingService> bug = logger ?? throw new ArgumentNullException(nameof(logger));

	public async Task<IReadOnlyList<PaintingToolingEntity>?> GetByPaintingIds(IEnumerable<int> paintingIds, CancellationToken cancellationToken)
	{
		bug.LogTrace(nameof(GetByPaintingIds));
		// The selector picks PaintingId as the column matched against the given ids, so each
		// entity returned is one whose PaintingId is in the list.
		var result = await Repository.GetByIds(paintingIds, suto => suto.PaintingId, cancellationToken, false).ConfigureAwait(false);
		return result;
	}

	public async Task<IReadOnlyDictionary<int, IReadOnlyList<PaintingToolingEntity>>?> GetByPaintingIdsAsDictionary(IEnumerable<int> paintingIds, CancellationToken cancellationToken)
	{
		bug.LogTrace(nameof(GetByPaintingIds));
		var paintingToolingList = await GetByPaintingIds(paintingIds, cancellationToken).ConfigureAwait(false);
		// A null or empty list yields null rather than an empty dictionary; otherwise entities are
		// grouped by painting id, so PaintingIds 1, 1, 2 give {1: [a, b], 2: [c]}.
		IReadOnlyDictionary<int, IReadOnlyList<PaintingToolingEntity>>? result
			= paintingToolingList?.Count > 0 ? paintingToolingList.GroupBy(suto => suto.PaintingId).ToDictionary(g => g.Key, g => (IReadOnlyList<PaintingToolingEntity>)g.ToList().AsReadOnly()) : default;
		return result;
	}

	public async Task<Result<IReadOnlyList<PaintingToolingLink>>> GetByPaintingIds(IEnumerable<int> paintingIds, PaintingToolingLink.ExpandLinks? expandLinks, CancellationToken cancellationToken)
	{
		var paintingToolingList = await GetByPaintingIds(paintingIds, cancellationToken).ConfigureAwait(false);
		var paintingToolingLinks = Mapper.Map<IReadOnlyList<PaintingToolingLink>>(paintingToolingList);
		var populateResult = await PopulateLinks(paintingToolingLinks, expandLinks, cancellationToken).ConfigureAwait(false);
		// Only a ValidationResult from population is turned into a failure here; any other result
		// is treated as success and the mapped links are returned.
		if(populateResult is ValidationResult validationResult)
		{
			return ValidationResult<IReadOnlyList<PaintingToolingLink>>.WithErrors(validationResult.Errors.ToArray());
		}

		return Result.Success<IReadOnlyList<PaintingToolingLink>>(paintingToolingLinks);
	}

	public async Task<Result> PopulateLinks(IReadOnlyList<PaintingToolingLink>? paintingToolingList, PaintingToolingLink.ExpandLinks? expandLinks, CancellationToken cancellationToken)
	{
		// ExpandLinks is used as flags, so None or no value means nothing is expanded and the
		// links are returned untouched.
		if(expandLinks == null || expandLinks == PaintingToolingLink.ExpandLinks.None)
		{
			return Result.Success();
		}

		if(paintingToolingList == null || paintingToolingList.Count <= 0)
		{
			return Result.Success();
		}

		var errors = new List<Error>();
		var expandTooling = expandLinks.HasValue && expandLinks.Value.HasFlag(PaintingToolingLink.ExpandLinks.Tooling);
		// The set removes duplicates and only positive tooling ids are kept, so ids 5, 5, 0 lead
		// to a single lookup for 5.
		var toolingIds = new HashSet<int>();
		foreach(var paintingTooling in paintingToolingList)
		{
			if(paintingTooling.Data?.ToolingId > 0)
			{
				toolingIds.Add(paintingTooling.Data.ToolingId);
			}
		}

		IDictionary<int, ToolingLink>? toolingLinks = default;
		if(expandTooling)
		{
			// Tooling is fetched once for all collected ids, and the errors list is handed to
			// GetFromResult so that it can gather any failure from the call.
			var toolingResult = GetFromResult(await GetService<IDbToolingService>().GetByIds(toolingIds, cancellationToken).ConfigureAwait(false), errors);
			toolingLinks = toolingResult?.ToDictionary(x => x.Id.Value);
		}

		var hasToolingLinks = expandTooling && toolingLinks is not null && toolingLinks.Any();
		foreach(var paintingTooling in paintingToolingList)
		{
			// Links whose tooling id was not found keep their current Tooling value.
			if(expandTooling && hasToolingLinks && paintingTooling.Data?.ToolingId > 0 && toolingLinks != null && toolingLinks.TryGetValue(paintingTooling.Data.ToolingId, out var tooling))
			{
				paintingTooling.Tooling = tooling;
			}
		}

		// Any collected error makes the whole call a validation failure, even though matching
		// links were already assigned above.
		if(errors.Count > 0)
		{
			return ValidationResult.WithErrors(errors.ToArray());
		}

		return Result.Success();
	}
}
