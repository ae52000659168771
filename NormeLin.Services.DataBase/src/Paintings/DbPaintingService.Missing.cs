using FluentValidation.Results;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using NormeLin.Lib.Parameters;
using NormeLin.Paintings;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.PaintingTooling;

namespace NormeLin.Services.DataBase.Paintings;

// Written here: the preparation step and the list save behind AddWithExpand/UpdateWithExpand, which no piece held;
// written over this service's own steps (PrepareLists, PrepareSubitems, AddPreparedEntities) as the treatment save
// (Treatments/DbTreatmentService.Missing.cs). The tooling fields and the subcontracting refusal follow the painting save of
// the other back-end's base-info service (062's BaseInfoService): without painting toolings the tooling part type and
// status fall back to their defaults, and a Subcontracting status is refused while subcontracting is off
// (the data parameter IsSubcontractingEnabled).
public partial class DbPaintingService
{
    /// <summary>
    /// The painting validator runs (a refusal stops the painting); on update the painting must be among the stored ones.
    /// With no failure the entity is built (add) or the painting mapped onto the stored one (update); otherwise Entity
    /// stays null and the failures are listed. Its toolings are prepared apart (PrepareSubitems).
    /// </summary>
    private Result<PreparedEntity<PaintingEntity>> PreparePaintingEntity(Painting paintingToPrepare, bool isUpdate, int id,
        IReadOnlyList<PaintingEntity>? existingPaintingList, bool hasPaintingTooling, bool isSubcontractingEnabled)
    {
        var preparedEntity = new PreparedEntity<PaintingEntity>();
        var result = ValidateDomain(_paintingValidator, paintingToPrepare, preparedEntity.Validations);
        if (result.IsFailure)
            return Result.Failure<PreparedEntity<PaintingEntity>>(result.Error);

        if (!hasPaintingTooling)
        {
            paintingToPrepare.ToolingPartType = default;
            paintingToPrepare.ToolingStatus = default;
        }
        if (!isSubcontractingEnabled && paintingToPrepare.ToolingStatus == ToolingStatus.Subcontracting)
            preparedEntity.Validations.Add(new ValidationFailure(nameof(Painting.ToolingStatus), "Subcontracting is not enabled"));

        var existingPainting = isUpdate ? existingPaintingList?.FirstOrDefault(painting => painting.Id == id) : null;
        if (isUpdate && existingPainting is null)
            preparedEntity.Validations.Add(new ValidationFailure(nameof(id), $"Painting {id} does not exist"));

        if (preparedEntity.Validations.Count == 0)
            preparedEntity.Entity = isUpdate
                ? Mapper.Map(paintingToPrepare, existingPainting)
                : Mapper.Map<Painting, PaintingEntity>(paintingToPrepare);

        return Result.Success(preparedEntity);
    }

    public async Task<Result<IReadOnlyList<PaintingLink>>> AddWithExpand(int? companyIdForLists, IEnumerable<PaintingLink> paintingList,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace($"{nameof(DbPaintingService)}.AddWithExpand() called.");
        return await AddOrUpdate(companyIdForLists, paintingList, true, false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<PaintingLink>>> UpdateWithExpand(int? companyIdForLists, IEnumerable<PaintingLink> paintingList,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace($"{nameof(DbPaintingService)}.UpdateWithExpand() called.");
        return await AddOrUpdate(companyIdForLists, paintingList, false, true, cancellationToken);
    }

    /// <summary>
    /// The list save: a painting with an id is an update, one without an add. The stored paintings, their tooling links
    /// and the toolings named are read once (PrepareLists); each painting is prepared with its toolings, and any refusal
    /// stops the whole list before anything is written. The paintings come back as stored, with their tooling links.
    /// </summary>
    private async Task<Result<IReadOnlyList<PaintingLink>>> AddOrUpdate(int? companyIdForLists, IEnumerable<PaintingLink> paintingList,
        bool isAddAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
    {
        var paintings = paintingList?.ToList() ?? [];
        if (paintings.Count == 0)
            return Result.Failure<IReadOnlyList<PaintingLink>>(Error.EnumeratedListIsEmpty(nameof(paintingList)));

        var (existingPaintingList, existingPaintingToolingDictionary, existingToolingList, hasPaintingTooling) = await PrepareLists(
            paintings.Where(p => p.Id > 0).Select(p => p.Id!.Value).ToHashSet(),
            paintings.SelectMany(p => p.ToolingIds ?? []).ToHashSet(),
            null, null, null, cancellationToken);
        var isSubcontractingEnabled = GetParameters<DataParameters>().Get(p => p.Global.IsSubcontractingEnabled);

        List<ValidationFailure> validations = [];
        List<PaintingEntity> paintingToAddList = [], paintingToUpdateList = [];
        List<PaintingToolingEntity> paintingToolingToAddList = [], paintingToolingToRemoveList = [];
        foreach (var painting in paintings)
        {
            var isUpdate = painting.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isAddAllowed)
                return Result.Failure<IReadOnlyList<PaintingLink>>(BaseDbServiceError.ActionIsNotAllowed(
                    (isUpdate ? "Updating painting is not allowed " : "Adding new painting is not allowed ") + painting.Data.Name));
            painting.Action = isUpdate ? DomainAction.Update : DomainAction.Add;

            var prepared = isUpdate
                ? PreparePaintingEntityForUpdate(painting.Data, painting.Id!.Value, existingPaintingList ?? [], hasPaintingTooling, isSubcontractingEnabled)
                : PreparePaintingEntityForAdd(painting.Data, hasPaintingTooling, isSubcontractingEnabled);
            if (prepared.IsFailure)
                return Result.Failure<IReadOnlyList<PaintingLink>>(prepared.Error);
            validations.AddRange(prepared.Value.Validations);
            if (prepared.Value.Entity is null)
                continue;

            (isUpdate ? paintingToUpdateList : paintingToAddList).Add(prepared.Value.Entity);
            PrepareSubitems(prepared.Value.Entity, painting, hasPaintingTooling, existingPaintingToolingDictionary, existingToolingList,
                companyIdForLists, paintingToolingToAddList, paintingToolingToRemoveList, validations);
        }

        if (validations.Count > 0)
            return Result.Failure<IReadOnlyList<PaintingLink>>(BaseDbServiceError.ValidationFailed(validations));

        await AddPreparedEntities(paintingToAddList, paintingToUpdateList, paintingToolingToAddList, paintingToolingToRemoveList, cancellationToken);

        return await GetByIds(paintingToAddList.Concat(paintingToUpdateList).Select(entity => entity.Id),
            PaintingLink.ExpandLinks.PaintingToolings, null, cancellationToken);
    }
}
