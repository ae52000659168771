// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class TransformationPlane
    {
        private readonly CoordinateSystem system;

        /// <summary>The global plane.</summary>
        public TransformationPlane() : this(new CoordinateSystem()) { }

        public TransformationPlane(CoordinateSystem CoordinateSystem) { system = CoordinateSystem; }

        public TransformationPlane(Point Origo, Vector Xvector, Vector Yvector) : this(new CoordinateSystem(Origo, Xvector, Yvector)) { }

        public Matrix TransformationMatrixToGlobal { get { return MatrixFactory.FromCoordinateSystem(system); } }

        public Matrix TransformationMatrixToLocal { get { return MatrixFactory.ToCoordinateSystem(system); } }

        public override string ToString()
        {
            return "Origin " + system.Origin + " X " + system.AxisX + " Y " + system.AxisY;
        }
    }
}
