using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Fillet Weld Generator Class
    /// </summary>
    internal sealed class FilletWeldSymbolGenerator : WeldSymbolGenerator
    {
        /// <summary>
        /// Drawn in a 0..100 box: a vertical leg from (0,0) to (0,100), then a diagonal back down
        /// to (100,0), giving the triangular fillet outline.
        /// </summary>
        internal FilletWeldSymbolGenerator() : base(AssemblyWeldType.Fillet) { }
        /// <summary>
        /// Generate a 2D welding symbol using the Fillet Weld type
        /// </summary>
        /// <returns>List of path that are a representation of a welding symbol</returns>
        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            path.Curves.Add(new Segment2D(new Point2D(0, 0), new Point2D(0, 100)));
            path.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(100, 0)));
            // The path is added to Paths before the base call, so base.Generate sees this outline
            // along with any paths already held.
            path.UpdateCurves(true);
            Paths.Add(path);
            return base.Generate(a, b);
        }
    }
}
