/*
 * Keeps the links between materials and material codes in the database and reads them back. The
 * two Get-by-id reads pass the repository's list straight through and turn a null reply into an
 * InvalidResponse failure. UpdateForMaterials loads the tracked links for every given material in
 * one read, then compares them with each material's wanted code ids. Unwanted links are unhooked,
 * kept ones get their code entity, and missing ones are created and added. GetForMaterials uses
 * the base GetAll with an optional step that fills each link's MaterialCode through
 * IDbMaterialCodeService, which is resolved from the service provider.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.MaterialCodeMats;
using NormeLin.Services.DataBase.MaterialCodes;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace NormeLin.Services.DataBase.MaterialCodeMats;

public class DbMaterialCodeMatService :
    BaseDbDomainService<IMaterialCodeMatRepository, MaterialCodeMatEntity, MaterialCodeMatLink>,
    IDbMaterialCodeMatService
{
    private readonly ILogger<DbMaterialCodeMatService> _logger;

    public DbMaterialCodeMatService(ILogger<DbMaterialCodeMatService> logger,
        IMaterialCodeMatRepository repository,
        IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : base(repository, mapper,
        unitOfWork,
        serviceProvider)
    {
        // The logger is checked here because the base constructor only receives the other
        // dependencies.
        if (logger is null) throw new ArgumentNullException(nameof(logger));
        _logger = logger;
    }

    public async Task<Result<IReadOnlyList<MaterialCodeMatEntity>>> GetByMaterial(
        int id, CancellationToken cancellationToken)
    {
        _logger.LogTrace($"{nameof(id)}:{id}");

        // Only a null reply is a failure; an empty list comes back as a success with no items.
        var materialCodeMats = await Repository.GetByMaterial(id, cancellationToken);
        if (materialCodeMats is not null)
            return await Task.FromResult(Result.Success(materialCodeMats));

        return await Task.FromResult(
            Result.Failure<IReadOnlyList<MaterialCodeMatEntity>>(Error.InvalidResponse()));
    }

    public async Task<Result<IReadOnlyList<MaterialCodeMatEntity>>> GetByMaterialCod(int id,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace($"{nameof(id)}:{id}");

        var materialCodeMats = await Repository.GetByMaterialCod(id, cancellationToken);
        if (materialCodeMats is not null)
            return await Task.FromResult(Result.Success(materialCodeMats));

        return await Task.FromResult(
            Result.Failure<IReadOnlyList<MaterialCodeMatEntity>>(Error.InvalidResponse()));
    }

    public async Task<Result<IReadOnlyDictionary<MaterialEntity, IReadOnlyList<MaterialCodeMatEntity>>>>
        UpdateForMaterials(Dictionary<MaterialEntity, HashSet<int>> materialDictionay,
            IReadOnlyDictionary<int, MaterialCodeEntity> materialCodeEntities,
            CancellationToken cancellationToken)
    {
        _logger.LogTrace(nameof(UpdateForMaterials));

        // A null code lookup fails at once with the RetrieveMaterialCode error, before anything is
        // read or changed.
        if (materialCodeEntities is null)
        {
            _logger.LogError(nameof(RetrieveMaterialCode));
            return await Task.FromResult(Result.Failure<
                IReadOnlyDictionary<MaterialEntity, IReadOnlyList<MaterialCodeMatEntity>>>(RetrieveMaterialCode()));
        }

        Dictionary<MaterialEntity, IReadOnlyList<MaterialCodeMatEntity>> codMatsDictionary = new();
        // One read covers all materials, with no company id and tracked set to true. Changes made
        // below to the returned entities, such as nulling Material, therefore act on tracked
        // instances. The identity converter keeps the entities as they are.
        var materialCodeMatLinksDictionary = await GetForCodeMatsByIds<MaterialCodeMatEntity>(m => m,
            materialDictionay.Select(m => m.Key.Id),
            default, cancellationToken, true);

        foreach (var pair in materialDictionay)
        {
            List<MaterialCodeMatEntity> codMatsCreated = new();
            // The grouped dictionary has no key for a material with no stored links. Such a
            // material gets an empty list, so only the creation loop does work for it.
            var materialCodeMatLinks = materialCodeMatLinksDictionary is not null &&
                                       materialCodeMatLinksDictionary.ContainsKey(pair.Key.Id)
                ? materialCodeMatLinksDictionary[pair.Key.Id]
                : new List<MaterialCodeMatEntity>().AsReadOnly();
            List<MaterialCodeMatEntity> codMatsRemove = new();
            foreach (var materialCodeMatLink in materialCodeMatLinks)
            {
                // Every stored link is first attached to the material, even one that is about to
                // be dropped. The removal loop below then takes the dropped ones back out.
                if (pair.Key.MaterialCodeMats is null)
                    pair.Key.MaterialCodeMats = new List<MaterialCodeMatEntity>();

                pair.Key.MaterialCodeMats.Add(materialCodeMatLink);
                materialCodeMatLink.Material = pair.Key;

                // For example, with wanted ids {1, 3} and stored links for codes {1, 2}: link 2 is
                // queued for removal, link 1 is kept with its code entity, and the loop at 112
                // creates a link for code 3. The result for this material is [link 1, new link 3].
                if (!pair.Value.Contains(materialCodeMatLink.MaterialCodId))
                {
                    codMatsRemove.Add(materialCodeMatLink);
                    continue;
                }

                // The indexer throws KeyNotFoundException if a wanted code id is missing from
                // materialCodeEntities. The caller must supply an entry for every id in the
                // material's set.
                materialCodeMatLink.MaterialCode = materialCodeEntities[materialCodeMatLink.MaterialCodId];
                codMatsCreated.Add(materialCodeMatLink);
            }

            if (codMatsRemove.Count > 0)
                foreach (var codMat in codMatsRemove)
                {
                    // Dropped from both sides, so the store deletes the link rather than keep it on its material.
                    pair.Key.MaterialCodeMats.Remove(codMat);
                    codMat.Material = null;
                }

            var codMatsCreate = new List<MaterialCodeMatEntity>();
            // This check runs against all stored links, including removed ones. That is harmless,
            // because a removed link's code id is never in the wanted set.
            foreach (var codMatId in pair.Value)
                if (!materialCodeMatLinks.Any(cm => cm.MaterialCodId == codMatId))
                {
                    // Only the navigation properties are set on the new link. It is also added to
                    // the result list alongside the kept links.
                    MaterialCodeMatEntity materialCodeMatLink = new()
                    {
                        Material = pair.Key,
                        MaterialCode = materialCodeEntities[codMatId]
                    };
                    codMatsCreated.Add(materialCodeMatLink);
                    codMatsCreate.Add(materialCodeMatLink);
                }

            // New links are added once per material, inside the loop. This method makes no commit
            // call on the unit of work.
            if (codMatsCreate.Count > 0) await Repository.Add(codMatsCreate, cancellationToken);

            // The keys come from a dictionary, so they are unique, and Add cannot hit a duplicate
            // key here.
            codMatsDictionary.Add(pair.Key, codMatsCreated);
        }

        return await Task.FromResult(Result.Success(
            (IReadOnlyDictionary<MaterialEntity, IReadOnlyList<MaterialCodeMatEntity>>)codMatsDictionary));
    }

    public async Task<Result<IReadOnlyList<MaterialCodeMatLink>>> GetForMaterials(IEnumerable<int> ids,
        int? companyId, MaterialCodeMatLink.ExpandLinks? expandLinks, CancellationToken cancellationToken)
    {
        // The links read for the materials, then expanded as asked (the base's list read with its expand step).
        var result = await GetAll(async () => await Repository.GetForMaterials(ids, companyId, cancellationToken, false),
            mc => ExpandMaterialCodeMatLinks(mc, expandLinks, cancellationToken), false, cancellationToken);

        return result;
    }

    /// <summary>
    /// Used as the expand step that GetAll runs on the list of links it read. It returns a plain
    /// Result, so a failure here becomes the outcome of GetForMaterials.
    /// </summary>
    private async Task<Result> ExpandMaterialCodeMatLinks(IReadOnlyList<MaterialCodeMatLink> materialCodeMatList,
        MaterialCodeMatLink.ExpandLinks? expandLinks, CancellationToken cancellationToken)
    {
        // A missing or None expand option returns success without calling any other service.
        if (!expandLinks.HasValue || expandLinks == MaterialCodeMatLink.ExpandLinks.None)
            return await Task.FromResult(Result.Success());

        if (materialCodeMatList is null || materialCodeMatList.Count == 0)
            return await Task.FromResult(Result.Success());

        List<Error> errors = new();

        var expandMaterialCod = expandLinks.HasValue &&
                                expandLinks.Value.HasFlag(MaterialCodeMatLink.ExpandLinks.MaterialCode);

        // Links with null Data or a code id of zero or less are skipped. The HashSet means each
        // code is requested once, however many links share it.
        var mcIds = new HashSet<int>();
        foreach (var mcm in materialCodeMatList)
            if (mcm.Data is not null && mcm.Data.MaterialCodId > 0)
                mcIds.Add(mcm.Data.MaterialCodId);

        IReadOnlyList<MaterialCodeLink>? mco = null;
        // The errors list is handed to GetFromResult and checked at the end. mco can stay null,
        // and then no link is touched.
        if (expandMaterialCod)
            mco = GetFromResult(await GetService<IDbMaterialCodeService>()
                .GetByIds(mcIds, cancellationToken), errors);

        var listMco = mco is not null && mco.Count > 0;
        foreach (var materialCodeMatLink in materialCodeMatList)
            if (expandMaterialCod && listMco &&
                (materialCodeMatLink.Data is not null
                 && materialCodeMatLink.Data.MaterialCodId > 0))
            {
                // This is a linear search per link. A link whose code id is not in the returned
                // list gets MaterialCode set to null.
                var codM = mco is null
                    ? null
                    : mco.FirstOrDefault(mco => mco.Id == materialCodeMatLink.Data.MaterialCodId);
                materialCodeMatLink.MaterialCode = codM;
            }

        // When there are errors, some links may already have been filled in before the validation
        // failure is returned.
        if (errors.Count > 0)
            return ValidationResult.WithErrors(errors.ToArray());

        return await Task.FromResult(Result.Success());
    }

    private async Task<IReadOnlyDictionary<int, IReadOnlyList<T>>> GetForCodeMatsByIds<T>(
        Func<IReadOnlyList<MaterialCodeMatEntity>, IReadOnlyList<T>> converter, IEnumerable<int> ids,
        int? companyId, CancellationToken cancellationToken, bool tracked = false)
    {
        // This builds the grouping used by UpdateForMaterials. A material with no links has no key
        // in the returned dictionary.
        _logger.LogTrace($"{nameof(GetForCodeMatsByIds)} Ids:{string.Join(" ", ids)}");

        var materialCodeMats = await Repository.GetForMaterials(ids, companyId, cancellationToken, tracked);

        return materialCodeMats
            .GroupBy(cm => cm.MaterialId)
            .ToDictionary(g => g.Key, g => converter(g.ToList().AsReadOnly()));
    }

    public async Task<Result<int>> RemoveFromRepositoryForMaterials(
        IEnumerable<int> materialIds, CancellationToken cancellationToken)
    {
        // The read is untracked and passes no company id. The count returned is the number of
        // links read and handed to Remove.
        var mcMatSet = await Repository.GetForMaterials(materialIds, default, cancellationToken, false);

        if (mcMatSet is null)
            return await Task.FromResult(Result.Failure<int>(Error.InvalidResponse()));

        await Repository.Remove(mcMatSet, cancellationToken);

        return await Task.FromResult(Result.Success(mcMatSet.Count));
    }

    /// <summary>
    /// Error returned by UpdateForMaterials when no code records are supplied.
    /// </summary>
    public static Error RetrieveMaterialCode()
    {
        // Used by UpdateForMaterials when its code lookup argument is null.
        return new Error(DbMaterialCodeMatServiceErrors.RetrieveMaterialCode,
            "Expected a material code, not found at repository");
    }

    public enum DbMaterialCodeMatServiceErrors
    {
        RetrieveMaterialCode
    }
}
