/*
 * Defines an abstract graphics item that holds a CAD entity in two forms, a geometry model and an
 * Eyeshot entity, and builds either one from the other on demand through overridable conversion
 * hooks. Setting Data writes the item's classification enums into the inherited metadata as named
 * entries. Setting Parent registers the item in the parent's lookup keyed by that Data, so Data
 * should be assigned first. Each time a representation is handed out, a fresh metadata snapshot of
 * the item is attached to it. A small error record gives the item its validity state and compares
 * by error type and detail text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Model;
using System.Drawing;

namespace ValvoNia.Cad.Graphics.Model
{
    [DebuggerDisplay("Data={Data}, HasGeometry={HasGeometry}, HasEntity={HasEntity}, Error={ErrorType}")]
    public abstract class GraphicsEntity : GraphicsMetadata, IDisposable, ICloneable, IEquatable<GraphicsEntity>
    {
        #region Fields

        /// <summary>
        /// Backing field for Model; the Parent setter also overwrites it with the parent's model.
        /// </summary>
        private GraphicsModel model;
        private GraphicsObject parent;

        protected GraphicsEntityData data;
        protected Color color;
        protected GraphicsError error;
        protected Model3D geometry;
        protected Entity entity;

        #endregion

        #region Properties

        public GraphicsModel Model
        {
            get { return model; }
            internal set {
                model = value;
            }
        }

        /// <summary>
        /// Attaching a parent makes the item take the parent's model and appends it to the list
        /// stored under its Data in the parent's Entities map, creating that list on first use. If
        /// Data is null or the map is null, the item is attached but not registered. Setting null
        /// clears only the parent link and leaves the model and any registration in place.
        /// </summary>
        public GraphicsObject Parent
        {
            get { return parent; }
            internal set {
                parent = value;
                if (value != null) {
                    model = parent.Model;
                    if (parent.Entities != null) {
                        if (Data != null) {
                            if (!parent.Entities.ContainsKey(Data)) {
                                parent.Entities.Add(Data, new List<GraphicsEntity>());
                            }
                            parent.Entities[Data].Add(this);
                        }
                    }
                }
            }
        }

        public GraphicsEntityData Data
        {
            get { return data; }
            // Each classification enum is stored as a metadata entry whose key is the enum type's
            // name and whose value is the member name, for example key "EntityType" with the name
            // of data.Type. A null Data leaves earlier entries untouched.
            internal set {
                data = value;
                if (data != null) {
                    Add(typeof(EntityType).Name, Enum.GetName(typeof(EntityType), data.Type));
                    Add(typeof(ObjectType).Name, Enum.GetName(typeof(ObjectType), data.ObjectType));
                    Add(typeof(ModellingType).Name, Enum.GetName(typeof(ModellingType), data.Modelling));
                    Add(typeof(RepresentationLevel).Name, Enum.GetName(typeof(RepresentationLevel), data.Level));
                    Add(typeof(DeformationState).Name, Enum.GetName(typeof(DeformationState), data.Deformation));
                    Add(typeof(EntityDisplayType).Name, Enum.GetName(typeof(EntityDisplayType), data.DisplayType));
                }
            }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public GraphicsError Error
        {
            get { return error; }
            set { error = value; }
        }

        public bool HasError =>
            (error != null && error.Type != ObjectErrorType.None);

        public ObjectErrorType ErrorType =>
            (error != null ? error.Type : ObjectErrorType.None);

        /// <summary>
        /// Returns the stored geometry when there is one, otherwise converts the entity through
        /// ToGeometry and caches the result, so a later read skips the conversion. Each read stamps
        /// the result with a new metadata snapshot, and it returns null when neither form exists or
        /// the conversion yields null.
        /// </summary>
        public Model3D Geometry
        {
            get {
                if (HasGeometry) {
                    geometry.ObjectData = Cam3DMetadata;
                    return geometry;
                }
                if (HasEntity) {
                    geometry = ToGeometry();
                    if (geometry != null) {
                        geometry.ObjectData = Cam3DMetadata;
                    }
                    return geometry;
                }
                return null;
            }
            set { geometry = value; }
        }

        public bool HasGeometry =>
            (geometry != null);

        /// <summary>
        /// Mirror of Geometry: returns the stored entity, otherwise builds one from the geometry
        /// through ToEntity and caches it, stamping EntityData with a new metadata snapshot on
        /// every read.
        /// </summary>
        public Entity Entity
        {
            get {
                if (HasEntity) {
                    entity.EntityData = Cam3DMetadata;
                    return entity;
                }
                if (HasGeometry) {
                    entity = ToEntity();
                    if (entity != null) {
                        entity.EntityData = Cam3DMetadata;
                    }
                    return entity;
                }
                return null;
            }
            set { entity = value; }
        }

        public bool HasEntity =>
            (entity != null);

        /// <summary>
        /// Builds a new metadata object from this item on every access, so each stamped
        /// representation gets its own instance instead of a shared one.
        /// </summary>
        public GraphicsMetadata Cam3DMetadata =>
            new GraphicsMetadata(this);

        #endregion

        #region Constructors

        public GraphicsEntity()
        {
            model = null;
            parent = null;
            data = new GraphicsEntityData();
            color = Color.Empty;
            error = null;
            geometry = null;
            entity = null;
        }

        /// <summary>
        /// Data is assigned before the optional metadata is merged, so the merge can replace only
        /// keys outside CopyFrom's ignore list, such as the display-type entry.
        /// </summary>
        public GraphicsEntity(GraphicsEntityData data, GraphicsMetadata meta = null)
            : this()
        {
            Data = data;
            if (meta != null) {
                CopyFrom(meta);
            }
        }

        /// <summary>
        /// Model and Parent are not carried over, so the copy starts detached and is not registered
        /// in any parent's Entities map. Reading the source's Geometry and Entity properties also
        /// stamps fresh metadata onto the source's own representations.
        /// </summary>
        public GraphicsEntity(GraphicsEntity entity)
            : base(entity)
        {
            if (entity != null) {
                color = entity.Color;
                if (entity.Data != null) {
                    Data = (GraphicsEntityData)entity.Data.Clone();
                }
                if (entity.Error != null) {
                    Error = (GraphicsError)entity.Error.Clone();
                }
                if (entity.HasGeometry) {
                    if (entity.Geometry != null) {
                        geometry = (Model3D)entity.Geometry.Clone();
                    }
                }
                if (entity.HasEntity) {
                    if (entity.Entity != null) {
                        this.entity = (Entity)entity.Entity.Clone();
                    }
                }
            }
        }

        #endregion

        #region Methods

        #region Dispose

        /// <summary>
        /// Only the entity is disposed; the geometry reference is simply dropped, and all links are
        /// cleared so the item no longer points at its model or parent.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            model = null;
            color = Color.Empty;
            data = null;
            error = null;
            parent = null;
            geometry = null;
            if (entity != null)
            {
                entity.Dispose();
            }
            entity = null;
        }

        #endregion

        #region Clone

        public override object Clone()
        {
            return null;
        }

        #endregion

        #region Equals

        public bool Equals(GraphicsEntity other)
        {
            return (this == other);
        }

        public override bool Equals(object other)
        {
            return ((other is GraphicsEntity) && (this == (GraphicsEntity)other));
        }

        #endregion

        #region GetHashCode

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Operators

        /// <summary>
        /// Two nulls are equal and a single null is unequal. Otherwise the items must match on
        /// inherited metadata, colour, Data, the geometry instance by reference and the entity. The
        /// comparison reads the Geometry and Entity properties, so it can run a conversion and
        /// cache the result on either operand.
        /// </summary>
        public static bool operator ==(GraphicsEntity left, GraphicsEntity right)
        {
            if ((object)left == null && (object)right == null) {
                return true;
            }
            if ((object)left == null) {
                return false;
            }
            if ((object)right == null) {
                return false;
            }
            if (!((GraphicsMetadata)left == (GraphicsMetadata)right)) {
                return false;
            }
            if (left.Color != right.Color) {
                return false;
            }
            if (left.Data != right.Data) {
                return false;
            }
            if ((object)left.Geometry != (object)right.Geometry) {
                return false;
            }
            if (left.Entity != right.Entity) {
                return false;
            }
            return true;
        }

        public static bool operator !=(GraphicsEntity left, GraphicsEntity right)
        {
            return (!(left == right));
        }

        #endregion

        #region Virtual

        /// <summary>
        /// Default conversion hook that yields no entity; derived types override it to build the
        /// display entity from the geometry model.
        /// </summary>
        protected virtual Entity ToEntity() =>
            null;

        /// <summary>
        /// Default conversion hook that yields no geometry; derived types override it to build the
        /// geometry model from the display entity.
        /// </summary>
        protected virtual Model3D ToGeometry() =>
            null;

        #endregion

        /// <summary>
        /// An item counts as valid only when it has Data, a parent and a model, holds at least one
        /// representation, and carries no error other than None.
        /// </summary>
        public virtual bool IsValid()
        {
            if (Data == null ||
                Parent == null ||
                Model == null) {
                return false;
            }
            if (!HasGeometry && !HasEntity) {
                return false;
            }
            if (HasError) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The existing geometry is treated as the source: with UpdateEntity or UpdateAll the
        /// entity is rebuilt, and a null result from ToEntity clears it. Any other mode only
        /// restamps metadata on the current entity. The entity-only branch acts only for
        /// UpdateGeometry or UpdateAll. An item holding just an entity is left unchanged by
        /// UpdateEntity, and an item with neither form is left unchanged by every mode.
        /// </summary>
        public void Update(EntityUpdateMode mode)
        {
            if (HasGeometry) {
                if (mode == EntityUpdateMode.UpdateEntity || mode == EntityUpdateMode.UpdateAll) {
                    entity = ToEntity();
                }
                if (entity != null) {
                    entity.EntityData = Cam3DMetadata;
                }
            }
            else if (HasEntity) {
                if (mode == EntityUpdateMode.UpdateGeometry || mode == EntityUpdateMode.UpdateAll) {
                    if (geometry == null) {
                        geometry = ToGeometry();
                    }
                    if (geometry != null) {
                        geometry.ObjectData = Cam3DMetadata;
                    }
                }
            }
        }

        public override void CopyFrom(GraphicsMetadata other)
        {
            if (other == null) {
                return;
            }
            // These keys are the classification entries written by the Data setter; skipping them
            // keeps the item's own classification when foreign metadata is merged in. The
            // display-type key is not listed, so it is copied over.
            var ignores = new List<string>()
            {
                typeof(EntityType).Name,
                typeof(ObjectType).Name,
                typeof(ModellingType).Name,
                typeof(DeformationState).Name,
                typeof(RepresentationLevel).Name
            };
            foreach (var key in other.Keys) {
                if (ignores.Contains(key)) {
                    continue;
                }
                // Keys other than the five in the ignore list are copied through Add, so an entry
                // with a matching key takes the value from other.
                Add(key, other[key]);
            }
        }

        #endregion
    }

    /// <summary>
    /// Records what went wrong with an item as an error type plus free-text details; a type of None
    /// counts as no error for HasError.
    /// </summary>
    public class GraphicsError : ICloneable, IDisposable, IEquatable<GraphicsError>
    {
        #region Fields

        private ObjectErrorType type;
        private string details;

        #endregion

        #region Properties

        public ObjectErrorType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Details
        {
            get { return details; }
            set { details = value; }
        }

        #endregion

        #region Constructors

        public GraphicsError()
        {
            type = ObjectErrorType.None;
            details = string.Empty;
        }

        /// <summary>
        /// Passing null as details stores null, unlike the parameterless constructor, which stores
        /// an empty string.
        /// </summary>
        public GraphicsError(ObjectErrorType type, string details = "")
            : this()
        {
            this.type = type;
            this.details = details;
        }

        /// <summary>
        /// When the source is null, the copy has no error type and empty details, like a new error.
        /// </summary>
        public GraphicsError(GraphicsError error)
            : this()
        {
            if (error != null) {
                type = error.Type;
                if (!string.IsNullOrEmpty(error.Details)) {
                    details = (string)error.Details.Clone();
                }
            }
        }

        #endregion

        #region Methods

        #region Dispose

        /// <summary>
        /// Resets the record to the no-error state rather than releasing anything, so a disposed
        /// error is treated as no error by HasError.
        /// </summary>
        public void Dispose()
        {
            type = ObjectErrorType.None;
            details = string.Empty;
        }

        #endregion

        #region Clone

        public object Clone()
        {
            return new GraphicsError(this);
        }

        #endregion

        #region Equals

        public bool Equals(GraphicsError other)
        {
            return (this == other);
        }

        public override bool Equals(object other)
        {
            return ((other is GraphicsError) && (this == (GraphicsError)other));
        }

        #endregion

        #region GetHashCode

        /// <summary>
        /// Combines the same two values that the equality operator compares, so equal errors
        /// produce equal hash codes, and a null details value contributes zero.
        /// </summary>
        public override int GetHashCode()
        {
            return type.GetHashCode() ^ (details != null ? details.GetHashCode() : 0);
        }

        #endregion

        #region Operators

        public static bool operator ==(GraphicsError left, GraphicsError right)
        {
            if ((object)left == null && (object)right == null) {
                return true;
            }
            if ((object)left == null) {
                return false;
            }
            if ((object)right == null) {
                return false;
            }
            // Details are compared as string values, so two separate error objects with the same
            // type and text are equal.
            if (left.Type != right.Type || left.Details != right.Details) {
                return false;
            }
            return true;
        }

        public static bool operator !=(GraphicsError left, GraphicsError right)
        {
            return (!(left == right));
        }

        #endregion

        #endregion
    }
}
