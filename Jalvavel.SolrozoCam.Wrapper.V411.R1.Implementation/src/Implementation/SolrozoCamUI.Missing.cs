using Actcut.ActcutRemoteControl;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Written piece (no piece declares them): the fields the request wait (SolrozoCamUI.Core) and the nesting edit
    /// (SolrozoCamUI.UpdateNestingOnNestingFileChange) read, the start parameters' group name, the tooling nesting handler and the tube edit's guid update
    /// (SolrozoCamUI.OpenDrafterTube). Nothing in the pieces counts runtime up, cancels ErrorTokenSource or fills
    /// dictSolidIndentifierByRemoteId.
    /// </summary>
    public partial class SolrozoCamUI
    {
        // The seconds a request has been waited on; the wait resets it.
        private int runtime;

        // Cancels a request wait.
        private CancellationTokenSource ErrorTokenSource = new CancellationTokenSource();

        // The solid identifier a request was sent for, by the request's id (the nesting edit waits longer for these).
        private Dictionary<IRemoteControlId, object> dictSolidIndentifierByRemoteId = new Dictionary<IRemoteControlId, object>();

        // The group of the remote control's start parameters (unit, language); its value did not come with the commit.
        private static string GROUP_PARAM => throw new NotSupportedException("SolrozoCamUI.GROUP_PARAM: its value did not come with the commit");

        // The tooling nesting editor's answer, handled as the other editors' answers are (SolrozoCamUI.Core).
        private void HandleOnEditToolingNestingEvent(IRemoteControlId id, IRemoteResponse response)
        {
            LogResponse("EditToolingNesting", id, response);
            _dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
        }

        // Links the nestings the tube nesting edit created to their bar: each one gets the bar's guid in the field that
        // SolrozoCamTubeManager.FindNestingTube finds a bar's nestings by.
        private void UpdateNestingGuid(NestingTubeEditResponse nestingTubeEditResponse, string barGuid)
        {
            Wpm.Implement.Manager.IContext context = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context);
            foreach (int nestingId in nestingTubeEditResponse.CreatedNestingIdList)
            {
                Wpm.Implement.Manager.IEntity nesting = context.EntityManager.GetEntity(nestingId, bx.yx(21644));
                if (nesting != null)
                {
                    nesting.SetFieldValue(bx.yx(21601), barGuid);
                    nesting.Save();
                }
            }
        }
    }
}
