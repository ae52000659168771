// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.NestingManager
{
    /// <summary>A zone of a nesting, with its clamps.</summary>
    public interface IZone
    {
        void AddClamp(double position, bool isActive);
    }
}
