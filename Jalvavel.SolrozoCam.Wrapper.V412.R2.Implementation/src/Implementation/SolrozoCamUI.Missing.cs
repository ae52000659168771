// What the user interface's pieces use and no piece of this version holds; written from their callers.
using System;
using System.Collections.Generic;
using Actcut.ActcutRemoteControl;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Implement.Manager;
using SolrozoCAMConstants = Actcut.SolrozoCAMConstants.SolrozoCAMConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    // The engine's exit exception the remote request catches (no part holds it).
    internal class SolrozoCamRemoteExit : Exception
    {
        public SolrozoCamRemoteExit(string message) : base(message) { }
    }

    public partial class SolrozoCamUI
    {
        // Set by InitRemote once the engine was launched (whether or not it came up); Dispose closes the remote control only then.
        private bool _launchProcess;

        // Set when the engine's remote control reports it is connected (OnConnectedStatusEvent); WaitConnection waits for it.
        private bool _startProcessCut;

        // The doc viewer's killed flag, as 178 holds it at the same place (SendToDocViewer answers !killed); no piece sets it.
        private bool killed;

        // The drafter jobs' log formats and in-use messages (message texts empty; their texts did not come with the commit) and the
        // part's function field the part drafter compares before and after the edit (chosen).
        private const string READ_PART_FOR_DUCATI = "";
        private const string READ_OFFCUT_FOR_DUCATI = "";
        private const string READ_AGI_FOR_DUCATI = "";
        private const string READ_NESTING_FOR_DUCATI = "";
        private const string PART_USED_ON_DUCATI = "";
        private const string OFFCUT_USED_ON_DUCATI = "";
        private const string AGI_USED_ON_DUCATI = "";
        private const string IN_USE_POSTPROCESSOR = "";
        private const string IN_USE_OFFCUT = "";
        private const string IN_USE_AGI = "";
        private const string USAGE_ERROR = "";
        private const string PART_FUNCTION = "_FUNCTION";

        // The remote answers' task names (each its own name, chosen) and the time-out message (the exception's message).
        private static class StringConstant
        {
            internal const string EditChangeUserEvent = "EditChangeUserEvent";
            internal const string EditResourceParameterEvent = "EditResourceParameterEvent";
            internal const string EditResourceEvent = "EditResourceEvent";
            internal const string EditMachinablePartEvent = "EditMachinablePartEvent";
            internal const string EditOffcutEvent = "EditOffcutEvent";
            internal const string EditCreateNestingEvent = "EditCreateNestingEvent";
            internal const string EditNestingEvent = "EditNestingEvent";
            internal const string EditNestingResponse = "EditNestingResponse";
            internal const string EditMachinableTubeEvent = "EditMachinableTubeEvent";
            internal const string EditToolingResponse = "EditToolingResponse";
            internal const string TimeOutError = "{0}";
        }

        // The refused-call message (message text empty).
        private static class Language
        {
            internal const string HEADER_CURRENT_CALL_NOT_PERMIT = "";
        }

        // The engine's entity keys the path finder restores and edits by (the pieces' own literals: "NESTING" as SendToDocViewer
        // reads a nesting, "NESTING_TO_EDIT" as SendToPathFinder reads one to edit; chosen).
        private static class EntityKeys
        {
            internal const string Nesting = "NESTING";
            internal const string SequencedNesting = "NESTING_TO_EDIT";
        }

        // The 1D (tube) cut nesting record the tube nesting edit renames (chosen names).
        private static class NestingTLCut1DEntity
        {
            internal const string TableName = "_TLCUT1D_NESTING";
            internal const string NAME = "_NAME";
            internal const string TLSOLID_FILE_PART = "_TLSOLID_FILE_PART";
        }

        // The line marker the waiting log writes (chosen).
        private static class QARessource
        {
            internal const string LINE_9721 = "9721";
        }

        /// <summary>Whether the cutting machine is an RSC machine: no piece shows how it is told, so it throws.</summary>
        private bool IsRscMachine()
        {
            throw new NotImplementedException("SolrozoCamUI.IsRscMachine: no piece shows how an RSC machine is told");
        }

        /// <summary>The turret availability dialog: no piece shows it, so it throws.</summary>
        private bool ShowTurretAvailabilityDialog()
        {
            throw new NotImplementedException("SolrozoCamUI.ShowTurretAvailabilityDialog: no piece shows the dialog");
        }

        // Links the nestings the tube nesting edit created to their bar, as 4.1.1's twin does: each one gets the bar's guid in the
        // name field that SolrozoCamTubeManager.FindNestingTube finds a bar's nestings by.
        private void UpdateNestingGuid(NestingTubeEditResponse nestingTubeEditResponse, string barGuid)
        {
            IContext context = SolrozoCamHelper.ToContext(_solrozoCamContext.Context);
            foreach (int nestingId in nestingTubeEditResponse.CreatedNestingIdList)
            {
                IEntity nesting = context.EntityManager.GetEntity(nestingId, SolrozoCAMConstants.FAMILY_3DCELLNESTINGTUBE);
                if (nesting != null)
                {
                    nesting.SetFieldValue(SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_NAME, barGuid);
                    nesting.Save();
                }
            }
        }

        // The answers of the editors whose handlers no piece holds, handled as the pieces' handlers (EditResourceEvent): the
        // answer is shown and its awaited id released; a tube nesting edit's answer is kept as EditNestingNestingEvent keeps a
        // nesting edit's (OpenNestingTube reads it).
        private void EditResourceInfoEvent(IRemoteControlId id, IRemoteResponse response) => ShowAndRelease("EditResourceInfoEvent", id, response);
        private void Edit3DResourceInfoEvent(IRemoteControlId id, IRemoteResponse response) => ShowAndRelease("Edit3DResourceInfoEvent", id, response);
        private void Edit3DResourceEvent(IRemoteControlId id, IRemoteResponse response) => ShowAndRelease("Edit3DResourceEvent", id, response);
        private void Edit3DResourceParameterEvent(IRemoteControlId id, IRemoteResponse response) => ShowAndRelease("Edit3DResourceParameterEvent", id, response);
        private void Edit3DReferenceTubeEvent(IRemoteControlId id, IRemoteResponse response) => ShowAndRelease("Edit3DReferenceTubeEvent", id, response);

        private void EditNestingTubeEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse("EditNestingTubeEvent", id, response);
            if (response.Status == RemoteStatus.SUCCESS)
            {
                if (response is IRemoteNestingResponse cast)
                {
                    _nestingResponses[id] = cast;
                }
            }
            else if (response.Status == RemoteStatus.ERROR)
            {
                _nestingResponses[id] = null;
            }
            _artifactIds.TryRemove(id, out _);
        }

        private void ShowAndRelease(string task, IRemoteControlId id, IRemoteResponse response)
        {
            ShowResponse(task, id, response);
            _artifactIds.TryRemove(id, out _);
        }

        // The plates handed to the engine that SetMissingStockPlates adds back; no piece fills it.
        private List<StockPlate> ExportedStockPlates { get; } = new List<StockPlate>();

        // SendToDocViewer's scopes (the manager it sends through, and each sequenced nesting it runs before the send).
        private sealed class bd
        {
            public SolrozoCamUI vm;
            public SolrozoCamNestingManager nestingManager;
        }

        private sealed class be
        {
            public Wpm.Implement.Manager.IEntity nesting;
            public bd vn;

            // What is done with each sequenced nesting before the send: no piece shows it, so it throws.
            public void vo()
            {
                throw new NotImplementedException("SolrozoCamUI.SendToDocViewer: no piece shows what is done with each sequenced nesting");
            }
        }
    }
}
