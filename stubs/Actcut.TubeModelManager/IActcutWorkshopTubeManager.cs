// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    public interface IActcutWorkshopTubeManager
    {
        void SendNestingTubeToWorkshop(ITransaction transaction, IEnumerable<IEntity> nestingTubes, BookNestingBarTubeData bookData, ProgressWorkerMessage progress, ref IErrorMessageList errors);
        void RestoreToCutNestingTube(ITransaction transaction, IEntity cutNesting, RestoreNestingTubeStep step, object options, ref IErrorMessageList errors);
    }
}
