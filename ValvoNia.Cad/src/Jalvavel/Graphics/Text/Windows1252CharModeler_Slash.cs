namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu ukośnika.
	/// </summary>
	public sealed class Windows1252CharModeler_Slash : Windows1252CharModeler
	{
		public Windows1252CharModeler_Slash(IStringModeler stringModeler)
			: base('/', stringModeler)
		{
		}

		/// <summary>
		/// This is one diagonal from the top right (70, 100) to the baseline at (30, 0). Its
		/// midpoint is (50, 50), so the slash is centred in the cell.
		/// </summary>
		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);

			// Definicje znaku.
			curPath.Curves.Add(new Segment2D(new Point2D(70, 100), new Point2D(30, 0)));
			curPath.UpdateCurves(true);

			// Aktualizacja ścieżki.
			Paths.Add(curPath);
		}
	}
}
