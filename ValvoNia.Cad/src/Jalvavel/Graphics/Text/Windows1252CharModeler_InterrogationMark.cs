/*
 * Builds the question mark from two paths, a hook of seven chained segments and a short segment
 * for the dot, and adds them to Paths in that order.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
	public sealed class Windows1252CharModeler_InterrogationMark : Windows1252CharModeler
	{
		public Windows1252CharModeler_InterrogationMark(IStringModeler stringModeler) : base('?', stringModeler)
		{

		}

		protected internal override void GetSharpCurves()
		{
			// The hook rises from (10,60) over a flat top between x 40 and 60 and comes down the
			// right side to (90,60). It then slants in to the centre line x 50 and drops to y 20.
			Path2D path2 = new Path2D(true);
			path2.Curves.Add(new Segment2D(new Point2D(10.0, 60.0), new Point2D(10.0, 80.0)));
			path2.Curves.Add(new Segment2D(new Point2D(10.0, 80.0), new Point2D(40.0, 100.0)));
			path2.Curves.Add(new Segment2D(new Point2D(40.0, 100.0), new Point2D(60.0, 100.0)));
			path2.Curves.Add(new Segment2D(new Point2D(60.0, 100.0), new Point2D(90.0, 80.0)));
			path2.Curves.Add(new Segment2D(new Point2D(90.0, 80.0), new Point2D(90.0, 60.0)));
			path2.Curves.Add(new Segment2D(new Point2D(90.0, 60.0), new Point2D(50.0, 40.0)));
			path2.Curves.Add(new Segment2D(new Point2D(50.0, 40.0), new Point2D(50.0, 20.0)));
			path2.UpdateCurves(true);
			Paths.Add(path2);

			Path2D path = new Path2D(true);
			// The dot is one horizontal segment 4 units long, from x 52 to 48 on the baseline,
			// centred on x 50 below the hook's end, with a gap of 20 units between them.
			path.Curves.Add(new Segment2D(new Point2D(52.0, 0.0), new Point2D(48.0, 0.0)));
			path.UpdateCurves(true);
			Paths.Add(path);
		}
	}
}
