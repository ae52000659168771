// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A triangle with a normal at each corner (indices into the mesh normals).</summary>
    public class SmoothTriangle : IndexTriangle
    {
        public int N1 { get; set; }

        public int N2 { get; set; }

        public int N3 { get; set; }
    }
}
