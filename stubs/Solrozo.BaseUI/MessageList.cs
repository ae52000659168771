// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Solrozo.NetKernel
{
    /// <summary>The messages an engine import reports.</summary>
    public class MessageList
    {
        public List<MessageListItem> Messages { get; } = new List<MessageListItem>();
    }
}
