// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    /// <summary>The model's kernel: its version and schema.</summary>
    public interface IKernel
    {
        IVersion Version { get; }
        object UnitSystem { get; }
        IEntityType GetEntityType(string key);
    }
}
