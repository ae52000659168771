/*
 * Builds the letter B from two paths of straight segments that meet at the middle of the stem, and
 * adds them to Paths, upper half first.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
	public sealed class Windows1252CharModeler_B : Windows1252CharModeler
	{
		public Windows1252CharModeler_B(IStringModeler stringModeler) : base('B', stringModeler)
		{

		}

		protected internal override void GetSharpCurves()
		{
			// The upper bowl starts at the stem junction (10,50), runs right to x 60 and bulges
			// out to x 90 between y 60 and 90. It then returns along the top and down the stem to
			// its start.
			Path2D path2 = new Path2D(true);
			path2.Curves.Add(new Segment2D(new Point2D(10.0, 50.0), new Point2D(60.0, 50.0)));
			path2.Curves.Add(new Segment2D(new Point2D(60.0, 50.0), new Point2D(90.0, 60.0)));
			path2.Curves.Add(new Segment2D(new Point2D(90.0, 60.0), new Point2D(90.0, 90.0)));
			path2.Curves.Add(new Segment2D(new Point2D(90.0, 90.0), new Point2D(60.0, 100.0)));
			path2.Curves.Add(new Segment2D(new Point2D(60.0, 100.0), new Point2D(10.0, 100.0)));
			path2.Curves.Add(new Segment2D(new Point2D(10.0, 100.0), new Point2D(10.0, 50.0)));
			path2.UpdateCurves(true);
			Paths.Add(path2);

			// The lower stem runs from (10,50) to the baseline, then the lower bowl bulges out to
			// x 90 between y 10 and 40. It ends at (60,50), where the upper path's first segment
			// ends, so the two halves meet without a gap.
			Path2D path = new Path2D(true);
			path.Curves.Add(new Segment2D(new Point2D(10.0, 50.0), new Point2D(10.0, 0.0)));
			path.Curves.Add(new Segment2D(new Point2D(10.0, 0.0), new Point2D(60.0, 0.0)));
			path.Curves.Add(new Segment2D(new Point2D(60.0, 0.0), new Point2D(90.0, 10.0)));
			path.Curves.Add(new Segment2D(new Point2D(90.0, 10.0), new Point2D(90.0, 40.0)));
			path.Curves.Add(new Segment2D(new Point2D(90.0, 40.0), new Point2D(60.0, 50.0)));
			path.UpdateCurves(true);
			Paths.Add(path);
		}
	}
}
