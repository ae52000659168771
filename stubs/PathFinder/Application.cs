// Stand-in for PathFinder.Application of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace PathFinder
{
    public class Application
    {
        public bool Closed { get; private set; }

        public void Close()
        {
            Closed = true;
        }
    }
}
