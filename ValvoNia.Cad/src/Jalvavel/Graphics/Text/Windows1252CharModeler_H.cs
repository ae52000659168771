/*
 * Builds the letter H from three separate single-segment paths. Each path is finished with
 * UpdateCurves and added to the inherited Paths collection in order: left stem, crossbar, right
 * stem.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text;

/// <summary>
/// Модель символа Windows1252 H
/// </summary>
public sealed class Windows1252CharModeler_H : Windows1252CharModeler
{
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="stringModeler">модель строки</param>
    public Windows1252CharModeler_H(
        IStringModeler? stringModeler) : base('H', stringModeler)
    {
    }


    /// <summary>
    /// Получить криволинейные формы
    /// </summary>
    protected internal override void GetSharpCurves()
    {
        // The left stem runs along x=10 from y=100 down to y=0.
        var path = new Path2D(true);
        // Точка 1-2
        path.Curves.Add(new Segment2D(new Point2D(10, 100),
            new Point2D(10, 0)));
        path.UpdateCurves(true);
        Paths.Add(path);
        // The crossbar at y=50 spans x=10 to x=90, so its ends touch both stems without belonging
        // to either stem's path.
        var path1 = new Path2D(true);
        // Точка 3-4
        path1.Curves.Add(new Segment2D(new Point2D(10, 50),
            new Point2D(90, 50)));
        path1.UpdateCurves(true);
        Paths.Add(path1);
        // The right stem runs along x=90 in the same direction as the left stem, from y=100 to
        // y=0.
        var path2 = new Path2D(true);
        // Точка 5-6
        path2.Curves.Add(new Segment2D(new Point2D(90, 100),
            new Point2D(90, 0)));
        path2.UpdateCurves(true);
        Paths.Add(path2);
    }
}
