/*
 * Provides database-backed operations for material records: saving a batch split by each link's
 * requested action, removing materials together with their material-code-mat rows, and reading
 * materials by id, by id list or in full. Every read passes the loaded links to CommonExpandAsync,
 * which fills in the material type and material-code-mat links according to the expand flags. It
 * does this with at most one batch lookup per relation, through services resolved with GetService.
 * Writes delegate to the list overloads of AddWithExpand and UpdateWithExpand, and Remove ends
 * with a single SaveChangesAsync on the unit of work.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Materials;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.DataBase.MaterialCodeMats;
using NormeLin.Services.DataBase.MaterialTypes;
using ObvaTec;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;
using ZalneBex.Default.Entities.Common.MaterialType;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.Materials
{
    public partial class DbMaterialService
        : BaseDbIdDomainService<IMaterialRepository, MaterialEntity, MaterialLink>,
            IDbMaterialService
    {
        #region Constructors

        /// <summary>
        /// Used only for trace messages at the start of the public operations; the constructor
        /// rejects a null logger.
        /// </summary>
        private readonly ILogger<DbMaterialService> _logger;

        /// <summary>
        /// Hands repository, mapper, unit of work and service provider to the base constructor; the
        /// sibling material-type and material-code-mat services are later obtained through
        /// GetService rather than injected here.
        /// </summary>
        public DbMaterialService(
            ILogger<DbMaterialService> logger,
            IMaterialRepository repository,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IServiceProvider serviceProvider
        )
            : base(repository, mapper, unitOfWork, serviceProvider)
        {
            // Only the logger is checked here; the other dependencies are passed on as given.
            if (logger is null)
            {
                throw new ArgumentNullException(LDbMaterialService.ro());
            }
            _logger = logger;
        }

        #endregion

        #region Errors

        /// <summary>
        /// Error codes owned by this service; UnknownMaterial is its single member.
        /// </summary>
        public enum DbMaterialServiceErrors
        {
            UnknownMaterial
        }

        /// <summary>
        /// Builds an error whose message places the material id between two fixed text pieces.
        /// </summary>
        public static Error UnknownMaterial(int materialId)
            => new(
                DbMaterialServiceErrors.UnknownMaterial,
                $"{LDbMaterialService.ro()}{materialId}{LDbMaterialService.rd()}"
            );
        #endregion

        /// <summary>
        /// Wraps the link in a one-element list, calls the list overload and unwraps the first
        /// result. Both an empty success and a failure are turned into the same UnknownError, so
        /// the list call's own error is replaced rather than passed through.
        /// </summary>
        public async Task<Result<MaterialLink>> AddWithExpand(MaterialLink data, CancellationToken cancellationToken)
        {
            var res = await AddWithExpand(new List<MaterialLink> { data }, cancellationToken);
            if (res.IsSuccess)
            {
                if (res.Value.Count > 0)
                {
                    return Result.Success(res.Value[0]);
                }
                else
                {
                    return Result.Failure<MaterialLink>(
                        BaseDbServiceError.UnknownError(LDbMaterialService.ro())
                    );
                }
            }
            else
            {
                return Result.Failure<MaterialLink>(
                    BaseDbServiceError.UnknownError(LDbMaterialService.ro())
                );
            }
        }

        /// <summary>
        /// Adds run before updates, and the output lists the added links first, then the updated
        /// ones. If adding fails, updates are not attempted. If updating fails after a successful
        /// add, only the update error is returned, and this method does not undo the adds.
        /// </summary>
        public async Task<Result<IReadOnlyList<MaterialLink>>> SaveMaterials(
            IEnumerable<MaterialLink> dataList,
            CancellationToken cancellationToken
        )
        {
            _logger.LogTrace(LDbMaterialService.ro());
            var result = new List<MaterialLink>();
            // Empty input skips all work and returns an empty success list.
            var toCreate = dataList.Any();
            if (toCreate)
            {
                var toAdd = new List<MaterialLink>();
                var toUpdate = new List<MaterialLink>();
                foreach (MaterialLink materialLink in dataList)
                {
                    // Actions other than Add and Update match no case, so those links are neither
                    // saved nor returned.
                    switch (materialLink.Action)
                    {
                        case DomainAction.Add:
                            toAdd.Add(materialLink);
                            break;
                        case DomainAction.Update:
                            toUpdate.Add(materialLink);
                            break;
                    }
                }
                if (toAdd.Count > 0)
                {
                    Result<IReadOnlyList<MaterialLink>> added = await AddWithExpand(toAdd, cancellationToken);
                    if (added.IsSuccess)
                    {
                        result.AddRange(added.Value);
                    }
                    else
                    {
                        // Returns the failing stage's error unchanged.
                        return Task.FromResult(
                            Result.Failure<IReadOnlyList<MaterialLink>>(added.Error)
                        ).Result;
                    }
                }
                if (toUpdate.Count > 0)
                {
                    Result<IReadOnlyList<MaterialLink>> updated = await UpdateWithExpand(toUpdate, cancellationToken);
                    if (updated.IsSuccess)
                    {
                        result.AddRange(updated.Value);
                    }
                    else
                    {
                        return Task.FromResult(
                            Result.Failure<IReadOnlyList<MaterialLink>>(updated.Error)
                        ).Result;
                    }
                }
            }
            // Example: two Add links and one Update link yield the two added results followed by
            // the one updated result.
            return Task.FromResult(Result.Success((IReadOnlyList<MaterialLink>)result.AsReadOnly()))
                       .Result;
        }

        /// <summary>
        /// Attaches related data to the given links in place and reports only success or collected
        /// errors, not the links. It first gathers distinct ids, then performs at most one lookup
        /// per requested relation, then walks the list again to assign matches.
        /// </summary>
        private async Task<Result> CommonExpandAsync(
            IReadOnlyList<MaterialLink> materialList,
            int? companyId,
            MaterialLink.ExpandLinks? expandLinks,
            CancellationToken cancellationToken
        )
        {
            // With no flags or an empty list there is nothing to load, so no service is resolved.
            if (expandLinks is null || expandLinks == MaterialLink.ExpandLinks.None)
            {
                return Result.Success();
            }
            if (materialList is null || materialList.Count == 0)
            {
                return Result.Success();
            }
            var result = new List<Error>();
            // Each relation has its own flag bit, so MaterialType and MaterialCodeMats can be
            // requested together or separately.
            var expandMaterialType = expandLinks?.HasFlag(MaterialLink.ExpandLinks.MaterialType) ?? false;
            var expandMCm = expandLinks?.HasFlag(MaterialLink.ExpandLinks.MaterialCodeMats) ?? false;
            // HashSets drop duplicates. For example, ten links sharing type 4 send a single id, 4,
            // to the type lookup.
            HashSet<int> materialIds = [];
            HashSet<int> materialTypesIds = [];
            foreach (MaterialLink material in materialList)
            {
                // A null Id compares false with > 0 under lifted comparison, so links without a
                // positive id are left out of the code-mat lookup.
                if (material.Id > 0)
                {
                    materialIds.Add(material.Id.Value);
                }
                if (material.Data is not null && material.Data.MaterialTypeId > 0)
                {
                    materialTypesIds.Add(material.Data.MaterialTypeId.Value);
                }
            }
            IReadOnlyDictionary<int, MaterialTypeEntity>? materialTypes = null;
            // Types come back as a dictionary keyed by type id, so each link later finds its type
            // by key.
            if (expandMaterialType && materialTypesIds.Count > 0)
            {
                materialTypes = await GetService<IDbMaterialTypeService>()
                    .GetIndexedByIds(materialTypesIds, cancellationToken);
            }
            IReadOnlyList<MaterialCodeMatLink>? materialCodeMatsLinks = null;
            if (expandMCm && materialIds.Count > 0)
            {
                // One call fetches the code-mat links for all collected material ids, scoped by
                // companyId and with each link's MaterialCode expanded.
                Result<IReadOnlyList<MaterialCodeMatLink>> r = await GetService<IDbMaterialCodeMatService>()
                    .GetForMaterials(materialIds, companyId, MaterialCodeMatLink.ExpandLinks.MaterialCode, cancellationToken);
                // The error list is handed to GetFromResult; it is the only list this method
                // reports back at the end.
                materialCodeMatsLinks = GetFromResult(r, result);
            }
            // When a lookup returns nothing, the matching flag stays false, so links keep whatever
            // MaterialType or MaterialCodeMats they already had.
            bool materialTypeExpanded = materialTypes?.Count > 0;
            bool mcmExpanded = materialCodeMatsLinks?.Count > 0;
            foreach (MaterialLink materialLink in materialList)
            {
                if (expandMaterialType && materialTypeExpanded)
                {
                    // Links whose type id is absent from the dictionary are skipped and keep their
                    // current MaterialType.
                    if (materialLink.Data is not null
                        && materialLink.Data.MaterialTypeId > 0
                        && materialTypes?.TryGetValue(
                            materialLink.Data.MaterialTypeId.Value,
                            out MaterialTypeEntity? materialType
                        ) == true
                    )
                    {
                        materialLink.MaterialType = Mapper.Map<MaterialTypeLink>(materialType);
                    }
                }
                if (expandMCm && mcmExpanded)
                {
                    if (materialLink.Id > 0)
                    {
                        // Where is deferred. MaterialCodeMats receives this lazy query, which
                        // filters the fetched list again each time it is enumerated.
                        var tmp = materialCodeMatsLinks?.Where(
                            mcm => mcm.Data?.MaterialId == materialLink.Id
                        );
                        // A link with no matching rows gets null rather than an empty sequence.
                        materialLink.MaterialCodeMats = tmp is not null && tmp.Any()
                            ? tmp
                            : null;
                    }
                }
            }
            // Errors collected from the code-mat lookup turn the call into a validation failure,
            // even though the assignments above have already been applied to the links.
            if (result.Count > 0)
            {
                return ValidationResult.WithErrors(result.ToArray());
            }
            else
            {
                return Result.Success();
            }
        }

        /// <summary>
        /// Same wrapping as the single AddWithExpand, except that an empty success becomes NotFound
        /// carrying the link's id (0 when Id is null), and a failure passes the list call's error
        /// through.
        /// </summary>
        public async Task<Result<MaterialLink>> UpdateWithExpand(MaterialLink material, CancellationToken cancellationToken)
        {
            var res = await UpdateWithExpand(new List<MaterialLink> { material }, cancellationToken);
            if (res.IsSuccess)
            {
                if (res.Value.Count > 0)
                {
                    return Result.Success(res.Value.First());
                }
                else
                {
                    return Result.NotFound<MaterialLink>(
                        BaseDbServiceError.EntityNotFound(material.Id.GetValueOrDefault())
                    );
                }
            }
            else
            {
                return Result.Failure<MaterialLink>(res.Error);
            }
        }

        /// <summary>
        /// Loads the entities for the ids, asks the material-code-mat service to remove rows
        /// belonging to those materials, marks the materials for removal and then calls
        /// SaveChangesAsync once. The returned count is the number of materials loaded, so ids with
        /// no matching entity are skipped without an error.
        /// </summary>
        public async Task<Result<int>> Remove(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            _logger.LogTrace(LDbMaterialService.ro());
            IReadOnlyList<MaterialEntity>? materials = await GetByIdsAsEntityList(ids, false, cancellationToken);
            if (materials is not null)
            {
                // removedmaterialCodeMatIds holds the loaded materials' ids as a deferred query,
                // enumerated once by the service call and again by Count.
                var removedmaterialCodeMatIds = materials.Select(x => x.Id);
                await GetService<IDbMaterialCodeMatService>().RemoveFromRepositoryForMaterials(removedmaterialCodeMatIds, cancellationToken);

                await Remove(materials, false, cancellationToken: cancellationToken);
                await UnitOfWork.SaveChangesAsync(cancellationToken);
                return await Task.FromResult(Result.Success(removedmaterialCodeMatIds.Count()));
            }
            // Only a null list reaches this line and yields NotFound listing every requested id;
            // an empty list takes the success path with count 0.
            return await Task.FromResult(Result.NotFound<int>(BaseDbServiceError.EntitiesNotFound([.. ids])));
        }
        #region Queries

        /// <summary>
        /// Wraps the single loaded link in a list so that the single-item and batch reads share
        /// CommonExpandAsync; companyId affects only the code-mat lookup.
        /// </summary>
        public async Task<Result<MaterialLink>> GetById(
            int id,
            int? companyId,
            MaterialLink.ExpandLinks? expandLinks,
            CancellationToken cancellationToken
        )
        {
            _logger.LogTrace($"{LDbMaterialService.ro()}{id}{LDbMaterialService.rd()}");
            // getFunction is null, so links are attached only afterwards by CommonExpandAsync
            // through the expandFunction.
            var result = await GetById(
                id,
                expandFunction: async materials => await CommonExpandAsync(
                    new List<MaterialLink> { materials },
                    companyId: companyId,
                    expandLinks: expandLinks,
                    cancellationToken: cancellationToken
                ),
                cancellationToken: cancellationToken
            );
            return result;
        }

        /// <summary>
        /// Expansion runs over every loaded material, so when MaterialCodeMats is requested, the
        /// code-mat lookup receives all their ids in one call.
        /// </summary>
        public async Task<Result<IReadOnlyList<MaterialLink>>> GetAll(
            int? companyId,
            MaterialLink.ExpandLinks? expandLinks,
            CancellationToken cancellationToken
        )
        {
            _logger.LogTrace(LDbMaterialService.ro());
            var result = await GetAll(
                getFunction: null,
                expandFunction: async materials => await CommonExpandAsync(
                    materials,
                    companyId: companyId,
                    expandLinks: expandLinks,
                    cancellationToken: cancellationToken
                ),
                cancellationToken: cancellationToken
            );
            return result;
        }

        /// <summary>
        /// Same pattern for an explicit id list; loading, and the handling of ids with no row, are
        /// left to the inner GetByIds overload.
        /// </summary>
        public async Task<Result<IReadOnlyList<MaterialLink>>> GetByIds(
            IEnumerable<int> ids,
            int? companyId,
            MaterialLink.ExpandLinks? expandLinks,
            CancellationToken cancellationToken
        )
        {
            _logger.LogTrace(LDbMaterialService.ro());
            var result = await GetByIds(
                ids,
                expandFunction: async materials => await CommonExpandAsync(
                    materials,
                    companyId: companyId,
                    expandLinks: expandLinks,
                    cancellationToken: cancellationToken
                ),
                cancellationToken: cancellationToken
            );
            return result;
        }

        /// <summary>
        /// Returns a map from stock article id to material name, copying only the name into the
        /// result's ForStockArticle type. ToDictionary throws ArgumentException if the repository
        /// yields two rows with the same StockArticleId.
        /// </summary>
        public async Task<Result<IReadOnlyDictionary<int, MaterialResults.ForStockArticle>>> GetForStockArticle(
            StockArticleFilter? filters,
            CancellationToken cancellationToken
        )
        {
            _logger.LogTrace(LDbMaterialService.ro());
            IReadOnlyList<ZalneBex.Default.Entities.Common.Material.MaterialResults.ForStockArticle> materials = await Repository.GetForStockArticle(filters, cancellationToken);
            return await Task.FromResult(Result.Success<IReadOnlyDictionary<int, MaterialResults.ForStockArticle>>(materials
                .ToDictionary(x => x.StockArticleId, x => new MaterialResults.ForStockArticle { Name = x.MaterialName })));
        }
        #endregion
    }
}
