/*
 * Builds the letter Q as two paths on a grid where x runs from 10 to 90 and y from 0 to 100. The
 * first path is the same eight-segment octagon as the O, with corners cut by 20 units. The second
 * is a single tail stroke. Each path is completed with UpdateCurves before it is added to Paths,
 * so Paths ends up holding the ring first and the tail second.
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
    public sealed class Windows1252CharModeler_Q : Windows1252CharModeler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringModeler">
        /// Built into <see cref="Windows1252CharModeler"/>
        /// </param>
        public Windows1252CharModeler_Q(IStringModeler stringModeler) : base('Q', stringModeler)
        {
        }
 
        /// <summary>
        /// Calculates path curves for the current ASCII character.
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            #region Local Variables
            // Only path2 is created here. path stays unassigned until the tail section, so it
            // cannot be used before then.
            Path2D path, path2 = new Path2D();
            #endregion
 
            #region Operations
            #region Path.1
            // @1(30;0//70;0)
            path2.Curves.Add(new Segment2D(new Point2D(30, 0), new Point2D(70, 0))); 
            // @2(70;0//90;20)
            path2.Curves.Add(new Segment2D(new Point2D(70, 0), new Point2D(90, 20))); 
            // @3(90;20//90;80)
            path2.Curves.Add(new Segment2D(new Point2D(90, 20), new Point2D(90, 80)));
            // @4(90;80//70;100)
            path2.Curves.Add(new Segment2D(new Point2D(90, 80), new Point2D(70, 100))); 
            // @5(70;100//30;100)
            path2.Curves.Add(new Segment2D(new Point2D(70, 100), new Point2D(30, 100))); 
            // @6(30;100//10;80)
            path2.Curves.Add(new Segment2D(new Point2D(30, 100), new Point2D(10, 80))); 
            // @7(10;80//10;20)
            path2.Curves.Add(new Segment2D(new Point2D(10, 80), new Point2D(10, 20))); 
            // @8(10;20//30;0)
            path2.Curves.Add(new Segment2D(new Point2D(10, 20), new Point2D(30, 0))); 
            // The ring closes on itself: the eighth segment ends at (30,0), where the first
            // segment starts.
            path2.UpdateCurves();
            Paths.Add(path2);
            #endregion
 
            #region Path.2
            // The tail runs from (60,30) inside the ring to (90,0) and crosses the lower right
            // bevel at (80,10). It needs its own path because it does not continue from the ring's
            // end point.
            path = new Path2D();
            // @9(60;30//90;0) 
            path.Curves.Add(new Segment2D(new Point2D(60, 30), new Point2D(90, 0)));
            path.UpdateCurves();
            Paths.Add(path);
            #endregion
            #endregion
        }
    }
 
}
