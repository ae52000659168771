/*
 * Defines the apostrophe glyph as one path: a short vertical stroke near the top of the grid,
 * followed by a tail to the left.
 */
namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu apostrofu.
	/// </summary>
	public sealed class Windows1252CharModeler_Quote : Windows1252CharModeler
	{
		public Windows1252CharModeler_Quote(IStringModeler stringModeler)
			: base('\'', stringModeler)
		{
		}

		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);

			// Definicje znaku.
			curPath.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(50, 80)));
			// Begins at (50,80), the end of the first segment, so the tail down to (40,70)
			// continues the same path.
			curPath.Curves.Add(new Segment2D(new Point2D(50, 80), new Point2D(40, 70)));

			// Aktualizacja ścieżki.
			curPath.UpdateCurves(true);
			Paths.Add(curPath);
		}
	}
}
