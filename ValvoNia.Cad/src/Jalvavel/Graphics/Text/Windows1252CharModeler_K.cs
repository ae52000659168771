/*
 * Builds the letter K from straight line segments on a grid where x runs from 10 to 90 and y from
 * 0 to 100. It uses two paths: a lone vertical bar, and a two-segment chevron that meets the bar
 * at (10,50).
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.GXF.Section.Data;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro;
 
namespace Jalvavel.Graphics.Text
{
    /// <summary>
    /// Built into <see cref="Windows1252CharModeler"/>
    /// </summary>
    public sealed class Windows1252CharModeler_K : Windows1252CharModeler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringModeler">
        /// Built into <see cref="Windows1252CharModeler"/>
        /// </param>
        public Windows1252CharModeler_K(IStringModeler stringModeler) : base('K', stringModeler)
        {
        }
 
        /// <summary>
        /// Calculates path curves for the current ASCII character.
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            #region Local Variables
            Path2D path;
            Path2D verticalBar = new Path2D();
            #endregion
 
            #region Operations
            #region Path.1
            // @1(10;100//10;0)
            verticalBar.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 0))); 
            // UpdateCurves runs once every segment is in and before the path goes into Paths; the
            // second path follows the same order.
            verticalBar.UpdateCurves();
            Paths.Add(verticalBar);
            #endregion
 
            #region Path.2
            // A new Path2D keeps the chevron's segments out of verticalBar, which is already in
            // Paths.
            path = new Path2D();
            // @2(90;100//10;50)
            path.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 50)));
            // @3(10;50//90;0)
            path.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(90, 0)));
            // The chevron runs from (90,100) in to the bar at (10,50) and back out to (90,0). Each
            // segment starts where the one before it ended, so one path holds both.
            path.UpdateCurves();
            Paths.Add(path);
            #endregion
            #endregion
        }
    }
 
}
