// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.TubeNestingManager
{
    /// <summary>A tube nesting record of the model.</summary>
    internal class NestingTube : INestingTube
    {
        public NestingTube(IEntity nestingTubeEntity) { NestingTubeEntity = nestingTubeEntity; }
        public IEntity NestingTubeEntity { get; }
        public INestingTubeProperty NestingTubeProperty => null;
    }
}
