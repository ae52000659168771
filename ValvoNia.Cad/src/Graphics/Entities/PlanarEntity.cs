using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.ComponentModel;
namespace ValvoNia.Cad.Graphics.Entities
{
    /// <summary>
    /// Planar entity. <para/>
    /// 3D graphics entity whose graphic behaviour is of a <see cref="PlanarCurve"/>.
    /// </summary>
    public class PlanarEntity : GraphicsEntity, ICloneable
    {
        /// <summary>
        /// Composite planar curve richly described in world coordinates.
        /// </summary>
        public PlanarCurve Geometry
        {
            // The model is stamped with the current metadata on each read; unlike the mesh entity,
            // no model is rebuilt from a rendered curve.
            get
            {
                if (HasGeometry)
                {
                    // update
                    geometry.ObjectData = Cam3DMetadata;
                    return geometry as PlanarCurve;
                }

                // Null when no model is set or the stored model is not a planar curve.
                return default;
            }
            set
            {
                geometry = value;
            }
        }

        /// <summary>
        /// Optimized composite planar curve made of one or more entities.
        /// </summary>
        [Browsable(false)]
        public CompositeCurve Entity
        {
            // A cached composite curve is returned as is; otherwise one is built from the model
            // and cached.
            get
            {
                if (HasEntity)
                {
                    // validate
                    if (entity is CompositeCurve)
                    {
                        // receipt
                        return entity as CompositeCurve;
                    }
                }

                if (HasGeometry)
                {
                    // retrieve
                    entity = ToEntity();

                    // validate
                    if (entity != null)
                    {
                        // Metadata is attached only when the curve is first built, not on later
                        // reads of the cache.
                        if (entity is CompositeCurve)
                        {
                            // enter
                            entity.EntityData = Cam3DMetadata;
                            return entity as CompositeCurve;
                        }
                    }
                }

                return default;
            }
            set
            {
                // Setting the curve does not clear or update the model.
                entity = value;
            }
        }

        /// <summary>
        /// New graphics entity with no specified properties.
        /// </summary>
        public PlanarEntity() : base() { }

        /// <summary>
        /// New graphics entity with specified properties.
        /// </summary>
        /// <param name="data">data of graphics entity details.</param>
        /// <param name="meta">meta of source object details, if any.</param>
        public PlanarEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta) { }

        /// <summary>
        /// New graphics entity from an existing instance.
        /// </summary>
        /// <param name="entity">existing instance of graphics entity.</param>
        public PlanarEntity(PlanarEntity entity) : base(entity) { }

        /// <summary>
        /// Copy of this instance.
        /// </summary>
        /// <returns>existing instance of graphics entity.</returns>
        public override object Clone()
        {
            return new PlanarEntity(this);
        }

        protected override Entity ToEntity()
        {
            // Failures are recorded as a geometry error and the method returns null instead of
            // throwing.
            try
            {
                // receipt
                var receipt = Geometry;

                if (HasGeometry)
                {
                    // create
                    return receipt.ToCompositeCurve();
                }
            }
            catch (Exception e)
            {
                error = new GraphicsError(ObjectErrorType.Geometry, e.GetType() + jm.fwd(11358) + e.Message);
            }

            // default
            return default;
        }
    }
}
