/*
 * Builds ':' as two separate paths, each a single short horizontal dash standing in for a dot,
 * added to Paths from top to bottom.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode COLON character
	/// </summary>
	public sealed class Windows1252CharModeler_DoutbleDot : Windows1252CharModeler
	{
		public Windows1252CharModeler_DoutbleDot(IStringModeler stringModeler)
			: base(':', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			Path2D path2D2 = null;
			var path2D = new Path2D(true);

			path2D.Curves.Add(new Segment2D(new Point2D(52, 60), new Point2D(48, 60)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);

			path2D2 = new Path2D(true);
			// This dash has the same width as the upper one (x 48 to 52) but sits 20 units lower,
			// so both dashes stay centred on x 50.
			path2D2.Curves.Add(new Segment2D(new Point2D(52, 40), new Point2D(48, 40)));
			path2D2.UpdateCurves(true);
			Paths.Add(path2D2);
		}
	}
}
