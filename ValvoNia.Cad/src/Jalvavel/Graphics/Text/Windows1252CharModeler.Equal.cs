/*
 * Builds '=' as two horizontal bars, each in its own path, so the bars are never joined into one
 * stroke.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;

using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Graphics.Text
{
	/// <summary>
	/// The Unicode EQUALS SIGN character
	/// </summary>
	public sealed class Windows1252CharModeler_Equal : Windows1252CharModeler
	{
		public Windows1252CharModeler_Equal(IStringModeler stringModeler)
			: base('=', stringModeler)
		{}

		protected internal override void GetSharpCurves()
		{
			Path2D path2D2 = null;
			var path2D = new Path2D(true);

			// Each bar spans x 30 to 70, which is 40 units wide and centred on x 50; the bars sit
			// at y 60 and y 40, 20 units apart.
			path2D.Curves.Add(new Segment2D(new Point2D(30, 60), new Point2D(70, 60)));
			path2D.UpdateCurves(true);
			Paths.Add(path2D);

			path2D2 = new Path2D(true);
			path2D2.Curves.Add(new Segment2D(new Point2D(30, 40), new Point2D(70, 40)));
			path2D2.UpdateCurves(true);
			Paths.Add(path2D2);
		}
	}
}
