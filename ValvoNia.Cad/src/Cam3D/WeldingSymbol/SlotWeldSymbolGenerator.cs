using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Slot Weld Generator Class
    /// </summary>
    internal sealed class SlotWeldSymbolGenerator : WeldSymbolGenerator
    {
        /// <summary>
        /// Same open rectangle as the plug symbol (100 wide, 60 tall, no bottom); only the weld
        /// type passed to the base differs.
        /// </summary>
        internal SlotWeldSymbolGenerator() : base(AssemblyWeldType.Slot) { }
        /// <summary>
        /// Generate a 2D welding symbol using the Slot Weld type
        /// </summary>
        /// <returns>List of path that are a representation of a welding symbol</returns>
        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            path.Curves.Add(new Segment2D(new Point2D(0, 0), new Point2D(0, 60)));
            path.Curves.Add(new Segment2D(new Point2D(0, 60), new Point2D(100, 60)));
            path.Curves.Add(new Segment2D(new Point2D(100, 60), new Point2D(100, 0)));
            // The outline is added to Paths before base.Generate, which is called last.
            path.UpdateCurves(true);
            Paths.Add(path);
            return base.Generate(a, b);
        }
    }
}
