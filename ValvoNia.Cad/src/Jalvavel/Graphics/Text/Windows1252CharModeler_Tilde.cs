/*
 * Draws the tilde as a single seven-segment wave between x 10 and 90, kept within y 30 to 70, then
 * finalises it with UpdateCurves and adds it to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Tilde : Windows1252CharModeler
    {
        public Windows1252CharModeler_Tilde(IStringModeler stringModeler) 
            : base('~', stringModeler)
        {
            
        }

        protected internal sealed override void GetSharpCurves()
        {
            var main = new Path2D(true);
            // Short vertical ends lift the wave. The crest at y 70 and the trough at y 30 mirror
            // each other through (50,50), for example (20,70) maps to (80,30).
            main.Curves.Add(new Segment2D( new Point2D(10,40), new Point2D(10,50)));
            main.Curves.Add(new Segment2D( new Point2D(10,50), new Point2D(20,70)));
            main.Curves.Add(new Segment2D( new Point2D(20,70), new Point2D(40,70)));
            main.Curves.Add(new Segment2D( new Point2D(40,70), new Point2D(60,30)));
            main.Curves.Add(new Segment2D( new Point2D(60,30), new Point2D(80,30)));
            main.Curves.Add(new Segment2D( new Point2D(80,30), new Point2D(90,50)));
            main.Curves.Add(new Segment2D( new Point2D(90,50), new Point2D(90,60)));
            main.UpdateCurves(true);
            Paths.Add(main);
        }
    }
}
