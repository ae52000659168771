/*
 * Abstract generic base for domain services that sit on one repository. It holds the repository,
 * mapper and unit of work, and builds German-text errors. It reads typed values out of nested
 * additional-property dictionaries and loads entities as mapped domain links, with an optional
 * expand step. AddPrepared and UpdatePrepared hand entities to the repository without saving;
 * Remove saves through the unit of work unless told not to.
 */
using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.SqlData.Dto;
using ObvaTec.Errors;
using ZalneBex.Core;

using ObvaTec.Tools;

namespace NormeLin.Services.DataBase;

public abstract partial class BaseDbDomainService<TRepository, TEntity, TDomainLink>(
	TRepository repository,
	IMapper mapper,
	IUnitOfWork unitOfWork,
	IServiceProvider serviceProvider) : BaseService(serviceProvider), IDbDomainService<TEntity, TDomainLink>
	where TRepository : IRepository<TEntity>
	where TEntity : class, IEntity
	where TDomainLink : class, IDomainLink
	{

	/// <summary>
	/// Null constructor arguments fail here with ArgumentNullException, so subclasses can use these
	/// properties without null checks.
	/// </summary>
	protected TRepository Repository { get; } =
		repository ?? throw new ArgumentNullException(nameof(repository));

	protected IMapper Mapper { get; } =
		mapper ?? throw new ArgumentNullException(nameof(mapper));

	protected IUnitOfWork UnitOfWork { get; } =
		unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));

	public enum BaseDbDomainServiceErrors
	{
		InvalidDomainAction,
	}

	public static Error InvalidDomainAction(DomainAction action, string domainName) =>
		new(BaseDbDomainServiceErrors.InvalidDomainAction,
			$"Unbekannte, nicht unterstützte Funktion '{domainName}'{action}'", null);

	/// <summary>
	/// Moves a failure's error into the caller's list and returns default, so several lookups can
	/// run before one error check. For a value type T, default (for example 0 for int) looks like a
	/// real value, so callers must inspect the errors list.
	/// </summary>
	protected static T? GetFromResult<T>(Result<T> result, List<Error> errors)
	{
		if (result.IsSuccess)
			return result.Value;

		errors.Add(result.Error);
		return default;
	}

	protected enum AdditionalPropertiesDtoErrors
	{
		UnkownKey,

		UnkownEnumValue,

		WrongType
	}

	protected static Error UnkownKey(int key, string enumName) =>
		new(AdditionalPropertiesDtoErrors.UnkownKey,
			$"Unbekannter Schlüssel '{key}' in der Auflistung zusätzlicher Eigenschaften '{enumName}'", null);

	protected static Error UnkownEnumValue(int key, string enumName, string enumValueName) =>
		new(AdditionalPropertiesDtoErrors.UnkownEnumValue,
			$"Unbekannter Wert '{enumValueName}' mit Schlüssel '{key}' in der Auflistung zusätzlicher Eigenschaften '{enumName}'", null);

	protected static Error WrongType(int key, string enumName, string enumValueName, string expectedTypeName, string detectedTypeName, object value) =>
		new(AdditionalPropertiesDtoErrors.WrongType,
			$"Der Wert einer zusätzlichen Eigenschaft mit Schlüssel '{key}' in der Auflistung zusätzlicher Eigenschaften '{enumName}' und Eigenschaftname '{enumValueName}' erwartete den Typ '{expectedTypeName}', erhielt aber den Typ '{detectedTypeName}' mit Wert '{value}'", null);

	/// <summary>
	/// The outer dictionary is keyed by an int, and each entry maps enum values to stored values. A
	/// null dictionary, a missing key or a null entry yields UnkownKey. A missing enum value yields
	/// UnkownEnumValue, and a value of the wrong type yields WrongType.
	/// </summary>
	protected static Result<TValue> GetAdditionalProperty<TEnum, TValue>(IReadOnlyDictionary<int, AdditionalPropertiesDto<TEnum>>? dictionary, int key, TEnum enumValue)
		where TEnum : Enum
	{
		if (dictionary is not null)
		{
			if (dictionary.TryGetValue(key, out var additionalProperties))
			{
				if (additionalProperties is not null)
				{
					if (additionalProperties.TryGetValue(enumValue, out var value))
					{
						// The type test runs on the normalized value, while a WrongType error
						// reports both the normalized type name and the raw stored value.
						var normalizedValue = JsonHelper.NormalizeJsonValue(value);

						if (normalizedValue is TValue typedValue)
							return Result.Success(typedValue);
						else
							return Result.Failure<TValue>(WrongType(key, typeof(TEnum).Name, enumValue.ToString(), typeof(TValue).Name, normalizedValue?.GetType()?.Name ?? "(null)", value));
					}
					else
						return Result.Failure<TValue>(UnkownEnumValue(key, typeof(TEnum).Name, enumValue.ToString()));
				}
			}
		}

		// Reached for a null dictionary, an absent key or a null entry under the key.
		return Result.Failure<TValue>(UnkownKey(key, typeof(TEnum).Name));
	}


	public async Task AddPrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default) =>
		await Repository.Add(entities, cancellationToken);

	public async Task UpdatePrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default) =>
		await Repository.Update(entities, cancellationToken);

	/// <summary>
	/// Returns the count of the given sequence, not the number of rows the save affected. With
	/// saveChanges false, the removal stays pending until the caller saves.
	/// </summary>
	public async Task<int> Remove(IEnumerable<TEntity> entities, bool saveChanges = true, CancellationToken cancellationToken = default)
	{
		await Repository.Remove(entities, cancellationToken);

		if (saveChanges)
			await UnitOfWork.SaveChangesAsync(cancellationToken);

		return entities.Count();
	}


	/// <summary>
	/// Loads untracked entities with the repository's default query and no expand step.
	/// </summary>
	public async Task<Result<IReadOnlyList<TDomainLink>>> GetAll(CancellationToken cancellationToken = default) =>
		await GetAll(null, null, false, cancellationToken);

	public async Task<IReadOnlyList<TEntity>> GetAllAsEntityList(bool tracked = false, CancellationToken cancellationToken = default) =>
		await Repository.GetAll(tracked, null, null, null, cancellationToken);

	public async Task<Result<IReadOnlyList<TDomainLink>>> GetAll(Func<Task<IReadOnlyList<TEntity>>>? getFunction, Func<IReadOnlyList<TDomainLink>, Task<Result>>? expandFunction = null, bool tracked = false, CancellationToken cancellationToken = default)
	{
		// Only the default query uses tracked and cancellationToken; a supplied getFunction
		// ignores both.
		var getFunction1 =
			getFunction ?? (() => Repository.GetAll(tracked, null, null, null, cancellationToken));

		var entities = await getFunction1();

		// Materialized into a list so the expand function receives, and may change, the same
		// objects that are returned.
		var models = entities.Select(Mapper.Map<TDomainLink>).ToList();

		if (expandFunction is not null)
		{
			var result = await expandFunction(models);

			// An expand failure discards the mapped models and returns only its error.
			if (result.IsFailure)
				return Result.Failure<IReadOnlyList<TDomainLink>>(result.Error);
		}

		return Result.Success<IReadOnlyList<TDomainLink>>(models);
	}
}
