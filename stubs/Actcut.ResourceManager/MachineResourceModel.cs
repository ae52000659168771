// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using Actcut.ResourceModel;

namespace Actcut.ResourceManager
{
    /// <summary>The resource model of a machine: its functionalities and its declared simple parameters.</summary>
    public class MachineResourceModel
    {
        public FunctionnalityList FunctionnalityList { get; } = new FunctionnalityList();
        public SimpleParameterList SimpleParameterList { get; } = new SimpleParameterList();
        public void SaveCustomization() { }
    }
}
