// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>
    /// The workshop: taking a nesting back writes the step it returns to on the nesting (field "_WORKSHOP_STEP") in the transaction;
    /// a sequenced nesting goes back to its toolpath step. The stand-in makes no toolpaths, so nothing else is undone.
    /// </summary>
    public class ActcutWorkshopManager : IActcutWorkshopManager
    {
        public const string WorkshopStepField = "_WORKSHOP_STEP";
        /// <summary>The step of a nesting sent to the workshop (chosen).</summary>
        public const string WorkshopStep = "Workshop";
        /// <summary>The field a sequenced nesting's creating reference is read from (080's UI; chosen: the field the 4.0.2 wrapper reads at the same place).</summary>
        public const string FullyQualifiedFieldName_SolidNesting_CreatedBy = "_REFERENCE";

        public static IActcutWorkshopManager Create() { return new ActcutWorkshopManager(); }

        public void RestoreToCutNesting(ITransaction transaction, IEntity nestingEntity, RestoreNestingStep step, object options, ref IErrorMessageList errors)
        {
            if (nestingEntity == null)
            {
                if (errors == null) errors = new ErrorMessageList();
                errors.Add("no nesting");
                return;
            }
            nestingEntity.SetFieldValue(WorkshopStepField, step.ToString());
            nestingEntity.Save(transaction);
        }

        /// <summary>Sends each nesting to the workshop: its step becomes Workshop (saved in the transaction).</summary>
        public void SendNestingToWorkshop(ITransaction transaction, IEnumerable<IEntity> nestingEntities, BookNestingSheetData data, object options, ref IErrorMessageList errors)
        {
            foreach (IEntity nestingEntity in nestingEntities ?? new IEntity[0])
            {
                nestingEntity.SetFieldValue(WorkshopStepField, WorkshopStep);
                nestingEntity.Save(transaction);
            }
        }

        public void RestoreSequencedNesting(ITransaction transaction, IEnumerable<IEntity> nestingEntities, ref IErrorMessageList errors)
        {
            foreach (IEntity nestingEntity in nestingEntities ?? new IEntity[0])
            {
                RestoreToCutNesting(transaction, nestingEntity, RestoreNestingStep.Toolpath, null, ref errors);
            }
        }
    }
}
