// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>The tube nestings a workshop send books.</summary>
    public class BookNestingBarTubeData
    {
        public BookNestingBarTubeData(IContext context, IEnumerable<IEntity> nestingTubes, bool bookOffcuts)
        {
            Context = context;
            NestingTubes = nestingTubes;
        }

        public IContext Context { get; }
        public IEnumerable<IEntity> NestingTubes { get; }
    }
}
