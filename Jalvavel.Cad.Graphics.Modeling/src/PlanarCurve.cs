/*
 * Couples a Path with the planar surface it lies on and carries metadata with it. The copy
 * constructor, which Clone uses, clones the plane, the path and the metadata, each only when it is
 * present in the source.
 */
using System;

using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Graphics.Modeling
{
    public partial class PlanarCurve : IObject3D, ICloneable
    {
        #region private  fields

        private PlanarSurface supportPlane;

        private Path path;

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

        public Path Curve
        {
            get => path;

            set
            {
                path = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// The path and the plane are stored as given; nothing here checks that the path lies in
        /// the plane.
        /// </summary>
        public PlanarCurve(Path curve, PlanarSurface plane)
            : this()
        {
            path = curve;

            supportPlane = plane;
        }

        /// <summary>
        /// Clones each non-null part of the source. A null part, or a null source, leaves the
        /// matching field as the chained constructor set it.
        /// </summary>
        public PlanarCurve(PlanarCurve obj)
            : this()
        {
            if (obj != null)
            {
                if (obj.Plane != null)
                {
                    supportPlane = (PlanarSurface)obj.Plane.Clone();
                }
                if (obj.Curve != null)
                {
                    path = (Path)obj.Curve.Clone();
                }
                if (obj.Metadata != null)
                {
                    metadata = (Metadata)obj.Metadata.Clone();
                }
            }
        }

        #endregion

        #region public virtual properties

        public ModelingType ModelingType => ModelingType.PlanarCurve;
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
        /// Returns a copy whose plane, path and metadata are clones of this instance's parts.
        /// </summary>
        public object Clone()
        {
            return new PlanarCurve(this);
        }


        #endregion
    }
}
