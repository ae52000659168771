// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    public interface ICut3DMachine : ICutMachine
    {
        /// <summary>The 4.1.1 tube manager's (040) access to the 3D machine's conditions and resource.</summary>
        ICut3DMachineInfo Cut3DMachineInfo { get; }
        Wpm.Implement.Manager.IEntityList ConditionEntityList { get; }
        ICut3DMachineResource GetCut3DMachineResource(bool readOnly);
        /// <summary>The 4.1.2 tube resource editor's (178) form.</summary>
        ICut3DMachineResource GetCut3DMachineResource();
    }
}
