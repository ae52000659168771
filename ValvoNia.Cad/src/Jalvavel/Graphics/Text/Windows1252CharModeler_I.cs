using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text;

/// <summary>
/// Модель символа Windows1252 I
/// </summary>
public sealed class Windows1252CharModeler_I : Windows1252CharModeler
{
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="stringModeler">модель строки</param>
    public Windows1252CharModeler_I(
        IStringModeler? stringModeler) : base('I', stringModeler)
    {
    }


    /// <summary>
    /// Получить криволинейные формы
    /// </summary>
    protected internal override void GetSharpCurves()
    {
        // The first bar lies at y=100 and spans x=10 to x=90.
        var path = new Path2D(true);
        // Точка 1-2
        path.Curves.Add(new Segment2D(new Point2D(10, 100),
            new Point2D(90, 100)));
        path.UpdateCurves(true);
        Paths.Add(path);
        // The stem lies at x=50, midway between 10 and 90, so it meets each bar at its centre and
        // runs the full height from y=100 to y=0.
        var path1 = new Path2D(true);
        // Точка 3-4
        path1.Curves.Add(new Segment2D(new Point2D(50, 100),
            new Point2D(50, 0)));
        path1.UpdateCurves(true);
        Paths.Add(path1);
        // The bar at y=0 repeats the first bar's span of 80 units.
        var path2 = new Path2D(true);
        // Точка 5-6
        path2.Curves.Add(new Segment2D(new Point2D(10, 0),
            new Point2D(90, 0)));
        path2.UpdateCurves(true);
        Paths.Add(path2);
    }
}
