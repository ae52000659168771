using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.ComponentModel;
namespace ValvoNia.Cad.Graphics.Entities
{
    /// <summary>
    /// Primitive entity. <para/>
    /// </summary>
    public abstract class PrimitiveEntity : SolidEntity, IBRepEntity, ICloneable
    {
        /// <summary>
        /// Solid formed by combining simple geometries.
        /// </summary>
        public PrimitiveSolid Geometry
        {
            // Every read stamps the current metadata onto the stored solid before returning it.
            get
            {
                if (HasGeometry)
                {
                    // update
                    geometry.ObjectData = Cam3DMetadata;
                    return geometry as PrimitiveSolid;
                }

                return default;
            }
            set
            {
                geometry = value;
            }
        }

        /// <summary>
        /// Boundary representation control entity.
        /// </summary>
        [Browsable(false)]
        public Brep Entity
        {
            // The boundary representation is built lazily from the solid and cached in the entity
            // field.
            get
            {
                if (HasEntity)
                {
                    // validate
                    if (entity is Brep)
                    {
                        // receipt
                        return entity as Brep;
                    }
                }

                if (HasGeometry)
                {
                    // retrieve
                    entity = ToEntity();

                    // validate
                    if (entity != null)
                    {
                        // Metadata goes onto the boundary representation through its own update
                        // call rather than a direct field assignment.
                        if (entity is Brep)
                        {
                            // enter
                            (entity as Brep).UpdateMetadata(Cam3DMetadata);
                            return entity as Brep;
                        }
                    }
                }

                return default;
            }
            set
            {
                // Setting the boundary representation leaves the stored solid unchanged.
                entity = value;
            }
        }

        /// <summary>
        /// New graphics entity with no specified properties.
        /// </summary>
        public PrimitiveEntity() : base() { }

        /// <summary>
        /// New graphics entity with specified properties.
        /// </summary>
        /// <param name="data">data of graphics entity details.</param>
        /// <param name="meta">meta of source object details, if any.</param>
        public PrimitiveEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta) { }

        /// <summary>
        /// New graphics entity from an existing instance.
        /// </summary>
        /// <param name="entity">existing instance of graphics entity.</param>
        public PrimitiveEntity(PrimitiveEntity entity) : base(entity) { }

        /// <summary>
        /// Copy of this instance.
        /// </summary>
        /// <returns>no instance, as the primitive entity is abstract.</returns>
        public override object Clone() => default;

        /// <summary>
        /// Derived entities hide Geometry with a narrower type, so their own conversion reads their
        /// own property.
        /// </summary>
        protected override Entity ToEntity()
        {
            try
            {
                // receipt
                var receipt = Geometry;

                if (HasGeometry)
                {
                    // create
                    return receipt.ToBrep();
                }
            }
            catch (Exception e)
            {
                // Errors from the conversion are recorded as geometry errors; the method then
                // returns null.
                error = new GraphicsError(ObjectErrorType.Geometry, e.GetType() + jm.fwd(11374) + e.Message);
            }

            // default
            return default;
        }
    }
}
