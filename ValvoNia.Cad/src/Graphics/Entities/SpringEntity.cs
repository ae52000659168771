using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.ComponentModel;
namespace ValvoNia.Cad.Graphics.Entities
{
    /// <summary>
    /// Spring entity. <para/>
    /// 3D graphics entity whose graphic behaviour is of a <see cref="SpringSolid"/>.
    /// </summary>
    public class SpringEntity : PrimitiveEntity, IBRepEntity, ICloneable
    {
        /// <summary>
        /// Spring solid.
        /// </summary>
        public new SpringSolid Geometry
        {
            // The stored model is cast to a spring; any other solid stored here reads as null.
            get
            {
                if (HasGeometry)
                {
                    // update
                    geometry.ObjectData = Cam3DMetadata;
                    return geometry as SpringSolid;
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
        public new Brep Entity
        {
            // Hides the base property so the spring uses its own conversion and metadata stamping.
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
                // Setting the boundary representation leaves the spring solid unchanged.
                entity = value;
            }
        }

        /// <summary>
        /// New graphics entity with no specified properties.
        /// </summary>
        public SpringEntity() : base() { }

        /// <summary>
        /// New graphics entity with specified properties.
        /// </summary>
        /// <param name="data">data of graphics entity details.</param>
        /// <param name="meta">meta of source object details, if any.</param>
        public SpringEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta) { }

        /// <summary>
        /// New graphics entity from an existing instance.
        /// </summary>
        /// <param name="entity">existing instance of graphics entity.</param>
        public SpringEntity(SpringEntity entity) : base(entity) { }

        /// <summary>
        /// Copy of this instance.
        /// </summary>
        /// <returns>existing instance of graphics entity.</returns>
        public override object Clone()
        {
            // Copies through the base copy constructors; no extra spring state is held here.
            return new SpringEntity(this);
        }

        protected override Entity ToEntity()
        {
            // Conversion errors are recorded rather than thrown, and null is returned.
            try
            {
                // receipt
                var receipt = Geometry;

                // The spring is cast to its primitive base so the shared conversion to a boundary
                // representation is used.
                if (HasGeometry)
                {
                    // create
                    return ((PrimitiveSolid)receipt).ToBrep();
                }
            }
            catch (Exception e)
            {
                error = new GraphicsError(ObjectErrorType.Geometry, e.GetType() + jm.fwd(11166) + e.Message);
            }

            // default
            return default;
        }
    }
}
