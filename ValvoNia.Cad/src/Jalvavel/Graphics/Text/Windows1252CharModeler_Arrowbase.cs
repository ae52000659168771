/*
 * Builds the '@' glyph as one chain of seven straight segments, each starting where the previous
 * one ends, within x 10–90 and y 0–100, and adds it to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
	public sealed class Windows1252CharModeler_Arrowbase : Windows1252CharModeler
	{
		public Windows1252CharModeler_Arrowbase(IStringModeler stringModeler) : base('@', stringModeler)
		{

		}

		protected internal override void GetSharpCurves()
		{
			// The chain runs left along the bottom, up the left side, across the top and down the
			// right side to y 30. It then turns inward around the box from (30,30) to (30,70) and
			// ends on the right edge at (90,70).
			Path2D path = new Path2D(true);
			path.Curves.Add(new Segment2D(new Point2D(90.0, 0.0), new Point2D(10.0, 0.0)));
			path.Curves.Add(new Segment2D(new Point2D(10.0, 0.0), new Point2D(10.0, 100.0)));
			path.Curves.Add(new Segment2D(new Point2D(10.0, 100.0), new Point2D(90.0, 100.0)));
			path.Curves.Add(new Segment2D(new Point2D(90.0, 100.0), new Point2D(90.0, 30.0)));
			path.Curves.Add(new Segment2D(new Point2D(90.0, 30.0), new Point2D(30.0, 30.0)));
			path.Curves.Add(new Segment2D(new Point2D(30.0, 30.0), new Point2D(30.0, 70.0)));
			path.Curves.Add(new Segment2D(new Point2D(30.0, 70.0), new Point2D(90.0, 70.0)));
			path.UpdateCurves(true);
			Paths.Add(path);
		}
	}
}
