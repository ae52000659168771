/*
 * Validates and prepares units for add and update, and reads units either as links filtered by
 * active state or as valuation unit names keyed by stock article. ValidateAdd and ValidateUpdate
 * both pass into ValidateDomain, which runs the injected validator, checks that an updated unit is
 * in the supplied list, and maps the domain object onto an entity only when no validation failures
 * were recorded. Reads and link loading hand off to the repository and to the GetAll and
 * LoadLinksWorker helpers.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Services;

namespace NormeLin.Services.DataBase.Units;

/// <summary>
/// Custom operations for Unit
/// </summary>
public partial class DbUnitService(ILogger<DbUnitService> logger, IValidator<NormeLin.Units.Unit> unitValidator, IUnitRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : BaseDbIdDomainService<IUnitRepository, UnitEntity, UnitLink>(repository, mapper, unitOfWork, serviceProvider), IDbUnitService
{
	private readonly ILogger<DbUnitService> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
	private readonly IValidator<NormeLin.Units.Unit> _unitValidator = unitValidator ?? throw new ArgumentNullException(nameof(unitValidator));

#region Validation

	/// <summary>
	/// Only a failure from the first validator pass is returned as a Failure result. A missing unit
	/// on update is instead recorded in the Validations list of a successful result, and Entity is
	/// then left unset, so callers must check Validations as well as the result.
	/// </summary>
	internal async Task<Result<PreparedEntity<UnitEntity>>> ValidateDomain(NormeLin.Units.Unit unitToPrepare, bool isUpdate, int id, IReadOnlyList<UnitEntity>? existingUnitList, CancellationToken cancellationToken)
	{
		var preparedEntity = new PreparedEntity<UnitEntity>();
		var result = ValidateDomain(_unitValidator, unitToPrepare, preparedEntity.Validations);
		if (result.IsFailure)
		{
			return await Task.FromResult(Result.Failure<PreparedEntity<UnitEntity>>(result.Error));
		}

		// On update, the unit is looked up only in the supplied list. A null list or an absent id
		// both give null. For example, id 5 with a list lacking id 5 adds a failure under the name
		// "id".
		var existingUnit = isUpdate
			? existingUnitList?.FirstOrDefault(sup => sup.Id == id)
			: null;
		if (isUpdate)
		{
			if (existingUnit == null)
			{
				preparedEntity.Validations.Add(new FluentValidation.Results.ValidationFailure(nameof(id), $"Unit {id} does not exist"));
			}
		}

		if (preparedEntity.Validations.Count == 0)
		{
			if (isUpdate)
			{
				// AutoMapper maps into the given destination, so this overwrites the fields of the
				// entity instance taken from the list rather than creating a new one.
				preparedEntity.Entity = Mapper.Map(unitToPrepare, existingUnit);
			}
			else
			{
				preparedEntity.Entity = Mapper.Map<NormeLin.Units.Unit, UnitEntity>(unitToPrepare);
			}
		}

		return await Task.FromResult(Result.Success<PreparedEntity<UnitEntity>>(preparedEntity));
	}
#endregion

	#region Get
	public async Task<Result<IReadOnlyList<UnitLink>>> ValidateGetAll(bool? isActive, CancellationToken cancellationToken)
	{
		_logger.LogTrace(nameof(ValidateGetAll));

		System.Linq.Expressions.Expression<Func<UnitEntity, bool>>? filter = null;
		// A null isActive applies no filter and returns every unit, while true or false keeps only
		// matching units.
		if (isActive.HasValue)
		{
			filter = u => u.IsActive == isActive.Value;
		}

		return await GetAll(async () =>
		{
			var entities = await Repository.GetAll(false, filter, null, null, cancellationToken);

			return entities;
		}, null, false, cancellationToken);
	}

	public async Task<Result<IReadOnlyDictionary<int, UnitResults.ForStockArticle>>> ValidateGetAll(StockArticleFilter? filters, CancellationToken cancellationToken)
	{
		_logger.LogTrace(nameof(ValidateGetAll));

		var list = await Repository.GetForStockArticle(filters, cancellationToken);
		var result = new Dictionary<int, UnitResults.ForStockArticle>();
		foreach (var elem in list)
		{
			// Dictionary.Add throws if two rows share a StockArticleId, so the repository must
			// return at most one row per stock article.
			result.Add(elem.StockArticleId, new UnitResults.ForStockArticle(elem.ValuationUnitName));
		}

		return await Task.FromResult(Result.Success<IReadOnlyDictionary<int, UnitResults.ForStockArticle>>(result));
	}

	#endregion

#region Set
	protected async Task<Result<PreparedEntity<UnitEntity>>> ValidateAdd(NormeLin.Units.Unit unitToPrepare, CancellationToken cancellationToken)
	{
		_logger.LogTrace(nameof(ValidateAdd));

		// The id and list arguments are placeholders here, because ValidateDomain reads them only
		// when isUpdate is true.
		return await ValidateDomain(unitToPrepare, false, 0, null, cancellationToken);
	}

	protected async Task<Result<PreparedEntity<UnitEntity>>> ValidateUpdate(int id, NormeLin.Units.Unit unitToPrepare, IReadOnlyList<UnitEntity>? existingUnitList, CancellationToken cancellationToken)
	{
		_logger.LogTrace(nameof(ValidateUpdate));

		return await ValidateDomain(unitToPrepare, true, id, existingUnitList, cancellationToken);
	}
#endregion


	#region Links

	/// <summary>
	/// This method and the next differ only in the pair of boolean flags they pass to
	/// LoadLinksWorker.
	/// </summary>
	public async Task<Result<IReadOnlyList<UnitLink>>> ValidateLoadLinksOnly(IEnumerable<UnitLink> unitList, CancellationToken cancellationToken)
	{
		_logger.LogTrace(nameof(ValidateLoadLinksOnly));

		return await LoadLinksWorker(unitList, true, false, cancellationToken);
	}

	public async Task<Result<IReadOnlyList<UnitLink>>> ValidateLoadLinksWithoutUsersButWithCompany(IEnumerable<UnitLink> unitList, CancellationToken cancellationToken)
	{
		_logger.LogTrace(nameof(ValidateLoadLinksWithoutUsersButWithCompany));

		return await LoadLinksWorker(unitList, false, true, cancellationToken);
	}
	#endregion
}
