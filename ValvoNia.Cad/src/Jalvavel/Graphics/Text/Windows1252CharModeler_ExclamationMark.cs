/*
 * Outlines the exclamation mark on the 0–100 glyph grid as two vertical strokes at x = 50: a bar
 * from y = 100 down to 20 and a short stroke from 10 to 0. Only the sharp style is drawn; the
 * smooth style adds no paths for this character.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_ExclamationMark : Windows1252CharModeler
    {
        /// <summary>
        /// This is the single-argument public constructor that the reflection scan calls when it
        /// creates the modeler.
        /// </summary>
        public Windows1252CharModeler_ExclamationMark(IStringModeler stringModeler)
            : base((char)33, stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            Path2D path2D1 = new Path2D(true);

            //Linear Path 1
            path2D1.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(50, 20)));
            path2D1.UpdateCurves(true);

            //Linear Path 2
            Path2D path2D2 = new Path2D(true);
            path2D2.Curves.Add(new Segment2D(new Point2D(50, 10), new Point2D(50, 0)));
            path2D2.UpdateCurves(true);

            Paths.Add(path2D1);
            Paths.Add(path2D2);
        }
    }
}
