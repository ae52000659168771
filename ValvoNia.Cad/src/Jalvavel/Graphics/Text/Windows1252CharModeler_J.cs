using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text;

/// <summary>
/// Модель символа Windows1252 J
/// </summary>
public sealed class Windows1252CharModeler_J : Windows1252CharModeler
{
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="stringModeler">модель строки</param>
    public Windows1252CharModeler_J(
        IStringModeler? stringModeler) : base('J', stringModeler)
    {
    }


    /// <summary>
    /// Получить криволинейные формы
    /// </summary>
    protected internal override void GetSharpCurves()
    {
        // One outline from the top of the right stem down and round to the left; it ends at (10,
        // 30) with no stroke up the left side, and the bottom corners reuse G's points.
        var path = new Path2D(true);
        // Точка 1-2
        path.Curves.Add(new Segment2D(new Point2D(90, 100),
            new Point2D(90, 30)));
        // Точка 2-3
        path.Curves.Add(new Segment2D(new Point2D(90, 30),
            new Point2D(60, 0)));
        // Точка 3-4
        path.Curves.Add(new Segment2D(new Point2D(60, 0),
            new Point2D(40, 0)));
        // Точка 4-5
        path.Curves.Add(new Segment2D(new Point2D(40, 0),
            new Point2D(10, 30)));
        path.UpdateCurves(true);
        Paths.Add(path);
    }
}
