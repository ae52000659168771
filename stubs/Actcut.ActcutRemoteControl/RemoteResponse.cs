// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>The stand-in's answer: the status it is given, no message, and no nesting created, deleted or changed.</summary>
    internal class RemoteResponse : IRemoteNestingResponse
    {
        public RemoteResponse(RemoteStatus status)
        {
            Status = status;
        }

        public RemoteStatus Status { get; }

        public IErrorMessageList ErrorMessageList { get; } = new ErrorMessageList();

        public IEnumerable<int> CreatedNestingIdList { get; } = new List<int>();

        public IEnumerable<int> DeletedNestingIdList { get; } = new List<int>();

        public IEnumerable<int> ModifiedNestingIdList { get; } = new List<int>();
    }
}
