// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.NetKernel
{
    /// <summary>One message an engine import reports.</summary>
    public class MessageListItem
    {
        public string Content { get; set; }
    }
}
