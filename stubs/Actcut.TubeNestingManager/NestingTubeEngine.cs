// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Actcut.TubeNestingManager
{
    /// <summary>The tube nestings of a session: keeps the nesting records it is given, each once.</summary>
    public class NestingTubeEngine : INestingTubeEngine
    {
        private readonly List<INestingTube> nestingTubes = new List<INestingTube>();

        public static INestingTubeEngine Create() { return new NestingTubeEngine(); }

        public IContext Context { get; private set; }
        public IEnumerable<INestingTube> NestingTubeList => nestingTubes.ToList();

        public void Init(IContext context, IEntity nestingTubeEntity) { Context = context; }

        public void AddNestingTube(IEntity nestingTubeEntity, out string message)
        {
            message = null;
            if (nestingTubeEntity == null || nestingTubes.Any(n => n.NestingTubeEntity.Id == nestingTubeEntity.Id))
                return;
            nestingTubes.Add(new NestingTube(nestingTubeEntity));
        }
    }
}
