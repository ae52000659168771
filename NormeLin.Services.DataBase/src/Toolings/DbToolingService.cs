/*
 * Reads tooling records through the repository, optionally narrowed by company and by correlation,
 * and maps them to ToolingLink results. GetAll builds a filter expression, passes it to the
 * repository and maps the returned entities with AutoMapper. ExistAny reuses GetAll, reports
 * whether its list is non-empty and passes on any failure.
 */
using AutoMapper;

using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Core;
using System.Linq.Expressions;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.Services.DataBase.Toolings;

public partial class DbToolingService(ILogger<DbToolingService> logger, IToolingRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider)
	: BaseDbIdDomainService<IToolingRepository, ToolingEntity, ToolingLink>(repository, mapper, unitOfWork, serviceProvider), IDbToolingService
{
	private readonly ILogger<DbToolingService> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

	public async Task<Result<IReadOnlyList<ToolingLink>>> GetAll(int? companyId, ToolingCorrelation? toolingCorrelation, CancellationToken cancellationToken)
	{
		_logger.LogTrace("Get all");
		Expression<Func<ToolingEntity, bool>>? filter = null;
		// The company and correlation asked for filter the toolings (none given: every tooling).
		if (companyId is > 0)
			filter = filter.AndAlso(e => e.CompanyId == companyId);
		if (toolingCorrelation.HasValue)
		{
			// The domain correlation is mapped to the entity enum first, so the filter compares
			// entity values using the already mapped, captured value.
			var correlation = Mapper.Map<ZalneBex.Default.Enums.ToolingCorrelationEntity>(toolingCorrelation.Value);
			filter = filter.AndAlso(e => e.ToolingCorrelation == correlation);
		}
		var toolings = await Repository.GetAll(false, filter, cancellationToken: cancellationToken);
		return Result.Success(Mapper.Map<IReadOnlyList<ToolingLink>>(toolings));
	}

	public async Task<Result<bool>> ExistAny(int? companyId, ToolingCorrelation toolingCorrelation, CancellationToken cancellationToken)
	{
		_logger.LogTrace("Exist any");
		var result = await GetAll(companyId, toolingCorrelation, cancellationToken);
		// The existence check loads the whole filtered list and tests its count; a null list gives
		// false, and a failed lookup passes its error through.
		return result.IsSuccess
			? await Task.FromResult(Result.Success(result.Value?.Count > 0))
			: await Task.FromResult(Result.Failure<bool>(result.Error));
	}
}
