// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    public interface IActcutNestingTubeManager
    {
        void DeleteNestingTube(ITransaction transaction, IEnumerable<IEntity> nestingTubes, bool deleteCutBars, ref DeleteNestingTubeResult result, ref IErrorMessageList errors);
        void DeleteNestingTube(ITransaction transaction, IEnumerable<IEntity> nestingTubes, bool deleteCutBars, ref IErrorMessageList errors);
    }
}
