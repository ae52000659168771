// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ActcutModelHelper;
using Actcut.TubeModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManagerUI
{
    /// <summary>The tube machine's tooling (the 4.1.2 wrapper's form): the stand-in computes no tooling and answers that it tooled none.</summary>
    public static class TubeNestingMachineImpl
    {
        public static bool MachinableTubeAutoToolingSync(IContext context, CamObjectType objectType, List<IEntity> machinableTubes, TubeAutoToolingData settings, bool showProgress, ref IErrorMessageList errors)
        {
            return TubeAutoToolManager.Instance.MachinableTubeAutoToolingSync(context, (long)objectType, machinableTubes, settings, showProgress, out errors);
        }

        /// <summary>The 4.1.2 R2 wrapper's (102) form: the tubes as a sequence.</summary>
        public static bool MachinableTubeAutoToolingSync(IContext context, CamObjectType objectType, IEnumerable<IEntity> machinableTubes, TubeAutoToolingData settings, bool showProgress, ref IErrorMessageList errors)
        {
            return MachinableTubeAutoToolingSync(context, objectType, new List<IEntity>(machinableTubes), settings, showProgress, ref errors);
        }
    }
}
