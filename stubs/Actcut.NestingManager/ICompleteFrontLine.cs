// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.NestingManager
{
    /// <summary>The whole front path of a nesting: the points of all its front lines.</summary>
    public interface ICompleteFrontLine
    {
        void AddPoint(double x, double y);
    }
}
