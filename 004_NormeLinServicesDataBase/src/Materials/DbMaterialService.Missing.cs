using FluentValidation;
using FluentValidation.Results;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common.Material;

namespace NormeLin.Services.DataBase.Materials;

// Written here: the list save behind the interface's AddWithExpand and UpdateWithExpand (the single-item overloads and
// SaveMaterials hand their lists on to them), which no piece held; written as the treatment and storage saves
// (Treatments/DbTreatmentService.Missing.cs, Storages/DbStorageService.Missing.cs). The material code links
// (MaterialCodeIdList) are not saved here: the material code domain, whose codes they name, is out of the build.
public partial class DbMaterialService
{
    public Task<Result<IReadOnlyList<MaterialLink>>> AddWithExpand(IEnumerable<MaterialLink> dataList, CancellationToken cancellationToken = default)
        => AddOrUpdate(dataList, true, false, cancellationToken);

    public Task<Result<IReadOnlyList<MaterialLink>>> UpdateWithExpand(IEnumerable<MaterialLink> materials, CancellationToken cancellationToken = default)
        => AddOrUpdate(materials, false, true, cancellationToken);

    /// <summary>
    /// A material with an id is an update, one without an add. The material validator runs on each (a refusal is
    /// listed); an update must name a stored material. Any refusal stops the whole list before anything is written.
    /// The materials come back as stored, with their material type.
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

            validations.AddRange(prepared.Validations);
            if (prepared.Validations.Count > 0)
                continue;

            if (isUpdate)
                materialToUpdateList.Add(Mapper.Map(material.Data, existingMaterial)!);
            else
                materialToAddList.Add(Mapper.Map<NormeLin.Materials.Material, MaterialEntity>(material.Data!));
        }

        if (validations.Count > 0)
            return Result.Failure<IReadOnlyList<MaterialLink>>(BaseDbServiceError.ValidationFailed(validations));

        await Repository.Add(materialToAddList, cancellationToken);
        await Repository.Update(materialToUpdateList, cancellationToken);
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        return await GetByIds(materialToAddList.Concat(materialToUpdateList).Select(entity => entity.Id),
            expandFunction: links => CommonExpandAsync(links, null, MaterialLink.ExpandLinks.MaterialType, cancellationToken),
            cancellationToken: cancellationToken);
    }
}
