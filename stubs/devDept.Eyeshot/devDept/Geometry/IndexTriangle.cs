// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A mesh triangle given by the indices of its three vertices.</summary>
    public class IndexTriangle : IndexLine
    {
        public IndexTriangle()
        {
        }

        public IndexTriangle(int v1, int v2, int v3)
            : base(v1, v2)
        {
            V3 = v3;
        }

        public int V3 { get; set; }

        /// <summary>The three vertex indices in order (V1, V2, V3).</summary>
        public int[] ToArray() => new[] { V1, V2, V3 };
    }
}
