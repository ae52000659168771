// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A nesting's properties: the cutting machine entity it is for.</summary>
    public class NestingProperty : INestingProperty
    {
        public NestingProperty(IEntity cutMachineEntity) { CutMachineEntity = cutMachineEntity; }
        public IEntity CutMachineEntity { get; }
    }
}
