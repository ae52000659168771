/*
 * Base class for weld symbol shapes: subclasses draw paths in a 100-unit square, add them to
 * Paths, and then call Generate, which scales them to the requested width and height and returns
 * the list.
 */
using JetBrains.Annotations;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class WeldSymbolGenerator
    {
        private AssemblyWeldType weldType;

        [CanBeNull]
        private List<Path2D> paths;

        internal AssemblyWeldType WeldType
        {
            get { return weldType; }
        }

        [CanBeNull]
        internal List<Path2D> Paths
        {
            get { return paths; }
        }

        internal WeldSymbolGenerator(AssemblyWeldType type)
        {
            weldType = type;

            // The None type keeps paths null, so Generate returns null and scaling does
            // nothing.
            if (type != AssemblyWeldType.None)
                paths = new List<Path2D>();
        }

        protected internal virtual List<Path2D> Generate(double width, double height)
        {
            ScalePaths(width, height);
            return paths;
        }

        protected internal void ScalePaths(double width, double height)
        {
            if (paths != null)
            {
                // Each axis scales separately from the 100-unit design size: width 20 and height
                // 10 give factors of 0.2 and 0.1, so (100, 100) lands at (20, 10).
                Scale2D scale = new Scale2D(width / 100, height / 100);

                foreach (Path2D path in paths)
                    path.TransformBy(scale);
            }
        }
    }
}
