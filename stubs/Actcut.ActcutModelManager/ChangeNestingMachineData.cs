// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>What a change of cutting machine of nestings takes: the material, its cutting condition and the new machine.</summary>
    public class ChangeNestingMachineData
    {
        public ChangeNestingMachineData(IContext context, IEntity materialEntity, IEntity conditionEntity)
        {
            Context = context;
            MaterialEntity = materialEntity;
            ConditionEntity = conditionEntity;
        }

        public IContext Context { get; }
        public IEntity MaterialEntity { get; }
        public IEntity ConditionEntity { get; }
        public long CutMachineId { get; set; }
    }
}
