// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>Tools machinable tubes; the stand-in computes no tooling and answers that it tooled none.</summary>
    public class TubeAutoToolManager
    {
        public static TubeAutoToolManager Instance { get; } = new TubeAutoToolManager();

        public bool MachinableTubeAutoToolingSync(IContext context, long ownerId, List<IEntity> machinableTubes, TubeAutoToolingData settings, bool showProgress, out IErrorMessageList errors)
        {
            errors = null;
            return false;
        }
    }
}
