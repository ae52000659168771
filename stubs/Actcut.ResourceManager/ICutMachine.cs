// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    public interface ICutMachine
    {
        long Id { get; }
        string Name { get; }
        IEntity Entity { get; }
        /// <summary>The 4.1.3 wrappers' (042) name of the machine's entity.</summary>
        IEntity MachineEntity { get; }
        ARsc40.Techno Techno { get; }
        ICutMachineResource GetCutMachineResource(bool readOnly);
        /// <summary>The 4.1.3 wrapper's (042) form, without the read-only flag.</summary>
        ICutMachineResource GetCutMachineResource();
        IEntityList QualitySetEntityList { get; }
        IEntityList MaterialSetEntityList { get; }
        IEntityList ToolClassEntityList { get; }
        IEntityList AngleEntityList { get; }
        /// <summary>The 4.1.3 wrapper's (042) access to the machine's conditions.</summary>
        ICutMachineInfo CutMachineInfo { get; }
    }
}
