// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeNestingManager
{
    /// <summary>A tube nesting of the model and its properties.</summary>
    public interface INestingTube
    {
        INestingTubeProperty NestingTubeProperty { get; }
        Wpm.Implement.Manager.IEntity NestingTubeEntity { get; }
    }
}
