// Stand-in for ActCut.point of the CAM program's geometry objects library (no registry serves it); only the members the project
// calls. It keeps what it is given.
namespace ActCut
{
    public class point
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
