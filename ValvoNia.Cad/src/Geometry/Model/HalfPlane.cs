/*
 * Wraps a PlanarSurface as a Model3D tagged with the HalfPlane model type. Constructors either
 * create an empty surface or take one, and Clone goes through the copy constructor so that the
 * copy gets its own surface.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Geometry.Model
{
    public class HalfPlane : Model3D, ICloneable
    {
        #region Attributes
        private PlanarSurface plane;
        #endregion

        #region Access
        public PlanarSurface Plane
        {
            get { return plane; }
            set { plane = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Base constructor to instantiate a <see cref="HalfPlane"/>.
        /// </summary>
        public HalfPlane() : base()
        {
            this.model3DType = Model3DType.HalfPlane;
            this.plane = new PlanarSurface();
        }

        public HalfPlane(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            this.model3DType = Model3DType.HalfPlane;
            this.plane = new PlanarSurface();
        }

        /// <summary>
        /// Instanciate a <see cref="HalfPlane"/> with a given plane.
        /// </summary>
        /// <param name="plane">This half plane's plane.</param>
        public HalfPlane(PlanarSurface plane) : this()
        {
            // Replaces the empty surface made by this() with the caller's instance, kept by
            // reference, so later changes to it show through this half plane.
            this.plane = plane;
        }

        /// <summary>
        /// Does not chain to this(), so the plane stays null when the model or its plane is null;
        /// otherwise it is deep-copied through PlanarSurface.Clone.
        /// </summary>
        public HalfPlane(HalfPlane model) : base(model)
        {
            if (model != null)
            {
                if (model.Plane != null)
                    this.plane = (PlanarSurface)model.Plane.Clone();
            }
        }
        #endregion

        #region Methods
        public override object Clone()
        {
            return new HalfPlane(this);
        }

        #endregion
    }
}
