// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>The engine's operations on nestings of the model.</summary>
    public interface IActcutNestingManager
    {
        void ChangeNestingMachine(ITransaction transaction, IEntity nestingEntity, ChangeNestingMachineData data, ref IErrorMessageList errors);
        IEnumerable<NestingAutoSequenceTask> CreateNestingAutoSequenceTask(IContext context, IList<IEntity> nestingEntities, bool withOptions, out IErrorMessageList errors);
        void ExecuteNestingAutoSequenceTaskSync(IContext context, List<NestingAutoSequenceTask> tasks, bool withOptions, ref IErrorMessageList errors);
        void ExecuteNestingAutoSequenceTaskSync(IContext context, List<ITask> tasks, bool withOptions, ref IErrorMessageList errors);
        void DeleteNesting(ITransaction transaction, IEnumerable<IEntity> nestingEntities, bool deleteParts, ref IErrorMessageList errors);
    }
}
