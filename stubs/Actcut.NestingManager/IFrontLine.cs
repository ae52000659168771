// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.NestingManager
{
    /// <summary>A front line of a nesting: the points it runs through.</summary>
    public interface IFrontLine
    {
        void AddPoint(double x, double y, bool cut);
    }
}
