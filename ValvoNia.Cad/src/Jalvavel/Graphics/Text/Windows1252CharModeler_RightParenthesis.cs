/*
 * Defines the closing parenthesis glyph, which mirrors the opening one about x=50, as one path of
 * three chained segments added to the inherited Paths.
 */
namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu nawiasu okrągłego zamykającego.
	/// </summary>
	public sealed class Windows1252CharModeler_RightParenthesis : Windows1252CharModeler
	{
		public Windows1252CharModeler_RightParenthesis(IStringModeler stringModeler)
			: base(')', stringModeler)
		{
		}

		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);

			// Definicje znaku.
			curPath.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(70, 80)));
			// The vertical side at x=70 lies right of the ends at x=50; it mirrors the opening
			// bracket's x=30, since 50+20 replaces 50-20.
			curPath.Curves.Add(new Segment2D(new Point2D(70, 80), new Point2D(70, 20)));
			curPath.Curves.Add(new Segment2D(new Point2D(70, 20), new Point2D(50, 0)));
			curPath.UpdateCurves(true);

			// Aktualizacja ścieżki.
			Paths.Add(curPath);
		}
	}
}
