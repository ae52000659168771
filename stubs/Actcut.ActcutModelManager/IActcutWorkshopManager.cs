// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>The engine's workshop: nestings taken back from it to an earlier step.</summary>
    public interface IActcutWorkshopManager
    {
        void RestoreToCutNesting(ITransaction transaction, IEntity nestingEntity, RestoreNestingStep step, object options, ref IErrorMessageList errors);
        void SendNestingToWorkshop(ITransaction transaction, IEnumerable<IEntity> nestingEntities, BookNestingSheetData data, object options, ref IErrorMessageList errors);
        void RestoreSequencedNesting(ITransaction transaction, IEnumerable<IEntity> nestingEntities, ref IErrorMessageList errors);
    }
}
