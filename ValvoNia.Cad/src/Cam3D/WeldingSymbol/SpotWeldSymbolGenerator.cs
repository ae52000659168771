using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Spot Weld Generator Class
    /// </summary>
    internal sealed class SpotWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SpotWeldSymbolGenerator() : base(AssemblyWeldType.Spot) { }

        /// <summary>
        /// Generate a 2D welding symbol using the Spot Weld type
        /// </summary>
        /// <returns>List of path that are a representation of a welding symbol</returns>
        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            // A circle of radius 50 centred at (50,50) fills the 0..100 box exactly, touching all
            // four sides.
            path.Curves.Add(new Circle2D(new Point2D(50, 50), 50));
            path.UpdateCurves(true);
            Paths.Add(path);
            // The circle is added to Paths first, so the base call works with it included.
            return base.Generate(a, b);
        }
    }
}
