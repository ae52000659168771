/*
 * Builds '8' as two stacked boxes drawn as separate paths; the upper box is closed, running from
 * (10, 50) right, up, left and back down to its start.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode DIGIT EIGHT character
	/// </summary>
	public sealed class Windows1252CharModeler_8 : Windows1252CharModeler
	{
		public Windows1252CharModeler_8(IStringModeler stringModeler)
			: base('8', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			Path2D path2D2 = null;
			var path2D = new Path2D(true);

			path2D.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(90, 50)));
			path2D.Curves.Add(new Segment2D(new Point2D(90, 50), new Point2D(90, 100)));
			path2D.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 100)));
			path2D.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 50)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);

			path2D2 = new Path2D(true);
			// The lower path goes down, across the bottom and up to (90, 50) with no middle edge
			// of its own; the upper path's segment from (10, 50) to (90, 50) closes this box as
			// well.
			path2D2.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(10, 0)));
			path2D2.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(90, 0)));
			path2D2.Curves.Add(new Segment2D(new Point2D(90, 0), new Point2D(90, 50)));
			path2D2.UpdateCurves(true);
			Paths.Add(path2D2);
		}
	}
}
