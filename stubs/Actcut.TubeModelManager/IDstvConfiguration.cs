// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>How DSTV files are read into tubes (the stand-in reads none).</summary>
    public interface IDstvConfiguration
    {
        string Name { get; }
    }
}
