using AutoMapper;
using ObvaTec.Errors;
using ObvaTec.Tools;
using ZalneBex.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using System.Linq.Expressions;
using Error = ObvaTec.Errors.Error;

namespace Jalvavel.Stock.Services.DataBase
{
    /// <summary>
    /// Base service class for stock database entities, providing repository access and unit of work management.
    /// </summary>
    /// <typeparam name="TRepository">The type of the repository, must implement IRepository.</typeparam>
    /// <typeparam name="TEntity">The entity type managed by the repository.</typeparam>
    /// <typeparam name="TDomainLink">The domainLink type of the entity managed by the repository.</typeparam>
    public abstract class BaseDbDomainService<TRepository, TEntity, TDomainLink> : GarteVia.Core.Services.BaseService, IDbDomainService<TEntity, TDomainLink>
        where TRepository : IRepository<TEntity>
        where TEntity : class, IEntity
        where TDomainLink : class, IDomainLink
    {
        /// <summary>
        /// Gets the repository instance for data access.
        /// </summary>
        protected TRepository Repository { get; private set; }
        /// <summary>
        /// Gets the mapper instance for object-object mapping.
        /// </summary>
        protected IMapper Mapper { get; private set; }
        /// <summary>
        /// Gets the unit of work instance for transaction management.
        /// </summary>
        protected IUnitOfWork UnitOfWork { get; private set; }
        /// <summary>
        /// Enumerates error identifiers produced by additional-property parsing logic in derived domain services.
        /// </summary>
        protected enum AdditionalPropertiesDtoErrors
        {
            /// <summary>
            /// The numeric codes are part of the Error identity, so changing them changes the codes
            /// that callers see.
            /// </summary>
            UnkownKey = 0,
            UnkownEnumValue = 1,
            WrongType = 2,
        }
        /// <summary>
        /// Enumerates error identifiers specific to the base database domain services.
        /// </summary>
        public enum BaseDbDomainServiceErrors
        {
            /// <summary>
            /// Public so that code outside the service can match this error code.
            /// </summary>
            InvalidDomainAction = 0,
        }
        /// <summary>
        /// Initializes a new instance of the BaseDbDomainService class.
        /// </summary>
        /// <param name="repository">The repository instance.</param>
        /// <param name="mapper">The mapper instance.</param>
        /// <param name="unitOfWork">The unit of work instance.</param>
        /// <param name="serviceProvider">The service provider for dependency injection.</param>
        public BaseDbDomainService(TRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : base(serviceProvider)
        {
            // All three dependencies are checked before the object is usable, so derived services
            // can use Repository, Mapper and UnitOfWork without null checks. The checks run in
            // parameter order, and the first null one throws.
            if (repository == null)
                throw new ArgumentNullException("repository cannot be null.");
            Repository = repository;

            if (mapper == null)
                throw new ArgumentNullException("mapper cannot be null.");
            Mapper = mapper;

            if (unitOfWork == null)
                throw new ArgumentNullException("unitOfWork cannot be null.");
            UnitOfWork = unitOfWork;
        }
        /// <summary>
        /// Builds an error indicating a domain action is not permitted in the current context.
        /// </summary>
        /// <param name="action">The attempted domain action.</param>
        /// <param name="domainName">The domain name where the action was attempted.</param>
        /// <returns>An <see cref="Error"/> describing the invalid domain action.</returns>
        public static Error InvalidDomainAction(DomainAction action, string domainName)
        {
            // The message is built as domain name, then action, for example "Domain action
            // 'Stock.Delete".
            return new Error(BaseDbDomainServiceErrors.InvalidDomainAction, $"Domain action '{domainName}.{action}");
        }

        #region Repository Delegation
        /// <summary>
        /// Asynchronously adds multiple entities to the repository.
        /// </summary>
        /// <param name="entities">The entities to add.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public async Task AddPrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default)
        {
            // Unlike RemoveRangeAsync, this does not save changes; the caller must commit through
            // the unit of work.
            await Repository.Add(entities, cancellationToken);
            
        }
        /// <summary>
        /// Gets all links, without a custom loader or expansion.
        /// </summary>
        public async Task<Result<IReadOnlyList<TDomainLink>>> GetAll(CancellationToken cancellationToken = default)
            => await GetAll(null, null, false, cancellationToken);
        /// <summary>
        /// Gets all entity domainLink instances asynchronously, mapped to DTOs, with optional expansion.
        /// </summary>
        /// <param name="tracked">True to track entities in the context.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A task representing the asynchronous operation, with a list of DTOs.</returns>
        public async Task<Result<IReadOnlyList<TDomainLink>>> GetAll(
            Func<Task<IReadOnlyList<TEntity>>>? getFunction = null, 
            Func<IReadOnlyList<TDomainLink>, Task<Result>>? expandFunction = null, 
            bool tracked = false,
            CancellationToken cancellationToken = default)
        {

            // When no custom loader is given, the repository read uses the tracked flag and the
            // cancellation token; a custom loader ignores both unless it captures them itself.
            getFunction ??= async () => await Repository.GetAll(tracked, cancellationToken: cancellationToken);
            #region Get Entities
            IReadOnlyList<TEntity> entities;
            // An empty entity list yields an empty successful result, and the expand function is
            // still called with the empty list.
            entities = await getFunction();
            #endregion

            #region Add to DTOs
            List<TDomainLink> domainLinks = new List<TDomainLink>();
            foreach (var entity in entities)
            {
                TDomainLink domainLink;
                // Each entity is mapped to its link type and added as it is.
                domainLink = Mapper.Map<TDomainLink>(entity);
                domainLinks.Add(domainLink as TDomainLink);
            }
            #endregion

            #region Expand
            if (expandFunction != null)
            { 
                // The expand function receives the same list instance that is returned, so any
                // changes it makes to the items show up in the successful result.
                var expandResult = await expandFunction((IReadOnlyList<TDomainLink>)domainLinks);
                // A failed expansion discards the mapped list and returns only the expansion
                // error.
                if(expandResult.IsFailure) 
                    return Result.Failure<IReadOnlyList<TDomainLink>>(expandResult.Error!);
            }
            #endregion
            return Result.Success((IReadOnlyList<TDomainLink>)domainLinks);
        }
        /// <summary>
        /// Gets all entity instances asynchronously.
        /// </summary>
        /// <param name="tracked">True to track entities in the context.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A task representing the asynchronous operation, with a list of entities.</returns>
        public async Task<IReadOnlyList<TEntity>> GetAllAsEntityList(bool tracked = false, CancellationToken cancellationToken = default)
        {
            // Without a custom loader, this reads the raw entities without mapping or expansion,
            // using the given tracking mode.
            IReadOnlyList<TEntity> entityList = await Repository.GetAll(tracked, cancellationToken: cancellationToken);
            return entityList;
        }
        /// <summary>
        /// Asynchronously removes multiple entities from the repository.
        /// </summary>
        /// <param name="entities">The entities to remove.</param>
        /// <param name="saveChanges">If true, saves changes after removing (default: true).</param>
        /// <param name="cancellationToken">Cancellation token to abort the operation if needed.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public async Task<int> Remove(IEnumerable<TEntity> entities, bool saveChanges = true, CancellationToken cancellationToken = default)
        {
            // Removal is only staged in the repository; nothing is persisted unless saveChanges is
            // true or the caller saves through the unit of work later.
            await Repository.Remove(entities, cancellationToken);
            if(saveChanges)
                await UnitOfWork.SaveChangesAsync(cancellationToken);
            // The returned count is the number of entities passed in, not the number of rows the
            // store reports as deleted. The sequence is enumerated again here, so a lazy source is
            // evaluated twice.
            return entities.Count();
        }
        /// <summary>
        /// Asynchronously updates multiple entities in the repository.
        /// </summary>
        /// <param name="entities">The entities to update.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public async Task UpdatePrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default)
        {
            // No save is done here either; updates stay pending until the unit of work saves.
            await Repository.Update(entities, cancellationToken);
        }
        #endregion
        /// <summary>
        /// Extracts and parses a statically-typed additional property from an <see cref="AdditionalPropertiesDto{TEnum}"/> dictionary.
        /// Rules:
        /// 1. The outer dictionary may be null (resulting in an UnkownKey error).
        /// 2. The key (int) must exist within the integer-keyed dictionary, otherwise UnkownKey error.
        /// 3. The nested dictionary must contain the supplied enum property, otherwise UnkownEnumValue error.
        /// 4. The raw value is normalised with <see cref="JsonHelper.NormalizeJsonValue"/>; if the normalised value is not of the requested type, a WrongType error is returned.
        /// 5. Successful retrieval returns the strongly-typed value.
        /// </summary>
        /// <typeparam name="TEnum">Enum type whose values identify individual nested properties.</typeparam>
        /// <typeparam name="TValue">Expected CLR type of the normalised value.</typeparam>
        /// <param name="dictionary">Outer dictionary (key => nested enum dictionary). May be null.</param>
        /// <param name="key">Integer key identifying the nested dictionary.</param>
        /// <param name="enumValue">Enum value identifying the desired nested property.</param>
        /// <returns>A successful <see cref="Result{TValue}"/> containing the value or a failure describing what went wrong.</returns>
        protected static Result<TValue> GetAdditionalProperty<TEnum, TValue>(IReadOnlyDictionary<int, AdditionalPropertiesDto<TEnum>>? dictionary, int key, TEnum enumValue)
            where TEnum : Enum
        {
            if (dictionary == null
                || !dictionary.TryGetValue(key, out var nested)
                || nested == null
                || !nested.TryGetValue(enumValue, out var rawValue))
            {
                // The combined condition only tells that something is missing; these branches
                // re-check in the same order to pick the error. A missing outer key and a null
                // nested dictionary both report UnkownKey.
                if (dictionary == null)
                {
                    // A null outer dictionary is reported like a missing key, so callers cannot
                    // tell the two cases apart from the error code.
                    return Result.Failure<TValue>(UnkownKey(key, typeof(TEnum).Name));
                }
                else if (!dictionary.TryGetValue(key, out var nested2) || nested2 == null)
                {
                    return Result.Failure<TValue>(UnkownKey(key, typeof(TEnum).Name));
                }
                else
                {
                    // Reached only when the nested dictionary exists but lacks the enum entry.
                    return Result.Failure<TValue>(UnkownEnumValue(key, typeof(TEnum).Name, enumValue.ToString()));
                }
            }

            // Values are normalised before the type test because the type check runs against the
            // normalised value, not the stored one.
            var normalized = JsonHelper.NormalizeJsonValue(rawValue);

            if (normalized is TValue typed)
            {
                return Result.Success(typed);
            }
            else
            {
                // The detected type name falls back to "<null>" when normalisation produced null,
                // so the message still names what was found; the raw value is reported, not the
                // normalised one.
                return Result.Failure<TValue>(WrongType(key, typeof(TEnum).Name, enumValue.ToString(), typeof(TValue).Name, normalized?.GetType().Name ?? "<null>", rawValue));
            }
        }
        /// <summary>
        /// Produces an <see cref="Error"/> representing an unknown outer key when retrieving an additional property.
        /// </summary>
        /// <param name="key">The attempted key.</param>
        /// <param name="enumName">Declaring enum type name.</param>
        /// <returns>Configured <see cref="Error"/> instance.</returns>
        protected static Error UnkownKey(int key, string enumName)
        {
            // The message names the enum type, because the outer dictionary itself has no name to
            // report.
            return new Error(AdditionalPropertiesDtoErrors.UnkownKey, $"Property '{key}' is not found in {enumName}.");
        }
        /// <summary>
        /// Produces an <see cref="Error"/> representing an unknown nested enum value when retrieving an additional property.
        /// </summary>
        /// <param name="key">Outer key.</param>
        /// <param name="enumName">Enum type name.</param>
        /// <param name="enumValueName">Value name that is missing.</param>
        /// <returns>Configured <see cref="Error"/> instance.</returns>
        protected static Error UnkownEnumValue(int key, string enumName, string enumValueName)
        {
            return new Error(AdditionalPropertiesDtoErrors.UnkownEnumValue, $"Value for key '{enumValueName}' is not found in property '{key}' of {enumName}.");
        }
        /// <summary>
        /// Produces an <see cref="Error"/> representing a type mismatch when retrieving an additional property.
        /// </summary>
        /// <param name="key">Outer key.</param>
        /// <param name="enumName">Enum type name.</param>
        /// <param name="enumValueName">Value name being processed.</param>
        /// <param name="expectedTypeName">Expected CLR type name.</param>
        /// <param name="detectedTypeName">Detected normalised CLR type name.</param>
        /// <param name="value">Original raw value instance.</param>
        /// <returns>Configured <see cref="Error"/> instance.</returns>
        protected static Error WrongType(int key, string enumName, string enumValueName, string expectedTypeName, string detectedTypeName, object value)
        {
            // The raw value is formatted with its ToString, so complex JSON values may appear only
            // as their type name.
            return new Error(AdditionalPropertiesDtoErrors.WrongType, $"Value '{value}' of type {detectedTypeName} does not match expected type {expectedTypeName} for key '{enumValueName}' in property '{key}' of {enumName}.");
        }
        /// <summary>
        /// Unwraps a successful <see cref="Result{T}"/> or registers its error and returns the default value for <typeparamref name="T"/>.
        /// Used internally to simplify result pattern handling where failure is accumulated in an error list.
        /// </summary>
        /// <typeparam name="T">Result payload type.</typeparam>
        /// <param name="result">The result to evaluate.</param>
        /// <param name="errors">List collecting errors for later inspection.</param>
        /// <returns>The unwrapped value when successful; otherwise <c>default</c>.</returns>
        protected static T GetFromResult<T>(Result<T> result, List<Error> errors)
        {
            // On failure, the error is added to the shared list and default is returned, so
            // callers must inspect the list before trusting the value; for value types, default
            // (for example 0) looks like a real value.
            if (!result.IsSuccess)
            {
                errors.Add(result.Error!);
                // default! suppresses the nullable warning, so the caller still receives null for
                // reference types.
                return default!;
            }

            return result.Value!;
        }
    }
}
