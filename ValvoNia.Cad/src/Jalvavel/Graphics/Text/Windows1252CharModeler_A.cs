/*
 * Builds the letter A from straight segments inside a cell whose x runs from 10 to 90 and y from 0
 * to 100, and adds them to the inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
	public sealed class Windows1252CharModeler_A : Windows1252CharModeler
	{
		public Windows1252CharModeler_A(IStringModeler stringModeler) : base('A', stringModeler)
		{

		}

		protected internal override void GetSharpCurves()
		{
			// The legs and apex form one chain: up the left side to y 60, peak at (50,100), down
			// the right side to the baseline.
			Path2D path2 = new Path2D(true);
			path2.Curves.Add(new Segment2D(new Point2D(10.0, 0.0), new Point2D(10.0, 60.0)));
			path2.Curves.Add(new Segment2D(new Point2D(10.0, 60.0), new Point2D(50.0, 100.0)));
			path2.Curves.Add(new Segment2D(new Point2D(50.0, 100.0), new Point2D(90.0, 60.0)));
			path2.Curves.Add(new Segment2D(new Point2D(90.0, 60.0), new Point2D(90.0, 0.0)));
			path2.UpdateCurves(true);
			Paths.Add(path2);

			// The crossbar is its own path, joining both legs at y 60, where the first path bends.
			Path2D path = new Path2D(true);
			path.Curves.Add(new Segment2D(new Point2D(10.0, 60.0), new Point2D(90.0, 60.0)));
			path.UpdateCurves(true);
			Paths.Add(path);
		}
	}
}
