/*
 * Draws the letter P as a single open path of six straight segments on a grid where x runs from 10
 * to 90 and y from 0 to 100. It starts with a full-height stem from (10,0) to (10,100). A bowl
 * follows: it runs right along y 100, bevels out to x 90, drops to y 60, bevels back, and ends on
 * the stem at (10,50).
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
    public sealed class Windows1252CharModeler_P : Windows1252CharModeler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringModeler">
        /// Built into <see cref="Windows1252CharModeler"/>
        /// </param>
        public Windows1252CharModeler_P(IStringModeler stringModeler) : base('P', stringModeler)
        {
        }
 
        /// <summary>
        /// Calculates path curves for the current ASCII character.
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            #region Local Variables
            // The bowl ends on the stem at (10,50) instead of closing on itself, so with the stem
            // it encloses the upper half. Each bevel, (60,100) to (90,90) and (90,60) to (60,50),
            // steps 30 in x and 10 in y.
            Path2D path = new Path2D();
            #endregion
 
            #region Operations
            // @1(10;0//10;100)
            path.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(10,
100))); 
            // @2(10;100//60;100)
            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(60,
100))); 
            // @3(60;100//90;90)
            path.Curves.Add(new Segment2D(new Point2D(60, 100), new Point2D(90,
90))); 
            // @4(90;90//90;60)
            path.Curves.Add(new Segment2D(new Point2D(90, 90), new Point2D(90,
60))); 
            // @5(90;60//60;50)
            path.Curves.Add(new Segment2D(new Point2D(90, 60), new Point2D(60,
50))); 
            // @6(60;50//10;50)
            path.Curves.Add(new Segment2D(new Point2D(60, 50), new Point2D(10, 50))); 
            // UpdateCurves follows the last segment and comes before Paths.Add, the same order the
            // other letters use.
            path.UpdateCurves();
            Paths.Add(path);
            #endregion
        }
    }
 
}
