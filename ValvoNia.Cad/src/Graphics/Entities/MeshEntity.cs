using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.ComponentModel;
namespace ValvoNia.Cad.Graphics.Entities
{
    /// <summary>
    /// Mesh entity. <para/>
    /// 3D graphics entity whose graphic behaviour is of a <see cref="ValvoNia.Cad.Geometry.Model.Mesh"/>.
    /// </summary>
    public class MeshEntity : GraphicsEntity, ICloneable, IEquatable<MeshEntity>
    {
        /// <summary>
        /// 3D triangle mesh richly described in world coordinates.
        /// </summary>
        public ValvoNia.Cad.Geometry.Model.Mesh Geometry
        {
            // The getter stamps the current metadata onto the cached model on every read, so
            // changes to the metadata show up without rebuilding the mesh.
            get
            {
                if (HasGeometry)
                {
                    // update
                    geometry.ObjectData = Cam3DMetadata;
                    return geometry as ValvoNia.Cad.Geometry.Model.Mesh;
                }

                // Only this entity can rebuild its model from the rendered mesh; the result is
                // cached in the geometry field so the conversion runs once.
                if (HasEntity)
                {
                    // retrieve
                    geometry = ToGeometry();

                    // validate
                    if (geometry != null)
                    {
                        // A conversion that yields a model other than a mesh stays cached but is
                        // not returned; callers then get null.
                        if (geometry is ValvoNia.Cad.Geometry.Model.Mesh)
                        {
                            // receipt
                            geometry.ObjectData = Cam3DMetadata;
                            return geometry as ValvoNia.Cad.Geometry.Model.Mesh;
                        }
                    }
                }

                // Null when neither side is present or when the conversion failed; check the
                // recorded error in that case.
                return default;
            }
            set
            {
                // Setting the model does not clear a cached rendered mesh, so the two can disagree
                // until the entity is reset.
                geometry = value;
            }
        }

        /// <summary>
        /// 3D graphics mesh optimized for rendering.
        /// </summary>
        [Browsable(false)]
        public devDept.Eyeshot.Entities.Mesh Entity
        {
            get
            {
                // A cached mesh of the right type is returned as is, without restamping metadata.
                if (HasEntity)
                {
                    // validate
                    if (entity is devDept.Eyeshot.Entities.Mesh)
                    {
                        // receipt
                        return entity as devDept.Eyeshot.Entities.Mesh;
                    }
                }

                // The rendered mesh is built lazily from the model and cached, with the current
                // metadata attached at creation.
                if (HasGeometry)
                {
                    // retrieve
                    entity = ToEntity();

                    // validate
                    if (entity != null)
                    {
                        if (entity is devDept.Eyeshot.Entities.Mesh)
                        {
                            // enter
                            entity.EntityData = Cam3DMetadata;
                            return entity as devDept.Eyeshot.Entities.Mesh;
                        }
                    }
                }

                return default;
            }
            set
            {
                // Setting the rendered mesh does not touch the cached model.
                entity = value;
            }
        }

        /// <summary>
        /// New graphics entity with no specified properties.
        /// </summary>
        public MeshEntity() : base() { }

        /// <summary>
        /// New graphics entity with specified properties.
        /// </summary>
        /// <param name="data">data of graphics entity details.</param>
        /// <param name="meta">meta of source object details, if any.</param>
        public MeshEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta) { }

        /// <summary>
        /// New graphics entity from an existing instance.
        /// </summary>
        /// <param name="entity">existing instance of graphics entity.</param>
        public MeshEntity(MeshEntity entity) : base(entity) { }

        /// <summary>
        /// Copy of this instance.
        /// </summary>
        /// <returns>existing instance of graphics entity.</returns>
        public override object Clone()
        {
            return new MeshEntity(this);
        }

        /// <summary>
        /// Whether this instance equals another.
        /// </summary>
        /// <returns>true if both graphics entities are equal.</returns>
        public bool Equals(MeshEntity other)
        {
            // Equality is decided by the shared operator below, so both overloads stay consistent.
            return this == other;
        }

        public override bool Equals(object other)
        {
            return (other is MeshEntity) && this == (MeshEntity)other;
        }

        /// <summary>
        /// Hashing ignores the model, so two entities equal by the base class share a hash even
        /// when their meshes differ.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(MeshEntity left, MeshEntity right)
        {
            // Two null references are equal; one null against a non-null is handled by the base
            // comparison that follows.
            if ((object)left == null && (object)right == null)
                return true;
            if (left as GraphicsEntity != right as GraphicsEntity)
                return false;
            // Models are compared by reference, so two entities holding equal but separate meshes
            // are not equal.
            return (object)left.Geometry == (object)right.Geometry;
        }

        public static bool operator !=(MeshEntity left, MeshEntity right)
        {
            return !(left == right);
        }

        protected override Entity ToEntity()
        {
            // Conversion failures are caught and recorded as a library error rather than thrown;
            // the method then returns null.
            try
            {
                // receipt
                var receipt = Geometry;

                if (HasGeometry)
                {
                    // create
                    return receipt.ToMesh();
                }
            }
            catch (Exception e)
            {
                error = new GraphicsError(ObjectErrorType.Libraries, e.GetType() + jm.fwd(11311) + e.Message);
            }

            // default
            return default;
        }

        /// <summary>
        /// Reading Entity here may itself build the mesh from the model when none is cached.
        /// </summary>
        protected override Model3D ToGeometry()
        {
            try
            {
                // receipt
                var receipt = Entity;

                if (HasEntity)
                {
                    // create
                    return EyeshotHelper.FromMesh(receipt);
                }
            }
            catch (Exception e)
            {
                error = new GraphicsError(ObjectErrorType.Libraries, e.GetType() + jm.fwd(11330) + e.Message);
            }

            // default
            return default;
        }
    }
}
