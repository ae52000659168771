// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>The answer to a nesting request: the nestings it created, deleted and changed.</summary>
    public interface IRemoteNestingResponse : IRemoteResponse
    {
        IEnumerable<int> CreatedNestingIdList { get; }

        IEnumerable<int> DeletedNestingIdList { get; }

        IEnumerable<int> ModifiedNestingIdList { get; }
    }
}
