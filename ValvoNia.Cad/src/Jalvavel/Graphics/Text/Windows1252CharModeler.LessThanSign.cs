/*
 * Builds '<' as the mirror of the greater-than shape: one path from the top right (90, 100) to the
 * tip at (10, 50) and back out to the bottom right (90, 0).
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode LESS-THAN SIGN character
	/// </summary>
	public sealed class Windows1252CharModeler_LessThanSign : Windows1252CharModeler
	{
		public Windows1252CharModeler_LessThanSign(IStringModeler stringModeler)
			: base('<', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			var path2D = new Path2D(true);

			path2D.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 50)));
			// This segment starts at the previous segment's end point, so the path stays unbroken.
			path2D.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(90, 0)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);
		}
	}
}
