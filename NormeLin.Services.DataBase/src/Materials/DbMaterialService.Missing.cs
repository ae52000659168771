using FluentValidation;
using FluentValidation.Results;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.MaterialCodeMats;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common.Material;

namespace NormeLin.Services.DataBase.Materials;

// Written here: the list save behind the interface's AddWithExpand and UpdateWithExpand (the single-item overloads and
// SaveMaterials hand their lists on to them), which no piece held; written as the treatment and storage saves
// (Treatments/DbTreatmentService.Missing.cs, Storages/DbStorageService.Missing.cs). A material that names its material
// code ids (MaterialCodeIdList) gets exactly those code links, through the material code link service.
public partial class DbMaterialService
{
    public Task<Result<IReadOnlyList<MaterialLink>>> AddWithExpand(IEnumerable<MaterialLink> dataList, CancellationToken cancellationToken = default)
        => AddOrUpdate(dataList, true, false, cancellationToken);

    public Task<Result<IReadOnlyList<MaterialLink>>> UpdateWithExpand(IEnumerable<MaterialLink> materials, CancellationToken cancellationToken = default)
        => AddOrUpdate(materials, false, true, cancellationToken);

    /// <summary>
    /// A material with an id is an update, one without an add. The material validator runs on each (a refusal is
    /// listed); an update must name a stored material, and the code ids it names stored material codes. Any refusal
    /// stops the whole list before anything is written.
    /// The materials come back as stored, with their material type and code links.
    /// </summary>
    private async Task<Result<IReadOnlyList<MaterialLink>>> AddOrUpdate(IEnumerable<MaterialLink> materialList,
        bool isAddAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
    {
        var materials = materialList?.ToList() ?? [];
        if (materials.Count == 0)
            return Result.Failure<IReadOnlyList<MaterialLink>>(Error.EnumeratedListIsEmpty(nameof(materialList)));

        var validator = GetService<IValidator<NormeLin.Materials.Material>>();
        var idToLoadList = materials.Where(m => m.Id > 0).Select(m => m.Id!.Value).ToHashSet();
        var existingMaterialList = idToLoadList.Count > 0
            ? await GetByIdsAsEntityList(idToLoadList, false, cancellationToken)
            : [];

        var validations = new List<ValidationFailure>();
        var materialToAddList = new List<MaterialEntity>();
        var materialToUpdateList = new List<MaterialEntity>();
        var codeIdsByMaterial = new Dictionary<MaterialEntity, HashSet<int>>();
        var codeIds = materials.SelectMany(m => m.MaterialCodeIdList ?? []).ToHashSet();
        // Tracked: the links made below point at them, and they are stored already.
        var codes = codeIds.Count > 0
            ? await GetService<NormeLin.Services.DataBase.MaterialCodes.IDbMaterialCodeService>().GetIndexedByIds(codeIds, cancellationToken, true)
            : new Dictionary<int, ZalneBex.Default.Entities.Common.MaterialCode.MaterialCodeEntity>();
        foreach (var material in materials)
        {
            var isUpdate = material.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isAddAllowed)
                return Result.Failure<IReadOnlyList<MaterialLink>>(BaseDbServiceError.ActionIsNotAllowed(
                    (isUpdate ? "Updating material is not allowed " : "Adding new material is not allowed ") + material.Data?.Name));
            material.Action = isUpdate ? DomainAction.Update : DomainAction.Add;

            var prepared = new PreparedEntity<MaterialEntity>();
            var result = ValidateDomain(validator, material.Data, prepared.Validations);
            if (result.IsFailure)
                return Result.Failure<IReadOnlyList<MaterialLink>>(result.Error);

            var existingMaterial = isUpdate ? existingMaterialList?.FirstOrDefault(m => m.Id == material.Id) : null;
            if (isUpdate && existingMaterial is null)
                prepared.Validations.Add(new ValidationFailure(nameof(material.Id), $"Material {material.Id} does not exist"));

            foreach (var codeId in material.MaterialCodeIdList ?? [])
                if (codes is null || !codes.ContainsKey(codeId))
                    prepared.Validations.Add(new ValidationFailure(nameof(MaterialLink.MaterialCodeIdList), $"Material code {codeId} does not exist"));

            validations.AddRange(prepared.Validations);
            if (prepared.Validations.Count > 0)
                continue;

            var entity = isUpdate
                ? Mapper.Map(material.Data, existingMaterial)!
                : Mapper.Map<NormeLin.Materials.Material, MaterialEntity>(material.Data!);
            (isUpdate ? materialToUpdateList : materialToAddList).Add(entity);
            if (material.MaterialCodeIdList is not null)
                codeIdsByMaterial.Add(entity, material.MaterialCodeIdList.ToHashSet());
        }

        if (validations.Count > 0)
            return Result.Failure<IReadOnlyList<MaterialLink>>(BaseDbServiceError.ValidationFailed(validations));

        await Repository.Add(materialToAddList, cancellationToken);
        await Repository.Update(materialToUpdateList, cancellationToken);
        if (codeIdsByMaterial.Count > 0)
        {
            var linked = await GetService<IDbMaterialCodeMatService>().UpdateForMaterials(codeIdsByMaterial, codes!, cancellationToken);
            if (linked.IsFailure)
                return Result.Failure<IReadOnlyList<MaterialLink>>(linked.Error);
        }
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        return await GetByIds(materialToAddList.Concat(materialToUpdateList).Select(entity => entity.Id),
            expandFunction: links => CommonExpandAsync(links, null, MaterialLink.ExpandLinks.MaterialType | MaterialLink.ExpandLinks.MaterialCodeMats, cancellationToken),
            cancellationToken: cancellationToken);
    }
}
