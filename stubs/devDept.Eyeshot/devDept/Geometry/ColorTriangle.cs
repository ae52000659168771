// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A triangle with a colour of its own.</summary>
    public class ColorTriangle : IndexTriangle
    {
        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }
    }
}
