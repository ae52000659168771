// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using devDept.Geometry;
using System.Drawing;

namespace devDept.Eyeshot
{
    /// <summary>A viewport decoration; the stand-in keeps only whether it is shown.</summary>
    public class Grid
    {
        public bool Visible { get; set; } = true;

        public bool AlwaysBehind { get; set; }

        public bool AutoSize { get; set; }

        public Color ColorAxisX { get; set; } = Color.Red;

        public Color ColorAxisY { get; set; } = Color.Green;

        public Color LineColor { get; set; } = Color.Gray;

        public Color MajorLineColor { get; set; } = Color.DimGray;

        public int MajorLinesEvery { get; set; } = 10;

        public Point3D Min { get; set; } = new Point3D(-100, -100);

        public Point3D Max { get; set; } = new Point3D(100, 100);

        public Plane Plane { get; set; } = Plane.XY;

        public double Step { get; set; } = 10;
    }
}
