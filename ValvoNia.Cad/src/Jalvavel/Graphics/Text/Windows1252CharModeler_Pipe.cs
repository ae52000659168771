/*
 * Models the vertical bar as one path holding a single segment down the middle of the 0 to 100
 * grid, added to Paths after UpdateCurves.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Pipe : Windows1252CharModeler
    {
        public Windows1252CharModeler_Pipe(IStringModeler stringModeler) 
            : base('|', stringModeler)
        {
            
        }

        protected internal sealed override void GetSharpCurves()
        {
            var main = new Path2D(true);
            main.Curves.Add(new Segment2D( new Point2D(50,100), new Point2D(50,0)));
            main.UpdateCurves(true);
            Paths.Add(main);
        }
    }
}
