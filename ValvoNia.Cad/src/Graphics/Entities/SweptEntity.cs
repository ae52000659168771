using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.ComponentModel;
namespace ValvoNia.Cad.Graphics.Entities
{
    /// <summary>
    /// Swept entity. <para/>
    /// 3D graphics entity whose graphic behaviour is of a <see cref="SweptFace"/>.
    /// </summary>
    public class SweptEntity : SolidEntity, IBRepEntity, ICloneable
    {
        /// <summary>
        /// Solid formed by sweeping planar curve.
        /// </summary>
        public SweptFace Geometry
        {
            // Each read stamps the current metadata onto the swept face before returning it.
            get
            {
                if (HasGeometry)
                {
                    // update
                    geometry.ObjectData = Cam3DMetadata;
                    return geometry as SweptFace;
                }

                // Null when no model is set or the stored model is not a swept face.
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
            // The boundary representation is built lazily from the swept face and cached.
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
                        // Metadata is attached only when the boundary representation is first
                        // built.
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
                // Setting the boundary representation leaves the swept face unchanged.
                entity = value;
            }
        }

        /// <summary>
        /// New graphics entity with no specified properties.
        /// </summary>
        public SweptEntity() : base() { }

        /// <summary>
        /// New graphics entity with specified properties.
        /// </summary>
        /// <param name="data">data of graphics entity details.</param>
        /// <param name="meta">meta of source object details, if any.</param>
        public SweptEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta) { }

        /// <summary>
        /// New graphics entity from an existing instance.
        /// </summary>
        /// <param name="entity">existing instance of graphics entity.</param>
        public SweptEntity(SweptEntity entity) : base(entity) { }

        /// <summary>
        /// Copy of this instance.
        /// </summary>
        /// <returns>existing instance of graphics entity.</returns>
        public override object Clone()
        {
            return new SweptEntity(this);
        }

        protected override Entity ToEntity()
        {
            // Conversion errors are recorded as geometry errors and null is returned instead of
            // throwing.
            try
            {
                // receipt
                var receipt = Geometry;

                // A swept face builds its boundary representation directly, without a primitive
                // base cast.
                if (HasGeometry)
                {
                    // create
                    return receipt.ToBrep();
                }
            }
            catch (Exception e)
            {
                error = new GraphicsError(ObjectErrorType.Geometry, e.GetType() + jm.fwd(11174) + e.Message);
            }

            // default
            return default;
        }
    }
}
