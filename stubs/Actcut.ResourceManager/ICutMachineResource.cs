// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    public interface ICutMachineResource : IMachine
    {
        MachineResourceModel MachineResourceModel { get; }
        Evacuation Evacuation { get; }
        object GetSimpleParameterValue(string key);
        void SetSimpleParameterValue(string key, object value);
        bool SimpleParameterExist(string key);
        object GetParameterValue(string key, IEntity mainEntity, IEntity entity);
        object GetParameterValue(string key, IEntity mainEntity, IEntity entity, IEntity toolClassEntity, IEntity angleEntity);
        void Save();
    }
}
