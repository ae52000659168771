// Stand-in for Drafter.Contours of the CAM program's drafter (part drawing and tooling) automation API (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it draws nothing.
using System.Collections.Generic;

namespace Drafter
{
    public class Contours : List<IContour>
    {
        public void Add(IContour contour, object key) => Add(contour);

        public void RemoveAll() => Clear();
    }
}
