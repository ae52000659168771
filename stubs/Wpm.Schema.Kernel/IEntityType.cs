// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Schema.Kernel
{
    /// <summary>An entity type of the schema: its key (such as _STOCK) and name.</summary>
    public interface IEntityType
    {
        string Key { get; }
        string Name { get; }
        IExtendedEntityType ExtendedEntityType { get; }
    }
}
