/*
 * Builds '>' as one path of two chained segments whose shared point (90, 50) forms the tip on the
 * right, halfway between y 0 and y 100.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode GREATER-THAN SIGN character
	/// </summary>
	public sealed class Windows1252CharModeler_GreaterThanSign : Windows1252CharModeler
	{
		public Windows1252CharModeler_GreaterThanSign(IStringModeler stringModeler)
			: base('>', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			var path2D = new Path2D(true);

			path2D.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(90, 50)));
			// This segment starts where the previous one ends, so the two strokes stay joined at
			// the tip.
			path2D.Curves.Add(new Segment2D(new Point2D(90, 50), new Point2D(10, 0)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);
		}
	}
}
