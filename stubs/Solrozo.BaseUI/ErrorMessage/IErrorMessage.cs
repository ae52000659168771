// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.BaseUI.ErrorMessage
{
    /// <summary>One message an engine operation reports.</summary>
    public interface IErrorMessage
    {
        string Message { get; }
    }
}
