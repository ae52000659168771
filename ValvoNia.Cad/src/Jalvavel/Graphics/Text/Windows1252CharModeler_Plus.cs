/*
 * Defines the plus glyph as two separate single-segment paths, one vertical and one horizontal
 * stroke, both added to the inherited Paths.
 */
namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu plusa.
	/// </summary>
	public sealed class Windows1252CharModeler_Plus : Windows1252CharModeler
	{
		public Windows1252CharModeler_Plus(IStringModeler stringModeler)
			: base('+', stringModeler)
		{
		}

		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);
			Path2D curPath2 = default(Path2D);

			// Definicje znaku i aktualizacja ścieżek.
			curPath.Curves.Add(new Segment2D(new Point2D(50, 80), new Point2D(50, 20)));
			curPath.UpdateCurves(true);
			Paths.Add(curPath);

			// Gets its own path because the horizontal stroke from (20,50) to (80,50) crosses the
			// vertical one at (50,50) instead of starting at its end point (50,20).
			curPath2 = new Path2D(true);
			curPath2.Curves.Add(new Segment2D(new Point2D(20, 50), new Point2D(80, 50)));
			curPath2.UpdateCurves(true);
			Paths.Add(curPath2);
		}
	}
}
