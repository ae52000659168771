/*
 * Defines the asterisk glyph as four single-segment paths, each added to the inherited Paths in
 * turn: a horizontal bar through (50,50), a spoke going up and two spokes going down.
 */
namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu gwiazdki.
	/// </summary>
	public sealed class Windows1252CharModeler_Star : Windows1252CharModeler
	{
		public Windows1252CharModeler_Star(IStringModeler stringModeler)
			: base('*', stringModeler)
		{
		}

		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);
			Path2D curPath2 = default(Path2D);
			Path2D curPath3 = default(Path2D);
			Path2D curPath4 = default(Path2D);

			// Definicje znaku i aktualizacja ścieżek.
			curPath.Curves.Add(new Segment2D(new Point2D(20, 50), new Point2D(80, 50)));
			curPath.UpdateCurves(true);
			Paths.Add(curPath);

			curPath2 = new Path2D(true);
			curPath2.Curves.Add(new Segment2D(new Point2D(50, 90), new Point2D(50, 50)));
			curPath2.UpdateCurves(true);
			Paths.Add(curPath2);

			// The spokes get their own paths because each one starts at the shared centre (50,50)
			// instead of chaining end to start; this one runs down and left to (30,20).
			curPath3 = new Path2D(true);
			curPath3.Curves.Add(new Segment2D(new Point2D(50, 50), new Point2D(30, 20)));
			curPath3.UpdateCurves(true);
			Paths.Add(curPath3);

			// Mirrors the previous spoke about x=50 and ends at (70,20).
			curPath4 = new Path2D(true);
			curPath4.Curves.Add(new Segment2D(new Point2D(50, 50), new Point2D(70, 20)));
			curPath4.UpdateCurves(true);
			Paths.Add(curPath4);
		}
	}
}
