// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Solid
    {
        /// <summary>A piece of a solid: planar faces, each given by its outer loop and then its holes.</summary>
        public class Portion : Entity
        {
            public Portion(LinearPath[][] faces, Color color)
            {
                Faces = faces;
                Color = color;
            }

            public LinearPath[][] Faces { get; set; }

            /// <summary>The corners of the faces' loops, each position once.</summary>
            public Point3D[] Vertices => Faces == null ? new Point3D[0] : Faces.SelectMany(f => f).SelectMany(l => l.Vertices)
                .GroupBy(p => new { p.X, p.Y, p.Z }).Select(g => g.First()).ToArray();

            public int FaceCount => Faces == null ? 0 : Faces.Length;

            /// <summary>The face's outer loop and its holes; the loops are kept exact, so the tolerance changes nothing.</summary>
            public void GetFace(int index, out LinearPath face, out LinearPath[] outlines, double tolerance)
            {
                LinearPath[] loops = Faces[index];
                face = loops.Length > 0 ? loops[0] : null;
                outlines = loops.Skip(1).ToArray();
            }

            public override void Regen(double chordalErr)
            {
                Point3D min, max;
                CurveMath.Box(Vertices, out min, out max);
                BoxMin = min;
                BoxMax = max;
            }
        }
    }
}
