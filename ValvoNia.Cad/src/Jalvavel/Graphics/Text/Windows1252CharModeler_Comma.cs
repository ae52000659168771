/*
 * Defines the comma glyph as one path of two joined straight segments, added to the inherited
 * Paths collection.
 */
namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu przecinka.
	/// </summary>
	public sealed class Windows1252CharModeler_Comma : Windows1252CharModeler
	{
		public Windows1252CharModeler_Comma(IStringModeler stringModeler)
			: base(',', stringModeler)
		{
		}

		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);

			// Definicje znaku.
			curPath.Curves.Add(new Segment2D(new Point2D(50, 40), new Point2D(50, 20)));
			// Starts at (50,20), where the vertical stroke from (50,40) ends, so the tail slanting
			// left down to (40,0) stays in the same path.
			curPath.Curves.Add(new Segment2D(new Point2D(50, 20), new Point2D(40, 0)));
			curPath.UpdateCurves(true);

			// Aktualizacja ścieżki.
			Paths.Add(curPath);
		}
	}
}
