// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>A task the engine runs (the form the 4.1.2 wrapper holds nesting sequencing tasks in).</summary>
    public interface ITask
    {
        bool Done { get; }
    }
}
