/*
 * Builds '9' as one unbroken path of five chained segments, each starting where the previous one
 * ended.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode DIGIT NINE character
	/// </summary>
	public sealed class Windows1252CharModeler_9 : Windows1252CharModeler
	{
		public Windows1252CharModeler_9(IStringModeler stringModeler)
			: base('9', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			var path2D = new Path2D(true);

			// Trace: bottom bar from (10, 0) to (90, 0), up the right side to (90, 100), left
			// across the top, down to (10, 50), then right to (90, 50), which closes the upper
			// loop against the right side.
			path2D.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(90, 0)));
			path2D.Curves.Add(new Segment2D(new Point2D(90, 0), new Point2D(90, 100)));
			path2D.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 100)));
			path2D.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 50)));
			path2D.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(90, 50)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);
		}
	}
}
