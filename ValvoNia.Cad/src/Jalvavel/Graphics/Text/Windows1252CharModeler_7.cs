/*
 * Builds '7' as one path of two chained segments: a top bar from x 10 to x 90 at y 100, then a
 * diagonal from its right end down to the bottom left (10, 0).
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode DIGIT SEVEN character
	/// </summary>
	public sealed class Windows1252CharModeler_7 : Windows1252CharModeler
	{
		public Windows1252CharModeler_7(IStringModeler stringModeler)
			: base('7', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			var path2D = new Path2D(true);

			path2D.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(90, 100)));
			path2D.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 0)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);
		}
	}
}
