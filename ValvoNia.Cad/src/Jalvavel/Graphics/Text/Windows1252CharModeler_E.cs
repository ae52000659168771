/*
 * Builds the letter E as two open polylines on a 0–100 grid and appends both to the inherited
 * Paths collection. The constructor binds the character 'E' and the string modeler through the
 * base class.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text;

/// <summary>
/// Модель символа Windows1252 E
/// </summary>
public sealed class Windows1252CharModeler_E : Windows1252CharModeler
{
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="stringModeler">модель строки</param>
    public Windows1252CharModeler_E(
        IStringModeler? stringModeler) : base('E', stringModeler)
    {
    }


    /// <summary>
    /// Получить криволинейные формы
    /// </summary>
    protected internal override void GetSharpCurves()
    {
        // The first stroke draws the bar at y=0 from x=90 back to the stem at x=10. It then runs
        // up the stem to y=50 and out along the middle bar to x=90.
        var path = new Path2D(true);
        // Точка 1-2
        path.Curves.Add(new Segment2D(new Point2D(90, 0),
            new Point2D(10, 0)));
        // Точка 2-3
        path.Curves.Add(new Segment2D(new Point2D(10, 0),
            new Point2D(10, 50)));
        // Точка 3-4
        path.Curves.Add(new Segment2D(new Point2D(10, 50),
            new Point2D(90, 50)));
        path.UpdateCurves(true);
        Paths.Add(path);
        // The second stroke starts at (10,50), where the first stroke turned. It continues the
        // stem to y=100 and draws the bar there, so the two paths share only that junction point.
        var path1 = new Path2D(true);
        // Точка 3-5
        path1.Curves.Add(new Segment2D(new Point2D(10, 50),
            new Point2D(10, 100)));
        // Точка 5-6
        path1.Curves.Add(new Segment2D(new Point2D(10, 100),
            new Point2D(90, 100)));
        path1.UpdateCurves(true);
        Paths.Add(path1);
    }
}
