// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>Deletes tube nestings (when the transaction is saved); the stand-in's nestings produced no reference and cut no bar.</summary>
    public class ActcutNestingTubeManager : IActcutNestingTubeManager
    {
        public static IActcutNestingTubeManager Create() { return new ActcutNestingTubeManager(); }

        public void DeleteNestingTube(ITransaction transaction, IEnumerable<IEntity> nestingTubes, bool deleteCutBars, ref DeleteNestingTubeResult result, ref IErrorMessageList errors)
        {
            DeleteNestingTube(transaction, nestingTubes, deleteCutBars, ref errors);
            result = new DeleteNestingTubeResult();
        }

        public void DeleteNestingTube(ITransaction transaction, IEnumerable<IEntity> nestingTubes, bool deleteCutBars, ref IErrorMessageList errors)
        {
            foreach (var nestingTube in nestingTubes)
                transaction.DeleteEntity(nestingTube);
        }
    }
}
