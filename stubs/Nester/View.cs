// Stand-in for Nester.View of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace Nester
{
    // The document's view: the stand-in draws nothing.
    public class View
    {
        public void Refresh()
        {
        }
    }
}
