/*
 * Builds the character '4' as one path of three connected segments and adds it to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_4 : Windows1252CharModeler
    {
        public Windows1252CharModeler_4(IStringModeler stringModeler) : base('4', stringModeler) { }

        protected internal override void GetSharpCurves()
        {
            var path1 = new Path2D(true);
            // The path starts at the right end of the crossbar at height 30, runs left, then goes
            // diagonally up to (70, 100), and the stem then drops to the baseline.
            path1.Curves.Add(new Segment2D(new Point2D(90, 30), new Point2D(10, 30)));
            path1.Curves.Add(new Segment2D(new Point2D(10, 30), new Point2D(70, 100)));
            path1.Curves.Add(new Segment2D(new Point2D(70, 100), new Point2D(70, 0)));
            path1.UpdateCurves(true);
            Paths.Add(path1);
        }
    }
}
