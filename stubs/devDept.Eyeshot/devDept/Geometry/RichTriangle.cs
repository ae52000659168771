// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A triangle with a texture coordinate at each corner (indices into the mesh texture coordinates).</summary>
    public class RichTriangle : IndexTriangle
    {
        public int T1 { get; set; }

        public int T2 { get; set; }

        public int T3 { get; set; }
    }
}
