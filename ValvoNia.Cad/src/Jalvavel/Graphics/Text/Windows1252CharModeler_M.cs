/*
 * Draws the letter M as one open path of four straight segments on a grid where x runs from 10 to
 * 90 and y from 0 to 100. The segments chain end to start: up the left stem, down to the middle
 * vertex at (50,50), up to the right top, and down the right stem.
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
    public sealed class Windows1252CharModeler_M : Windows1252CharModeler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringModeler">
        /// Built into <see cref="Windows1252CharModeler"/>
        /// </param>
        public Windows1252CharModeler_M(IStringModeler stringModeler) : base('M', stringModeler)
        {
        }
 
        /// <summary>
        /// Calculates path curves for the current ASCII character.
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            #region Local Variables
            Path2D path = new Path2D();
            #endregion
 
            #region Operations
            // @1(10;0//10;100)
            path.Curves.Add(new Segment2D(new Point2D(10, 0),
new Point2D(10, 100)));
            // @2(10;100//50;50)
            path.Curves.Add(new Segment2D(new Point2D(10, 100),
new Point2D(50, 50)));
            // @3(50;50//90;100)
            path.Curves.Add(new Segment2D(new Point2D(50, 50),
new Point2D(90, 100)));
            // @4(90;100//90;0)
            path.Curves.Add(new Segment2D(new Point2D(90, 100), new
Point2D(90, 0))); 
            // This runs after the fourth segment, so the path holds all its curves before it is
            // added to Paths.
            path.UpdateCurves();
            // Paths, inherited from the base class, gets a single entry for M, because every
            // segment starts where the previous one ended.
            Paths.Add(path);
            #endregion
        }
    }
 
}
