/*
 * Builds the letter D as straight segments on a grid running from 0 to 100 on both axes. The
 * constructor passes 'D' and the string modeler to the base class. GetSharpCurves fills a single
 * Path2D and appends it to the inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text;

/// <summary>
/// Модель символа Windows1252 D
/// </summary>
public sealed class Windows1252CharModeler_D : Windows1252CharModeler
{
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="stringModeler">модель строки</param>
    public Windows1252CharModeler_D(
        IStringModeler? stringModeler) : base('D', stringModeler)
    {
    }


    /// <summary>
    /// Получить криволинейные формы
    /// </summary>
    protected internal override void GetSharpCurves()
    {
        // Six segments trace a chamfered outline: the stem from (10,0) to (10,100), the edge at
        // y=100 to (60,100), and two slanted cuts down to (90,70) and from (90,30) to (60,0). The
        // last segment runs back to (10,0), so each segment starts where the previous one ended
        // and the last ends where the first began.
        var path = new Path2D(true);
        // Точка 1-2
        path.Curves.Add(new Segment2D(new Point2D(10, 0),
            new Point2D(10, 100)));
        // Точка 2-3
        path.Curves.Add(new Segment2D(new Point2D(10, 100),
            new Point2D(60, 100)));
        // Точка 3-4
        path.Curves.Add(new Segment2D(new Point2D(60, 100),
            new Point2D(90, 70)));
        // Точка 4-5
        path.Curves.Add(new Segment2D(new Point2D(90, 70),
            new Point2D(90, 30)));
        // Точка 5-6
        path.Curves.Add(new Segment2D(new Point2D(90, 30),
            new Point2D(60, 0)));
        // Точка 6-1
        path.Curves.Add(new Segment2D(new Point2D(60, 0),
            new Point2D(10, 0)));
        // This is called only after all six segments are added, so it sees the whole outline
        // before the path goes into Paths.
        path.UpdateCurves(true);
        Paths.Add(path);
    }
}
