/*
 * Builds the letter O as a closed octagon of eight straight segments on a grid where x runs from
 * 10 to 90 and y from 0 to 100. Each corner is cut by 20 units on both axes. So the flat sides
 * span x 30 to 70 at the top and bottom, and y 20 to 80 at the left and right.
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
    public sealed class Windows1252CharModeler_O : Windows1252CharModeler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringModeler">
        /// Built into <see cref="Windows1252CharModeler"/>
        /// </param>
        public Windows1252CharModeler_O(IStringModeler stringModeler) : base('O', stringModeler)
        {
        }
 
        /// <summary>
        /// Calculates path curves for the current ASCII character.
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            #region Local Variables
            // A single path holds the whole outline. Each segment starts at the previous segment's
            // end, and the eighth ends at (30,0), where the first began.
            Path2D path = new Path2D();
            #endregion
 
            #region Operations
            // @1(30;0//70;0)
            path.Curves.Add(new Segment2D(new Point2D(30, 0), new Point2D(70, 0)));
            // @2(70;0//90;20)
            path.Curves.Add(new Segment2D(new Point2D(70, 0), new Point2D(90, 20)));
            // @3(90;20//90;80)
            path.Curves.Add(new Segment2D(new Point2D(90, 20), new Point2D(90, 80)));
            // @4(90;80//70;100)
            path.Curves.Add(new Segment2D(new Point2D(90, 80), new Point2D(70,
100)));
            // @5(70;100//30;100)
            path.Curves.Add(new Segment2D(new Point2D(70, 100), new Point2D(30,
100)));
            // @6(30;100//10;80)
            path.Curves.Add(new Segment2D(new Point2D(30, 100), new Point2D(10,
80)));
            // @7(10;80//10;20)
            path.Curves.Add(new Segment2D(new Point2D(10, 80), new Point2D(10,
20)));
            // @8(10;20//30;0)
            path.Curves.Add(new Segment2D(new Point2D(10, 20), new Point2D(30,
0)));
            // This completes the path after all eight segments are added and before it joins
            // Paths.
            path.UpdateCurves();
            Paths.Add(path);
            #endregion
        }
    }
 
}
