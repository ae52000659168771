/*
 * Builds the straight-line outline of ';' as two separate paths: a short horizontal dash standing
 * in for the dot, and a bent tail below it.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode SEMICOLON character
	/// </summary>
	public sealed class Windows1252CharModeler_DotComma : Windows1252CharModeler
	{
		public Windows1252CharModeler_DotComma(IStringModeler stringModeler)
			: base(';', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			Path2D path2D2 = null;
			var path2D = new Path2D(true);

			path2D.Curves.Add(new Segment2D(new Point2D(52, 60), new Point2D(48, 60)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);

			path2D2 = new Path2D(true);
			// The tail drops from y 40 to y 20, then slants left to (40, 0); the two segments meet
			// at (50, 20), so the tail stays one unbroken stroke.
			path2D2.Curves.Add(new Segment2D(new Point2D(50, 40), new Point2D(50, 20)));
			path2D2.Curves.Add(new Segment2D(new Point2D(50, 20), new Point2D(40, 0)));
			path2D2.UpdateCurves(true);
			Paths.Add(path2D2);
		}
	}
}
