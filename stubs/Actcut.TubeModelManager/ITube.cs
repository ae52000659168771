// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>A reference tube of the model (its full name is the tube records' entity type).</summary>
    public interface ITube
    {
    }
}
