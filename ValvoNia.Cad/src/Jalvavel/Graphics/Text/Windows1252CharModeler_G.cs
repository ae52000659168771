/*
 * Builds the letter G as one open polyline of eight segments on a 0–100 grid and appends it to the
 * inherited Paths collection. The constructor passes 'G' and the string modeler to the base class.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text;

/// <summary>
/// Модель символа Windows1252 G
/// </summary>
public sealed class Windows1252CharModeler_G : Windows1252CharModeler
{
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="stringModeler">модель строки</param>
    public Windows1252CharModeler_G(
        IStringModeler? stringModeler) : base('G', stringModeler)
    {
    }


    /// <summary>
    /// Получить криволинейные формы
    /// </summary>
    protected internal override void GetSharpCurves()
    {
        // The stroke starts inside the glyph at (60,30) and runs along y=30 to (90,30). It then
        // follows a chamfered rim through (60,0), (40,0), the side at x=10, (40,100) and (60,100),
        // ending at (90,70). The side at x=90 between y=30 and y=70 is never drawn.
        var path = new Path2D(true);
        // Точка 1-2
        path.Curves.Add(new Segment2D(new Point2D(60, 30),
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
        // Точка 5-6
        path.Curves.Add(new Segment2D(new Point2D(10, 30),
            new Point2D(10, 70)));
        // Точка 6-7
        path.Curves.Add(new Segment2D(new Point2D(10, 70),
            new Point2D(40, 100)));
        // Точка 7-8
        path.Curves.Add(new Segment2D(new Point2D(40, 100),
            new Point2D(60, 100)));
        // Точка 8-9
        path.Curves.Add(new Segment2D(new Point2D(60, 100),
            new Point2D(90, 70)));
        // UpdateCurves runs only after the eighth segment. The end point (90,70) differs from the
        // start point (60,30), so the polyline does not close on itself.
        path.UpdateCurves(true);
        Paths.Add(path);
    }
}
