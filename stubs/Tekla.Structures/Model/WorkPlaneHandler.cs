// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>The current work plane of the open model: coordinates read and written are in this plane.</summary>
    public class WorkPlaneHandler
    {
        internal WorkPlaneHandler() { }

        public TransformationPlane GetCurrentTransformationPlane() { return ModelStore.Open.Plane; }

        public bool SetCurrentTransformationPlane(TransformationPlane TransformationPlane)
        {
            if (TransformationPlane == null)
                return false;
            ModelStore.Open.Plane = TransformationPlane;
            return true;
        }
    }
}
