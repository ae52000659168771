/*
 * Wraps a half-plane model and derives an Eyeshot PlanarSurface from it. Geometry returns the
 * stored HalfPlane with Cam3DMetadata stamped on it. Entity returns a cached PlanarSurface, or
 * builds one through EyeshotHelper.ToPlanarSurface, sets its EntityData to the metadata and caches
 * it in the entity field. Nothing here converts a surface back into a half plane.
 */
using System;

using ValvoNia;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;

using devDept.Geometry;
using devDept.Graphics;


using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Graphics.Entities
{
    public class HalfPlaneEntity : GraphicsEntity, ICloneable
    {
        #region Properties

        /// <summary>
        /// eso geometry (half plane)
        /// </summary>
        public new HalfPlane Geometry
        {
            get
            {
                if(HasGeometry)
                {
                    // Metadata is restamped on each read, so whatever the surface is built from
                    // carries the current Cam3DMetadata.
                    geometry.ObjectData = Cam3DMetadata;

                    return geometry as HalfPlane;
                }

                return null;
            }
            set
            {
                // Setting geometry does not clear the entity field; a PlanarSurface built before
                // stays the one Entity returns.
                geometry = value as HalfPlane;
            }
        }

        /// <summary>
        /// eyeshot planar face
        /// </summary>
        public new PlanarSurface Entity
        {
            get
            {
                if(HasEntity)
                {
                    if(entity is PlanarSurface)
                    {
                        return entity as PlanarSurface;
                    }
                }

                if(HasGeometry)
                {
                    // Runs only when no PlanarSurface is cached; the result, null on failure,
                    // overwrites entity.
                    entity = ToEntity();

                    if(entity != null)
                    {
                        if(entity is PlanarSurface)
                        {
                            // Metadata is assigned directly to EntityData, and only for a freshly
                            // built surface.
                            entity.EntityData = Cam3DMetadata;

                            return entity as PlanarSurface;
                        }
                    }
                }

                return null;
            }
            set
            {
                entity = value;
            }
        }

        #endregion
        #region Constructors

        public HalfPlaneEntity() 
        {
        }

        public HalfPlaneEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta)
        {
        }

        public HalfPlaneEntity(HalfPlaneEntity entity) : base(entity)
        {
        }

        #endregion
        #region Methods

        public override object Clone()
        {
            HalfPlaneEntity copy = new HalfPlaneEntity(this);

            return copy;
        }

        protected override Entity ToEntity()
        {
            try
            {
                HalfPlane plane = (HasGeometry ? Geometry : null);

                if(HasGeometry)
                {
                    return EyeshotHelper.ToPlanarSurface(plane);
                }
            }
            catch(System.Exception ex)
            {
                // Any exception is kept in error with the full type name and method, and null is
                // returned.
                error = new GraphicsError(ObjectErrorType.Exception, GetType() + ".ToEntity() - " + ex.Message);
            }

            return null;
        }


        #endregion
    }
}
