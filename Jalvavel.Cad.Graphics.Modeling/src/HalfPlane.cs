/*
 * Defines a half space by a bounding plane and carries metadata with it. The parameterless
 * constructor makes sure the plane and the metadata start as new objects, so a default instance
 * has neither one null.
 */
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Metadata;

using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
    /// <summary>
    /// Defines an half plane by a plane.
    /// </summary>
    public class HalfPlane : IObject3D, ICloneable
    {
        #region private fields

        private PlanarSurface supportPlane;

        private Metadata metadata;

        #endregion

        #region public properties

        public PlanarSurface Plane
        {
            get => supportPlane;

            set
            {
                supportPlane = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Both fields start as fresh objects, so Plane and Metadata are non-null until a caller
        /// replaces them.
        /// </summary>
        public HalfPlane() : base()
        {
            supportPlane = new PlanarSurface();

            metadata = new Metadata();
        }

        /// <summary>
        /// The argument replaces the default plane even when it is null.
        /// </summary>
        public HalfPlane(PlanarSurface plane) : this()
        {
            supportPlane = plane;
        }

        /// <summary>
        /// Clones the source plane when there is one. A null source, or a null part in it, keeps
        /// the default plane and metadata set by the chained constructor.
        /// </summary>
        public HalfPlane(HalfPlane obj) : this()
        {
            if (obj != null)
            {
                if (obj.Plane != null)
                {
                    supportPlane = (PlanarSurface)obj.Plane.Clone();
                }
                if (obj.Metadata != null)
                {
                    metadata = obj.Metadata;
                }
            }
        }

        #endregion

        #region public virtual properties

        public ModelingType ModelingType => ModelingType.HalfPlane;

        public Metadata Metadata
        {
            get => metadata;

            set
            {
                metadata = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns a copy made by the copy constructor, which clones the plane.
        /// </summary>
        public object Clone()
        {
            return new HalfPlane(this);
        }


        #endregion
    }
}
