// Stand-in for Drafter.Application of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
namespace Drafter
{
    public class Application
    {
        // The macros run, by file name.
        public System.Collections.Generic.List<string> Macros { get; } = new System.Collections.Generic.List<string>();

        public bool Closed { get; private set; }

        public void RunMacro(string fileName) => Macros.Add(fileName);

        public void Close() => Closed = true;

        public ActCut.point NewPoint(double x, double y) => new ActCut.point { X = x, Y = y };
    }
}
