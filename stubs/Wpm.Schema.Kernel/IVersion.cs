// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    /// <summary>The kernel's version, as text ("4.0.1").</summary>
    public interface IVersion
    {
        string StringVersion { get; }
    }
}
