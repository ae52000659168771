// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>
    /// The remote control. No engine runs here: Init answers connected, and each request gets a new id and, a moment later
    /// (after the caller has noted the id), a success answer by its event, as an editor closed without a change.
    /// </summary>
    public class RemoteControl : IRemoteControl
    {
        // The engine's process; none is started here.
        private Process _remoteProcess;

        // How long the stand-in takes to answer, so that the caller notes the request's id first.
        private const int AnswerDelay = 200;

        public event ConnectedStatusEventHandler OnConnectedStatusEvent;
        public event RemoteResponseEventHandler OnChangeUserEvent;
        public event RemoteResponseEventHandler OnEditResourceParameterEvent;
        public event RemoteResponseEventHandler OnEditResourceEvent;
        public event RemoteResponseEventHandler OnEditResourceInfoEvent;
        public event RemoteResponseEventHandler OnEditMachinablePartEvent;
        public event RemoteResponseEventHandler OnEditOffcutEvent;
        public event RemoteResponseEventHandler OnCreateNestingEvent;
        public event RemoteResponseEventHandler OnEditNestingEvent;
        public event RemoteResponseEventHandler OnEditToolingNestingEvent;
        public event RemoteResponseEventHandler OnSequenceNestingEvent;
        public event RemoteResponseEventHandler OnEditSequencedNestingEvent;
        public event RemoteResponseEventHandler OnEditReferenceTubeEvent;
        public event RemoteResponseEventHandler OnEditNestingTubeEvent;
        public event RemoteResponseEventHandler OnEditMachinableTubeEvent;
        public event RemoteResponseEventHandler OnEdit3DResourceParameterEvent;
        public event RemoteResponseEventHandler OnEdit3DResourceInfoEvent;
        public event RemoteResponseEventHandler OnEdit3DResourceEvent;

        public bool Init(IContext context, string binPath, IRemoteControlParamList paramList, ref string errorMessage)
        {
            Task.Delay(AnswerDelay).ContinueWith(t => OnConnectedStatusEvent?.Invoke());
            return true;
        }

        public void Close()
        {
            _remoteProcess = null;
        }

        // A new request: its id now, its success answer a moment later by the given event.
        private IRemoteControlId Answer(System.Func<RemoteResponseEventHandler> handler)
        {
            var id = new RemoteControlId();
            Task.Delay(AnswerDelay).ContinueWith(t => handler()?.Invoke(id, new RemoteResponse(RemoteStatus.SUCCESS)));
            return id;
        }

        // A request that reports no message: a new empty list.
        private IRemoteControlId Answer(System.Func<RemoteResponseEventHandler> handler, out IErrorMessageList errorMessageList)
        {
            errorMessageList = new ErrorMessageList();
            return Answer(handler);
        }

        // A request that adds its messages to the caller's list (none here): the list is kept, or made when there is none.
        private IRemoteControlId AnswerInto(System.Func<RemoteResponseEventHandler> handler, ref IErrorMessageList errorMessageList)
        {
            if (errorMessageList == null)
            {
                errorMessageList = new ErrorMessageList();
            }
            return Answer(handler);
        }

        public IRemoteControlId ChangeUser(int userId, out IErrorMessageList errorMessageList) => Answer(() => OnChangeUserEvent, out errorMessageList);

        public IRemoteControlId EditMachinablePart(IEntity part, out IErrorMessageList errorMessageList) => Answer(() => OnEditMachinablePartEvent, out errorMessageList);

        public IRemoteControlId EditOffcut(IEntity offcut, out IErrorMessageList errorMessageList) => Answer(() => OnEditOffcutEvent, out errorMessageList);

        public IRemoteControlId EditToolingNesting(IEntity nesting, out IErrorMessageList errorMessageList) => Answer(() => OnEditToolingNestingEvent, out errorMessageList);

        public IRemoteControlId CreateNesting(RemoteCreateNestingData data, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnCreateNestingEvent, ref errorMessageList);

        public IRemoteControlId EditNesting(RemoteEditNestingData data, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnEditNestingEvent, ref errorMessageList);

        public IRemoteControlId SequenceNesting(IEntity nesting, out IErrorMessageList errorMessageList) => Answer(() => OnSequenceNestingEvent, out errorMessageList);

        public IRemoteControlId EditSequencedNesting(IEntity nesting, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnEditSequencedNestingEvent, ref errorMessageList);

        public IRemoteControlId EditResourceParameter(IEntity machine, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnEditResourceParameterEvent, ref errorMessageList);

        public IRemoteControlId EditResource(IEntity machine, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnEditResourceEvent, ref errorMessageList);

        public IRemoteControlId EditResource3DParameters(IEntity machine, out IErrorMessageList errorMessageList) => Answer(() => OnEdit3DResourceParameterEvent, out errorMessageList);

        public IRemoteControlId EditResource3DInfo(IEntity machine, out IErrorMessageList errorMessageList) => Answer(() => OnEdit3DResourceInfoEvent, out errorMessageList);

        public IRemoteControlId EditResource3D(IEntity machine, out IErrorMessageList errorMessageList) => Answer(() => OnEdit3DResourceEvent, out errorMessageList);

        public IRemoteControlId EditReferenceTube(IEntity tube, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnEditReferenceTubeEvent, ref errorMessageList);

        public IRemoteControlId EditNestingTube(IEntity nesting, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnEditNestingTubeEvent, ref errorMessageList);

        public IRemoteControlId EditNesting(IRemoteEditNestingData data, ref IErrorMessageList errorMessageList) => AnswerInto(() => OnEditNestingEvent, ref errorMessageList);

        /// <summary>The engine's answers to the login and setting messages, not yet read by the caller.</summary>
        public List<IRemoteResponse> PendingResponses { get; } = new List<IRemoteResponse>();

        /// <summary>The engine takes the login: a success answer is queued a moment later.</summary>
        public void SendLogin(string userName, string hashedPassword) => Queue();

        /// <summary>The engine takes the setting change: a success answer is queued a moment later.</summary>
        public void SendSettingChange(OptionsRequest request) => Queue();

        private void Queue()
        {
            Task.Delay(AnswerDelay).ContinueWith(t => { lock (PendingResponses) PendingResponses.Add(new RemoteResponse(RemoteStatus.SUCCESS)); });
        }
    }
}
