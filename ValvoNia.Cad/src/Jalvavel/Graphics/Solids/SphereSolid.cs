/*
 * Turns a center point and radius into an Eyeshot sphere solid. The sphere is built around the
 * origin, moved to the center and tagged with the metadata. It flows through the base class chain
 * as a single solid, so GetSolids3D and GetMeshes3D have one element to work on.
 */
using SX;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Graphics;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using Entity = devDept.Eyeshot.Entities.Entity;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;

namespace Jalvavel.Graphics.Solids
{
    [Serializable]
    public sealed class SphereSolid : PrimitiveSolid, ICloneable
    {
        private Point3D center;
        private double radius;

        #region Properties

        /// <summary>
        /// Always 1, whatever the radius.
        /// </summary>
        public override int NbCurves
        {
            get
            {
                return 1;
            }
        }

        public Point3D Center
        {
            get
            {
                return this.center;
            }
            set
            {
                this.center = value;
            }
        }

        public double Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The radius starts at zero, so GetEntities3D throws until a radius is set.
        /// </summary>
        public SphereSolid()
        {
            this.center = new Point3D();
            this.radius = 0;
        }

        /// <summary>
        /// The center is duplicated through Clone while the metadata object is shared; a null
        /// center in the source stays null in the copy.
        /// </summary>
        public SphereSolid(SphereSolid clone) : base(clone)
        {
            if (clone.Center != null)
                this.center = (Point3D)clone.Center.Clone();

            this.radius = clone.Radius;
        }

        #endregion

        #region Methods

        public override List<Entity> GetEntities3D(double tolerance = 0.5, Design viewport = null)
        {
            // Only a null center or a radius of exactly zero is rejected; any other value,
            // negative included, goes on to CreateSphere.
            if (this.center == null || this.radius == 0)
                throw new InvalidOperationException("Invalid values.");

            devDept.Eyeshot.Entities.Solid solid = null;
            try
            {
                // The two 16s are fixed subdivision counts, independent of the tolerance argument.
                solid = devDept.Eyeshot.Entities.Solid.CreateSphere(this.radius, 16, 16);
            }
            catch (Exception e)
            {
                throw new GraphicException(EntityErrorType.ModelingError, e, "");
            }

            if (solid != null)
            {
                devDept.Geometry.Point3D point3D = EyeshotHelper.ToPoint3D(this.center);
                // The sphere is created at the origin and then moved: center (1,2,3) with radius 2
                // gives a sphere spanning x from -1 to 3.
                solid.Translate(point3D.X, point3D.Y, point3D.Z);
            }

            if (solid != null)
            {
                // Returns a one-element list, so GetSolids3D receives exactly this solid.
                solid.EntityData = this.metadata;
                return new List<Entity>() { solid };
            }

            return null;
        }

        public override object Clone()
        {
            return new SphereSolid(this);
        }

        #endregion
    }
}
