using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.GXF.Section.Data;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro;
 
namespace Jalvavel.Graphics.Text
{
    /// <summary>
    /// Built into <see cref="Windows1252CharModeler"/>
    /// </summary>
    public sealed class Windows1252CharModeler_L : Windows1252CharModeler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringModeler">
        /// Built into <see cref="Windows1252CharModeler"/>
        /// </param>
        public Windows1252CharModeler_L(IStringModeler stringModeler) : base('L', stringModeler)
        {
        }
 
        /// <summary>
        /// Calculates path curves for the current ASCII character.
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            #region Local Variables
            // One open path is enough for L: each segment starts where the previous one ends, at
            // the corner (10;0).
            Path2D path = new Path2D();
            #endregion
 
            #region Operations
            // @1(10;100//10;0)
            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 0))); 
            // @2(10;0//90;0)
            path.Curves.Add(new Segment2D(new Point2D(10, 0),
new Point2D(90, 0)));
            // The path starts at the top of the stem (10;100) and ends at the foot (90;0); these
            // ends are never joined, so the outline stays open.
            path.UpdateCurves();
            Paths.Add(path);
            #endregion
        }
    }
 
}
