using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Plug Weld Generator Class
    /// </summary>
    internal sealed class PlugWeldSymbolGenerator : WeldSymbolGenerator
    {
        /// <summary>
        /// Same three-sided outline as the slot symbol; only the weld type passed to the base tells
        /// the two apart.
        /// </summary>
        internal PlugWeldSymbolGenerator() : base(AssemblyWeldType.Plug) { }
        /// <summary>
        /// Generate a 2D welding symbol using the Plug Weld type
        /// </summary>
        /// <returns>List of path that are a representation of a welding symbol</returns>
        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            // An open rectangle 100 wide and 60 tall: up the left side, across the top, down the
            // right, with no bottom edge.
            path.Curves.Add(new Segment2D(new Point2D(0, 0), new Point2D(0, 60)));
            path.Curves.Add(new Segment2D(new Point2D(0, 60), new Point2D(100, 60)));
            path.Curves.Add(new Segment2D(new Point2D(100, 60), new Point2D(100, 0)));
            // Paths must hold this outline before base.Generate runs, since the base call comes
            // last.
            path.UpdateCurves(true);
            Paths.Add(path);
            return base.Generate(a, b);
        }
    }
}
