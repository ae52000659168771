// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.TubeNestingManager
{
    public interface INestingTubeEngine
    {
        IEnumerable<INestingTube> NestingTubeList { get; }
        void Init(IContext context, IEntity nestingTubeEntity);
        void AddNestingTube(IEntity nestingTubeEntity, out string message);
    }
}
