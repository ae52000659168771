using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.Units;

// Written here: the members of IDbUnitService, which this version of the service holds under other names (its
// reads and preparation steps are named Validate*); they hand on to those. The list add and update, and the link
// loading that the Validate*LoadLinks* steps call on their base, no piece held.
public partial class DbUnitService
{
	public Task<Result<IReadOnlyList<UnitLink>>> GetAll(bool? isActive, CancellationToken cancellationToken = default)
		=> ValidateGetAll(isActive, cancellationToken);

	public Task<Result<IReadOnlyDictionary<int, UnitResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters = default, CancellationToken cancellationToken = default)
		=> ValidateGetAll(filters, cancellationToken);

	public Task<Result<PreparedEntity<UnitEntity>>> PrepareUnitEntityForAdd(NormeLin.Units.Unit unitToPrepare, CancellationToken cancellationToken = default)
		=> ValidateAdd(unitToPrepare, cancellationToken);

	public Task<Result<PreparedEntity<UnitEntity>>> PrepareUnitEntityForUpdate(NormeLin.Units.Unit unitToPrepare, int id, IReadOnlyList<UnitEntity> existingUnitList, CancellationToken cancellationToken = default)
		=> ValidateUpdate(id, unitToPrepare, existingUnitList, cancellationToken);

	/// <summary>
	/// Each unit prepared for adding; any refusal stops the whole list before anything is written. The units come
	/// back as stored.
	/// </summary>
	public async Task<Result<IReadOnlyList<UnitLink>>> Add(IEnumerable<UnitLink> unitList, CancellationToken cancellationToken = default)
	{
		var entities = new List<UnitEntity>();
		foreach (var unit in unitList)
		{
			var prepared = await PrepareUnitEntityForAdd(unit.Data, cancellationToken);
			if (prepared.IsFailure)
				return Result.Failure<IReadOnlyList<UnitLink>>(prepared.Error);
			if (prepared.Value.Validations.Count > 0)
				return Result.Failure<IReadOnlyList<UnitLink>>(BaseDbServiceError.ValidationFailed(prepared.Value.Validations));
			entities.Add(prepared.Value.Entity);
		}

		await AddPrepared(entities, cancellationToken);
		await UnitOfWork.SaveChangesAsync(cancellationToken);
		return await GetByIds(entities.Select(entity => entity.Id), cancellationToken);
	}

	/// <summary>
	/// Each unit prepared for updating against the stored ones (a unit not stored is refused); any refusal stops the
	/// whole list before anything is written. The units come back as stored.
	/// </summary>
	public async Task<Result<IReadOnlyList<UnitLink>>> Update(IEnumerable<UnitLink> unitList, CancellationToken cancellationToken = default)
	{
		var units = unitList.ToList();
		var existingUnitList = await GetByIdsAsEntityList(units.Select(unit => unit.UnitId), false, cancellationToken);
		var entities = new List<UnitEntity>();
		foreach (var unit in units)
		{
			var prepared = await PrepareUnitEntityForUpdate(unit.Data, unit.UnitId, existingUnitList, cancellationToken);
			if (prepared.IsFailure)
				return Result.Failure<IReadOnlyList<UnitLink>>(prepared.Error);
			if (prepared.Value.Validations.Count > 0)
				return Result.Failure<IReadOnlyList<UnitLink>>(BaseDbServiceError.ValidationFailed(prepared.Value.Validations));
			entities.Add(prepared.Value.Entity);
		}

		await UpdatePrepared(entities, cancellationToken);
		await UnitOfWork.SaveChangesAsync(cancellationToken);
		return await GetByIds(entities.Select(entity => entity.Id), cancellationToken);
	}

	/// <summary>
	/// A unit has no links to load (UnitLink expands nothing), whether users or the company are asked for: the units
	/// come back as they are.
	/// </summary>
	private Task<Result<IReadOnlyList<UnitLink>>> LoadLinksWorker(IEnumerable<UnitLink> unitList, bool loadUsers, bool loadCompany, CancellationToken cancellationToken)
		=> Task.FromResult(Result.Success<IReadOnlyList<UnitLink>>(unitList.ToList()));
}
