/*
 * Builds the letter F from two open polylines on a 0–100 grid. Each polyline is finished with
 * UpdateCurves and then appended to the inherited Paths collection. The base class receives 'F'
 * and the string modeler.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text;

/// <summary>
/// Модель символа Windows1252 F
/// </summary>
public sealed class Windows1252CharModeler_F : Windows1252CharModeler
{
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="stringModeler">модель строки</param>
    public Windows1252CharModeler_F(
        IStringModeler? stringModeler) : base('F', stringModeler)
    {
    }


    /// <summary>
    /// Получить криволинейные формы
    /// </summary>
    protected internal override void GetSharpCurves()
    {
        // The first stroke draws the lower stem from (10,0) to (10,50) and then the middle bar to
        // (90,50). Unlike E, there is no bar at y=0.
        var path = new Path2D(true);
        // Точка 1-2
        path.Curves.Add(new Segment2D(new Point2D(10, 0),
            new Point2D(10, 50)));
        // Точка 2-3
        path.Curves.Add(new Segment2D(new Point2D(10, 50),
            new Point2D(90, 50)));
        path.UpdateCurves(true);
        Paths.Add(path);
        // The second stroke resumes at (10,50) to finish the stem at y=100 and then draws the bar
        // along y=100.
        var path1 = new Path2D(true);
        // Точка 2-4
        path1.Curves.Add(new Segment2D(new Point2D(10, 50),
            new Point2D(10, 100)));
        // Точка 4-5
        path1.Curves.Add(new Segment2D(new Point2D(10, 100),
            new Point2D(90, 100)));
        path1.UpdateCurves(true);
        Paths.Add(path1);
    }
}
