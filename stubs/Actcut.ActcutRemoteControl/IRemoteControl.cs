// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>The engine's remote control: it opens the engine's editors on the wrapper's entities and answers each request by an event.</summary>
    public interface IRemoteControl
    {
        event ConnectedStatusEventHandler OnConnectedStatusEvent;
        event RemoteResponseEventHandler OnChangeUserEvent;
        event RemoteResponseEventHandler OnEditResourceParameterEvent;
        event RemoteResponseEventHandler OnEditResourceEvent;
        event RemoteResponseEventHandler OnEditResourceInfoEvent;
        event RemoteResponseEventHandler OnEditMachinablePartEvent;
        event RemoteResponseEventHandler OnEditOffcutEvent;
        event RemoteResponseEventHandler OnCreateNestingEvent;
        event RemoteResponseEventHandler OnEditNestingEvent;
        event RemoteResponseEventHandler OnEditToolingNestingEvent;
        event RemoteResponseEventHandler OnSequenceNestingEvent;
        event RemoteResponseEventHandler OnEditSequencedNestingEvent;
        event RemoteResponseEventHandler OnEditReferenceTubeEvent;
        event RemoteResponseEventHandler OnEditNestingTubeEvent;
        event RemoteResponseEventHandler OnEditMachinableTubeEvent;
        event RemoteResponseEventHandler OnEdit3DResourceParameterEvent;
        event RemoteResponseEventHandler OnEdit3DResourceInfoEvent;
        event RemoteResponseEventHandler OnEdit3DResourceEvent;

        /// <summary>Starts the engine from its folder with the start parameters; false with a message when it cannot.</summary>
        bool Init(IContext context, string binPath, IRemoteControlParamList paramList, ref string errorMessage);

        void Close();

        IRemoteControlId ChangeUser(int userId, out IErrorMessageList errorMessageList);

        IRemoteControlId EditMachinablePart(IEntity part, out IErrorMessageList errorMessageList);

        IRemoteControlId EditOffcut(IEntity offcut, out IErrorMessageList errorMessageList);

        IRemoteControlId EditToolingNesting(IEntity nesting, out IErrorMessageList errorMessageList);

        IRemoteControlId CreateNesting(RemoteCreateNestingData data, ref IErrorMessageList errorMessageList);

        IRemoteControlId EditNesting(RemoteEditNestingData data, ref IErrorMessageList errorMessageList);

        IRemoteControlId SequenceNesting(IEntity nesting, out IErrorMessageList errorMessageList);

        IRemoteControlId EditSequencedNesting(IEntity nesting, ref IErrorMessageList errorMessageList);

        IRemoteControlId EditResourceParameter(IEntity machine, ref IErrorMessageList errorMessageList);

        IRemoteControlId EditResource(IEntity machine, ref IErrorMessageList errorMessageList);

        IRemoteControlId EditResource3DParameters(IEntity machine, out IErrorMessageList errorMessageList);

        IRemoteControlId EditResource3DInfo(IEntity machine, out IErrorMessageList errorMessageList);

        IRemoteControlId EditResource3D(IEntity machine, out IErrorMessageList errorMessageList);

        IRemoteControlId EditReferenceTube(IEntity tube, ref IErrorMessageList errorMessageList);

        IRemoteControlId EditNestingTube(IEntity nesting, ref IErrorMessageList errorMessageList);

        // The 4.1.2 R1 wrapper's forms: a nesting edit request by its interface, the login and setting messages, and the
        // answers not yet read.
        IRemoteControlId EditNesting(IRemoteEditNestingData data, ref IErrorMessageList errorMessageList);

        void SendLogin(string userName, string hashedPassword);

        void SendSettingChange(OptionsRequest request);

        List<IRemoteResponse> PendingResponses { get; }
    }
}
