// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    /// <summary>A field of an entity type, by key ("[SP__STATUS_DATE]" names the field SP__STATUS_DATE).</summary>
    public interface IExtendedField
    {
        string Key { get; }
    }
}
