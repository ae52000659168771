using FluentValidation.Results;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.TreatmentToolings;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

using Data = NormeLin;

namespace NormeLin.Services.DataBase.Treatments;

// Written here: the batch fields the treatment save's steps share (GetExistingTreatmentList fills the existing ones,
// PrepareTreatmentTooling and UnPrepare read and fill the lists), the preparation step and the list save AddOrUpdate
// behind AddWithExpand/UpdateWithExpand, which no piece held; written as the storage and product saves
// (Storages/DbStorageService.Missing.cs, Products/DbProductService.Missing.cs).
public partial class DbTreatmentService
{
    private int? companyIdForLists;
    private bool hasTreatmentTooling;
    private List<ValidationFailure>? validations;
    private IReadOnlyList<TreatmentEntity>? existingTreatmentList;
    private IReadOnlyDictionary<int, IReadOnlyList<TreatmentToolingEntity>>? existingTreatmentToolingDictionary;
    private IReadOnlyList<ToolingEntity>? existingToolingList;
    private readonly List<TreatmentEntity> treatmentToAddList = [];
    private readonly List<TreatmentEntity> treatmentToUpdateList = [];
    private readonly List<TreatmentToolingEntity> treatmentToolingToAddList = [];
    private readonly List<TreatmentToolingEntity> treatmentToolingToRemoveList = [];

    /// <summary>
    /// The treatment validator runs (a refusal stops the treatment); on update the treatment must be among the stored
    /// ones. With no failure the entity is built (add) or the treatment mapped onto the stored one (update); otherwise
    /// Entity stays null and the failures are listed. Its toolings are prepared apart (PrepareTreatmentTooling).
    /// </summary>
    private Result<PreparedEntity<TreatmentEntity>> PrepareTreatmentEntity(Data.Treatments.Treatment treatmentToPrepare,
        bool isUpdate, int id, IReadOnlyList<TreatmentEntity>? existingTreatmentList, bool hasTreatmentTooling)
    {
        var preparedEntity = new PreparedEntity<TreatmentEntity>();
        var result = ValidateDomain(treatmentValidator, treatmentToPrepare, preparedEntity.Validations);
        if (result.IsFailure)
            return Result.Failure<PreparedEntity<TreatmentEntity>>(result.Error);

        var existingTreatment = isUpdate ? existingTreatmentList?.FirstOrDefault(treatment => treatment.Id == id) : null;
        if (isUpdate && existingTreatment is null)
            preparedEntity.Validations.Add(new ValidationFailure(nameof(id), $"Treatment {id} does not exist"));

        if (preparedEntity.Validations.Count == 0)
            preparedEntity.Entity = isUpdate
                ? Mapper.Map(treatmentToPrepare, existingTreatment)
                : Mapper.Map<Data.Treatments.Treatment, TreatmentEntity>(treatmentToPrepare);

        return Result.Success(preparedEntity);
    }

    /// <summary>
    /// The list save behind AddWithExpand (adding allowed) and UpdateWithExpand (updating allowed): a treatment with an
    /// id is an update, one without an add. The stored treatments, their tooling links and the toolings named are read
    /// once (GetExistingTreatmentList); each treatment is prepared with its toolings, and any refusal stops the whole
    /// list before anything is written. The treatments come back as stored, with their tooling links.
    /// </summary>
    private async Task<Result<IReadOnlyList<TreatmentLink>>> AddOrUpdate(int? companyIdForLists,
        IEnumerable<TreatmentLink> treatmentList, bool isAddAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
    {
        var treatments = treatmentList?.ToList() ?? [];
        if (treatments.Count == 0)
            return Result.Failure<IReadOnlyList<TreatmentLink>>(Error.EnumeratedListIsEmpty(nameof(treatmentList)));

        this.companyIdForLists = companyIdForLists;
        validations = [];
        existingTreatmentList = null;
        existingTreatmentToolingDictionary = null;
        existingToolingList = null;
        treatmentToAddList.Clear();
        treatmentToUpdateList.Clear();
        treatmentToolingToAddList.Clear();
        treatmentToolingToRemoveList.Clear();

        var treatmentIdToLoadList = treatments.Where(t => t.Id > 0).Select(t => t.Id!.Value).ToHashSet();
        var toolingIdToLoadList = treatments.SelectMany(t => t.ToolingIds ?? []).ToHashSet();
        await GetExistingTreatmentList(treatmentIdToLoadList, toolingIdToLoadList, cancellationToken);

        foreach (var treatment in treatments)
        {
            var isUpdate = treatment.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isAddAllowed)
                return Result.Failure<IReadOnlyList<TreatmentLink>>(BaseDbServiceError.ActionIsNotAllowed(
                    (isUpdate ? "Updating treatment is not allowed " : "Adding new treatment is not allowed ") + treatment.Data.Name));
            treatment.Action = isUpdate ? DomainAction.Update : DomainAction.Add;

            var prepared = isUpdate
                ? PrepareTreatmentEntityForUpdate(treatment.Data, treatment.Id!.Value, existingTreatmentList ?? [], hasTreatmentTooling)
                : PrepareTreatmentEntityForAdd(treatment.Data, hasTreatmentTooling);
            if (prepared.IsFailure)
                return Result.Failure<IReadOnlyList<TreatmentLink>>(prepared.Error);
            validations.AddRange(prepared.Value.Validations);
            if (prepared.Value.Entity is null)
                continue;

            (isUpdate ? treatmentToUpdateList : treatmentToAddList).Add(prepared.Value.Entity);
            PrepareTreatmentTooling(prepared.Value.Entity, treatment, hasTreatmentTooling);
        }

        if (validations.Count > 0)
            return Result.Failure<IReadOnlyList<TreatmentLink>>(BaseDbServiceError.ValidationFailed(validations));

        await UnPrepare(cancellationToken);

        return await GetByIds(treatmentToAddList.Concat(treatmentToUpdateList).Select(entity => entity.Id),
            TreatmentLink.ExpandLinks.TreatmentToolings, null, cancellationToken);
    }
}
