// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A line given by the indices of its two vertices.</summary>
    public class IndexLine
    {
        public IndexLine()
        {
        }

        public IndexLine(int v1, int v2)
        {
            V1 = v1;
            V2 = v2;
        }

        public int V1 { get; set; }

        public int V2 { get; set; }
    }
}
