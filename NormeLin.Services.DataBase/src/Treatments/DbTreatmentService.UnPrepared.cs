/*
 * PrepareTreatmentTooling checks one treatment's requested tooling ids against the availability
 * flag and the preloaded toolings. It then hands them to DbSupplierService.PrepareSubitem, which
 * returns links to add and links to remove, and queues both in instance lists. Every rejection is
 * recorded in the validations list rather than thrown, so preparing several treatments gathers all
 * failures. UnPrepare later writes the queued treatments and link changes through the repository
 * and the tooling-link service. It commits everything with a single SaveChangesAsync at the end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation.Results;
using ZalneBex.Default.Enums;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.Suppliers;
using ObvaTec.Enums;
using NormeLin.Services.DataBase.TreatmentToolings;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace NormeLin.Services.DataBase.Treatments;

public partial class DbTreatmentService
{
    private void
        PrepareTreatmentTooling
        (
            TreatmentEntity treatmentToSave,
            TreatmentLink treatmentLink,
            bool hasTreatmentTooling) 
    {
        // When tooling is unavailable, any requested id is a failure. The method returns either
        // way, so no links are queued for this treatment.
        if (!hasTreatmentTooling) {
            // A null ToolingIds list counts as empty and is accepted.
            if (treatmentLink.ToolingIds?.Any() ?? false) {
                this.validations?.Add(new ValidationFailure(nameof(existingToolingList), "Tooling is not allowed for this treatment."));
            }

            return;
        }

        // Only treatment toolings (correlation Treatment) may be linked; one loaded tooling of another correlation rejects
        // the whole treatment's links.
        var hasDifferentToolingExistent = existingToolingList?.Any(tol=>tol.ToolingCorrelation != ToolingCorrelationEntity.Treatment) ?? false;
        
        if (hasDifferentToolingExistent) {
            this.validations?.Add(new FluentValidation.Results.ValidationFailure(nameof(existingToolingList), MaterialValidationErrorMessages.TooMuchTreatmentToolingIndirect));
            // Returning here skips link computation for this treatment, so no links are added or
            // removed for it.
            return;
        }

        IReadOnlyList<TreatmentToolingEntity>? treatmentToolingEntityList = null;

        var isUpdate = treatmentLink.Action == DomainAction.Update;
        var toolingIds = treatmentLink.ToolingIds;
        var action = treatmentLink.Action;

        // Existing links are looked up only on update. On add, and when TryGetValue finds no entry
        // for treatmentToSave.Id, the presented list stays null.
        if (isUpdate && existingTreatmentToolingDictionary is not null) {
            existingTreatmentToolingDictionary.TryGetValue(treatmentToSave.Id, out treatmentToolingEntityList);
        }

        // The delegates tell the generic helper how to read a link's tooling id and a tooling's
        // company id, and how to build a new link that points at the treatment being saved.
        var prepareResult = DbSupplierService.PrepareSubitem<TreatmentEntity, TreatmentToolingEntity, ToolingEntity>(
            treatmentToSave, 
            toolingIds, 
            action,
            presentedSubEntityList: treatmentToolingEntityList, 
            existingSubentityList: existingToolingList, 
            subEntityIdFunc: (treatmentTooling) => treatmentTooling.ToolingId,
            companyIdForLists: companyIdForLists,
            subEntityCompanyIdFunc: (tooling) => tooling.CompanyId,
            entityToMatchFunc: (treatmentToSave, toolingId) => new TreatmentToolingEntity() { 
                Treatment = treatmentToSave,
                ToolingId = toolingId
            },
            validations 
        );
        
        if(!prepareResult.IsSuccess) {
            // The failure is filed under the TreatmentToolings property name so it can be traced
            // to this treatment's links.
            this.validations?.Add(new ValidationFailure(nameof(treatmentToSave.TreatmentToolings), prepareResult.Error.Message));

            return;
        }
        
        // Item1 holds links to add and Item2 links to remove. Both queues grow across calls, one
        // call per prepared treatment, until UnPrepare flushes them.
        if (prepareResult.Value.Item1.Count > 0) {
            this.treatmentToolingToAddList.AddRange(prepareResult.Value.Item1);
        }

        if (prepareResult.Value.Item2.Count > 0) {
            this.treatmentToolingToRemoveList.AddRange(prepareResult.Value.Item2);
        }
    }
    
    
    private async Task
        UnPrepare(
            CancellationToken cancellationToken
        )
    {
        // Treatments are queued before their links, and nothing is committed until
        // SaveChangesAsync, so all adds, updates and link changes go out in one save.
        await this.Repository.Add(this.treatmentToAddList, cancellationToken);
        await this.Repository.Update(this.treatmentToUpdateList, cancellationToken);
        var treatmentToolingService = this.GetService<IDbTreatmentToolingService>();
        await treatmentToolingService.AddPrepared(this.treatmentToolingToAddList, cancellationToken);
        await treatmentToolingService.Remove(this.treatmentToolingToRemoveList, false, cancellationToken);
        await this.UnitOfWork.SaveChangesAsync(cancellationToken);
    }      
}
