namespace Jalvavel.Graphics.Text
{
	using ValvoNia.Cad.Geometry.Geometry2D;

	/// <summary>
	/// Zdefiniowanie kształtu kropki.
	/// </summary>
	public sealed class Windows1252CharModeler_Dot : Windows1252CharModeler
	{
		public Windows1252CharModeler_Dot(IStringModeler stringModeler)
			: base('.', stringModeler)
		{
		}

		/// <summary>
		/// The dot is a 4-unit segment on the baseline, x = 48..52, centred on x = 50, so it stays
		/// visible as line geometry.
		/// </summary>
		protected internal override void GetSharpCurves()
		{
			// Deklaracje kształtów znaku.
			Path2D curPath = new Path2D(true);

			// Definicje znaku.
			curPath.Curves.Add(new Segment2D(new Point2D(52, 0), new Point2D(48, 0)));
			curPath.UpdateCurves(true);

			// Aktualizacja ścieżki.
			Paths.Add(curPath);
		}
	}
}
