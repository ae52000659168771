/*
 * Wraps a planar curve model and derives an Eyeshot Region from it on demand. Geometry returns the
 * stored PlanarCurve stamped with Cam3DMetadata. Entity returns a cached Region, or builds one
 * through EyeshotHelper.ToRegion, sets its EntityData to the metadata and stores it in the entity
 * field. Failures during the build are recorded in the error field and yield null.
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
    public class RegionEntity : GraphicsEntity, ICloneable
    {
        #region Properties

        public new PlanarCurve Geometry
        {
            get
            {
                if(HasGeometry)
                {
                    // Metadata is stamped on every read, so the curve handed to conversion carries
                    // the current Cam3DMetadata.
                    geometry.ObjectData = Cam3DMetadata;

                    return geometry as PlanarCurve;
                }

                return null;
            }
            set
            {
                geometry = value as PlanarCurve;
            }
        }

        public new Region Entity
        {
            get
            {
                if(HasEntity)
                {
                    // A cached Region is returned without rebuilding, even if the curve was
                    // reassigned since it was built.
                    if(entity is Region)
                    {
                        return entity as Region;
                    }
                }

                if(HasGeometry)
                {
                    // Runs only when no Region is cached; the result, null after a caught failure,
                    // overwrites entity.
                    entity = ToEntity();

                    if(entity != null)
                    {
                        if(entity is Region)
                        {
                            // Only a freshly built Region gets its EntityData set here.
                            entity.EntityData = Cam3DMetadata;

                            return entity as Region;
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
        /// <summary>
        /// default
        /// </summary>
        public RegionEntity() 
        {
        }

        /// <summary>
        /// data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="meta"></param>
        public RegionEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta)
        {
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="entity"></param>
        public RegionEntity(RegionEntity entity) : base(entity)
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            RegionEntity copy = new RegionEntity(this);

            return copy;
        }

        protected override Entity ToEntity()
        {
            try
            {
                PlanarCurve current = (HasGeometry ? Geometry : null);

                if(HasGeometry)
                {
                    return EyeshotHelper.ToRegion(current);
                }
            }
            catch(System.Exception ex)
            {
                // Exceptions become a GraphicsError of ObjectErrorType.Exception naming the full
                // type and method; null is returned.
                error = new GraphicsError(ObjectErrorType.Exception, GetType() + ".ToEntity() - " + ex.Message);
            }

            return null;
        }


        #endregion
    }
}
