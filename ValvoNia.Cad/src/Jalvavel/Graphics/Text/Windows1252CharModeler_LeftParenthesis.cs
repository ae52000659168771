/*
 * Defines the opening parenthesis glyph as one path of three chained segments, registered under
 * '(' with the given string modeler and added to the inherited Paths.
 */
namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu nawiasu okrągłego otwierającego.
	/// </summary>
	public sealed class Windows1252CharModeler_LeftParenthesis : Windows1252CharModeler
	{
		public Windows1252CharModeler_LeftParenthesis(IStringModeler stringModeler)
			: base('(', stringModeler)
		{
		}

		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);

			// Definicje znaku.
			curPath.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(30, 80)));
			// The vertical side at x=30 lies left of the top and bottom ends at x=50, which gives
			// the bracket its bulge to the left.
			curPath.Curves.Add(new Segment2D(new Point2D(30, 80), new Point2D(30, 20)));
			curPath.Curves.Add(new Segment2D(new Point2D(30, 20), new Point2D(50, 0)));
			curPath.UpdateCurves(true);

			// Aktualizacja ścieżki.
			Paths.Add(curPath);
		}
	}
}
