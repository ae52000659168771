namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu minusa.
	/// </summary>
	public sealed class Windows1252CharModeler_Minus : Windows1252CharModeler
	{
		public Windows1252CharModeler_Minus(IStringModeler stringModeler)
			: base('-', stringModeler)
		{
		}

		/// <summary>
		/// This is a single 40-unit bar at mid-height y = 50, centred on x = 50 (30..70), drawn
		/// right to left.
		/// </summary>
		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);

			// Definicje znaku.
			curPath.Curves.Add(new Segment2D(new Point2D(70, 50), new Point2D(30, 50)));

			// Aktualizacja ścieżki.
			curPath.UpdateCurves(true);
			Paths.Add(curPath);
		}
	}
}
