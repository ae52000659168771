/*
 * Draws the letter C as one chain of seven straight segments with bevelled corners, within x 10–90
 * and y 0–100, and adds it to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
	public sealed class Windows1252CharModeler_C : Windows1252CharModeler
	{
		public Windows1252CharModeler_C(IStringModeler stringModeler) : base('C', stringModeler)
		{

		}

		protected internal override void GetSharpCurves()
		{
			// The chain starts at the lower tip (90,30), runs along the bottom, up the left side
			// from y 30 to 70 and over the top to (90,70). Nothing is drawn on the right side
			// between y 30 and 70, which leaves the opening.
			Path2D path = new Path2D(true);
			path.Curves.Add(new Segment2D(new Point2D(90.0, 30.0), new Point2D(60.0, 0.0)));
			path.Curves.Add(new Segment2D(new Point2D(60.0, 0.0), new Point2D(40.0, 0.0)));
			path.Curves.Add(new Segment2D(new Point2D(40.0, 0.0), new Point2D(10.0, 30.0)));
			path.Curves.Add(new Segment2D(new Point2D(10.0, 30.0), new Point2D(10.0, 70.0)));
			path.Curves.Add(new Segment2D(new Point2D(10.0, 70.0), new Point2D(40.0, 100.0)));
			path.Curves.Add(new Segment2D(new Point2D(40.0, 100.0), new Point2D(60.0, 100.0)));
			path.Curves.Add(new Segment2D(new Point2D(60.0, 100.0), new Point2D(90.0, 70.0)));
			path.UpdateCurves(true);
			Paths.Add(path);
		}
	}
}
