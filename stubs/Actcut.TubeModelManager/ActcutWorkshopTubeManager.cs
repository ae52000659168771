// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>
    /// The workshop side of tube nestings: a nesting sent to the workshop is marked sent, a cut nesting restored goes back to
    /// nested (the status field chosen); the stand-in prints no workshop document.
    /// </summary>
    public class ActcutWorkshopTubeManager : IActcutWorkshopTubeManager
    {
        public const string StatusField = "_STATUS";

        public static IActcutWorkshopTubeManager Create() { return new ActcutWorkshopTubeManager(); }

        public void SendNestingTubeToWorkshop(ITransaction transaction, IEnumerable<IEntity> nestingTubes, BookNestingBarTubeData bookData, ProgressWorkerMessage progress, ref IErrorMessageList errors)
        {
            foreach (var nestingTube in nestingTubes)
            {
                nestingTube.SetFieldValue(StatusField, "SENT_TO_WORKSHOP");
                nestingTube.Save();
            }
        }

        public void RestoreToCutNestingTube(ITransaction transaction, IEntity cutNesting, RestoreNestingTubeStep step, object options, ref IErrorMessageList errors)
        {
            cutNesting.SetFieldValue(StatusField, "NESTED");
            cutNesting.Save();
        }
    }
}
