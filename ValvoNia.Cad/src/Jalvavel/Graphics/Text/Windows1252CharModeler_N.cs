using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.GXF.Section.Data;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro;
 
namespace Jalvavel.Graphics.Text
{
    /// <summary>
    /// Built into <see cref="Windows1252CharModeler"/>
    /// </summary>
    public sealed class Windows1252CharModeler_N : Windows1252CharModeler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringModeler">
        /// Built into <see cref="Windows1252CharModeler"/>
        /// </param>
        public Windows1252CharModeler_N(IStringModeler stringModeler) : base('N', stringModeler)
        {
        }
 
        /// <summary>
        /// Calculates path curves for the current ASCII character.
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            #region Local Variables
            // N is one open path: up the left stem, along the diagonal from (10;100) to (90;0),
            // then up the right stem.
            Path2D path = new Path2D();
            #endregion
 
            #region Operations
            // @1(10;0//10;100)
            path.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(10, 100))); 
            // @2(10;100//90;0)
            path.Curves.Add(new Segment2D(new Point2D(10, 100),
new Point2D(90, 0)));
            // @3(90;0//90;100)
            path.Curves.Add(new Segment2D(new Point2D(90, 0), new
Point2D(90, 100))); 
            // Both stems run upward, so the path starts at (10;0) and finishes at (90;100), and
            // the diagonal is drawn once without going back over a stroke.
            path.UpdateCurves();
            Paths.Add(path);
            #endregion
        }
    }
 
}
