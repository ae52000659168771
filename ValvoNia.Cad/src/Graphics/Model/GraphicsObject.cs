using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Graphics.Model
{
    /// <summary>
    /// Graphics object that groups its entities by GraphicsEntityData key, links to an owning
    /// GraphicsModel, and finds its CAM item by Id; Id -1 and Type Unknown mark an object that is
    /// not yet set up.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Type={this.Type} [Nb. Entities={this.Entities?.Count}, Error={this.HasError}]")]
    public class GraphicsObject : GraphicsMetadata, IDisposable, ICloneable, IEquatable<GraphicsObject>
    {
        private GraphicsModel model;

        public GraphicsModel Model
        {
            get => this.model;

            // Assigning a non-null model appends this object to the model's Objects list (when
            // that list exists) and copies the model onto every entity in every list; assigning
            // null only clears the field and leaves the entities as they are.
            internal set
            {
                this.model = value;

                if (value != null)
                {
                    if (this.model.Objects != null)
                    {
                        this.model.Objects.Add(this);
                    }

                    if (this.Entities?.Count > 0)
                    {
                        foreach (var entities in this.Entities.Values)
                        {
                            if (entities != null && entities.Count > 0)
                            {
                                foreach (var entity in entities)
                                {
                                    entity.Model = this.Model;
                                }
                            }
                        }
                    }
                }
            }
        }

        private int id;
        public int Id => this.id;

        private ObjectType type;

        public ObjectType Type
        {
            get => this.type;
            set => this.type = value;
        }

        /// <summary>
        /// Checks every entity in every list and returns true at the first one that reports an
        /// error; a null or empty dictionary, or lists that are null or empty, give false.
        /// </summary>
        public bool HasError
        {
            get
            {
                if (this.entities?.Count > 0)
                {
                    foreach (var data in this.entities.Keys)
                    {
                        if (this.entities[data]?.Count > 0)
                        {
                            foreach (var entity in this.entities[data])
                            {
                                if (entity.HasError)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Maps each entity description (type, object type, modelling, level, deformation, display
        /// type) to the entities that share it; it is null after Dispose.
        /// </summary>
        private Dictionary<GraphicsEntityData, List<GraphicsEntity>> entities;

        public Dictionary<GraphicsEntityData, List<GraphicsEntity>> Entities => this.entities;

        /// <summary>
        /// Builds a new GraphicsMetadata from this object on each read, so changes to the result do
        /// not reach this object.
        /// </summary>
        public GraphicsMetadata GraphicsMetadata => new GraphicsMetadata(this);

        public GraphicsObject()
        {
            this.model = null;
            this.entities = new Dictionary<GraphicsEntityData, List<GraphicsEntity>>();
            this.id = -1;
            this.type = ObjectType.Unknown;
        }

        public GraphicsObject(int id, ObjectType type) : this()
        {
            this.id = id;
            this.type = type;
        }

        /// <summary>
        /// Copies metadata, model, Id and Type from the source. When the source has no dictionary,
        /// this copy's dictionary stays null, because this constructor chains to the base
        /// constructor and not to the parameterless one.
        /// </summary>
        public GraphicsObject(GraphicsObject obj) : base(obj)
        {
            if (obj != null)
            {
                this.model = obj.Model;
                this.id = obj.Id;
                this.type = obj.Type;

                if (obj.Entities != null)
                {
                    this.entities = new Dictionary<GraphicsEntityData, List<GraphicsEntity>>();

                    foreach (var data in obj.Entities.Keys)
                    {
                        if (obj.Entities[data] != null)
                        {
                            // Entities are not inserted into the new dictionary here; each clone
                            // only receives this object as its Parent, and the source's own
                            // entities are left untouched.
                            foreach (var value in obj.Entities[data])
                            {
                                ((GraphicsEntity)value.Clone()).Parent = this;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The base is disposed first, then the fields return to their defaults and every entity is
        /// disposed. Afterwards Entities is null, so HasError returns false and every GetEntities
        /// overload returns null.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            this.type = ObjectType.Unknown;
            this.model = null;
            this.id = -1;

            if (this.entities?.Count > 0)
            {
                foreach (var data in this.entities.Keys)
                {
                    if (this.entities[data]?.Count > 0)
                    {
                        foreach (var entity in this.entities[data])
                        {
                            entity.Dispose();
                        }
                    }
                }
            }

            this.entities = null;
        }

        public override object Clone()
        {
            return new GraphicsObject(this);
        }

        /// <summary>
        /// Both Equals overloads defer to the == operator, so equality is structural and not by
        /// reference.
        /// </summary>
        public bool Equals(GraphicsObject other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is GraphicsObject && (GraphicsObject)other == this;
        }

        /// <summary>
        /// The hash comes from the metadata alone, so objects that differ only in Id, Type or
        /// entities can share a hash code, which is allowed for equal and unequal objects alike.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Objects are equal when metadata, Id, Type and every entity list match. The lists must
        /// have the same keys and the same entities in the same order.
        /// </summary>
        public static bool operator ==(GraphicsObject left, GraphicsObject right)
        {
            if (((object)left == null) && ((object)right == null))
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            if (!((GraphicsMetadata)left == (GraphicsMetadata)right))
            {
                return false;
            }

            if (left.Id != right.Id || left.Type != right.Type)
            {
                return false;
            }

            // These count checks also cover null dictionaries: with left null and right empty,
            // null != 0 fails the comparison at 212, and two null dictionaries pass all three
            // checks and compare equal.
            if (left.Entities?.Count == 0 && right.Entities?.Count > 0)
            {
                return false;
            }

            if (left.Entities?.Count > 0 && right.Entities?.Count == 0)
            {
                return false;
            }

            if ((left.Entities?.Count) != (right.Entities?.Count))
            {
                return false;
            }

            if (left.Entities != null && left.Entities.Count > 0)
            {
                // right.Entities cannot be null here, because the counts were just shown to be
                // equal and greater than zero.
                foreach (var data in left.Entities.Keys)
                {
                    if (!right.Entities.ContainsKey(data))
                    {
                        return false;
                    }

                    if (left.Entities[data]?.Count == 0 && right.Entities[data]?.Count > 0)
                    {
                        return false;
                    }

                    if (left.Entities[data]?.Count > 0 && right.Entities[data]?.Count == 0)
                    {
                        return false;
                    }

                    // Two null lists under the same key give equal null counts and are treated as
                    // matching without comparing elements.
                    if (left.Entities[data]?.Count != right.Entities[data]?.Count)
                    {
                        return false;
                    }

                    if (left.Entities[data] != null && left.Entities[data].Count > 0)
                    {
                        // Entities are compared pairwise by index, so the same entities in a
                        // different order make the objects unequal.
                        for (int i = 0; i < left.Entities[data].Count; i++)
                        {
                            if (left.Entities[data][i] != right.Entities[data][i])
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        public static bool operator !=(GraphicsObject left, GraphicsObject right)
        {
            return !(left == right);
        }

        /// <summary>
        /// An object is valid only with an Id of 0 or more, a known Type, a non-empty dictionary
        /// and a model. For ProfileItem and Part models, the CAM item must also resolve to a
        /// Profile or a Part, and every entity list must be non-empty with every entity valid.
        /// </summary>
        public bool IsValid()
        {
            if (this.Id >= 0 && this.Type != ObjectType.Unknown && this.Entities?.Count != 0 && this.Model != null)
            {
                var item = GetCam3DItem();

                var modelType = this.Model.Type;

                if (modelType == ModelType.ProfileItem)
                {
                    if (item == null || !(item is Profile))
                    {
                        return false;
                    }
                }
                else if (modelType == ModelType.Part)
                {
                    if (item == null || !(item is Part))
                    {
                        return false;
                    }
                }
                else
                {
                    // For any other model type, the basic checks are enough and the entities are
                    // not inspected.
                    return true;
                }

                foreach (var data in this.Entities.Keys)
                {
                    if (this.Entities[data]?.Count == 0)
                    {
                        return false;
                    }

                    foreach (var entity in this.Entities[data])
                    {
                        if (!entity.IsValid())
                        {
                            return false;
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first Object-type block of the model whose ObjectId equals this Id, or null
        /// when there is no model or the model has no blocks.
        /// </summary>
        public GraphicsBlock GetParentBlock()
        {
            return (this.Model != null && this.Model.Blocks != null && this.Model.Blocks.Count > 0) ? this.Model.Blocks.Where(a => a.Type == BlockType.Object && a.ObjectId == this.Id).FirstOrDefault() : null;
        }

        /// <summary>
        /// Hands this object to the model's datasource only when it has entities, a model with a
        /// datasource, and an Id other than the unassigned -1; in any other case the call does
        /// nothing.
        /// </summary>
        public void MoveToDatasource()
        {
            if (this.Entities?.Count > 0)
            {
                if (this.Model != null)
                {
                    if (this.Model.Datasource != null && this.Id > -1)
                    {
                        this.Model.Datasource.AddObject(this);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the CAM item by Id. Profiles in the base data are used for ProfileItem models
        /// and parts in the project structure for Part models. Any other model type, an empty
        /// collection, a missing datasource or an Id of -1 gives null.
        /// </summary>
        public virtual ICam3DItem GetCam3DItem()
        {
            if (this.Id > -1)
            {
                if (this.Model?.Datasource?.Cam3D != null)
                {
                    var modelType = this.Model.Type;

                    if (modelType == ModelType.ProfileItem)
                    {
                        if (this.Model.Datasource.Cam3D.BaseData.Profiles?.Count > 0)
                        {
                            return this.Model.Datasource.Cam3D.BaseData.Profiles.GetItemById(this.Id);
                        }
                    }
                    else if (modelType == ModelType.Part)
                    {
                        if (this.Model.Datasource.Cam3D.ProjectStructure.Parts?.Count > 0)
                        {
                            return this.Model.Datasource.Cam3D.ProjectStructure.Parts.GetItemById(this.Id);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Adding only sets the entity's Parent to this object; this method does not write to the
        /// dictionary itself, and a null entity is ignored.
        /// </summary>
        public void AddEntity(GraphicsEntity entity)
        {
            if (entity != null)
            {
                entity.Parent = this;
            }
        }

        /// <summary>
        /// Null or empty input does nothing; otherwise each entity goes through AddEntity in list
        /// order.
        /// </summary>
        public void AddEntities(List<GraphicsEntity> entities)
        {
            if (entities != null && entities.Count > 0)
            {
                foreach (var entity in entities)
                {
                    AddEntity(entity);
                }
            }
        }

        /// <summary>
        /// Each single-criterion overload keeps the keys whose matching field equals the argument
        /// and flattens their lists into one new list. It returns null, not an empty list, when the
        /// dictionary is null or empty.
        /// </summary>
        public List<GraphicsEntity> GetEntities(EntityType type)
        {
            return this.entities?.Count > 0 ? this.entities.Keys.Where(a => this.entities.ContainsKey(a) && a.Type == type).Select(a => this.entities[a]).SelectMany(entities => entities).ToList() : null;
        }

        public List<GraphicsEntity> GetEntities(ObjectType objectType)
        {
            return this.entities?.Count > 0 ? this.entities.Keys.Where(a => this.entities.ContainsKey(a) && a.ObjectType == objectType).Select(a => this.entities[a]).SelectMany(entities => entities).ToList() : null;
        }

        public List<GraphicsEntity> GetEntities(ModellingType modelling)
        {
            return this.entities?.Count > 0 ? this.entities.Keys.Where(a => this.entities.ContainsKey(a) && a.Modelling == modelling).Select(a => this.entities[a]).SelectMany(entities => entities).ToList() : null;
        }

        public List<GraphicsEntity> GetEntities(RepresentationLevel level)
        {
            return this.entities?.Count > 0 ? this.entities.Keys.Where(a => this.entities.ContainsKey(a) && a.Level == level).Select(a => this.entities[a]).SelectMany(entities => entities).ToList() : null;
        }

        public List<GraphicsEntity> GetEntities(DeformationState deformation)
        {
            return this.entities?.Count > 0 ? this.entities.Keys.Where(a => this.entities.ContainsKey(a) && a.Deformation == deformation).Select(a => this.entities[a]).SelectMany(entities => entities).ToList() : null;
        }

        public List<GraphicsEntity> GetEntities(EntityDisplayType displayType)
        {
            return this.entities?.Count > 0 ? this.entities.Keys.Where(a => this.entities.ContainsKey(a) && a.DisplayType == displayType).Select(a => this.entities[a]).SelectMany(entities => entities).ToList() : null;
        }

        /// <summary>
        /// An argument left at Unknown (Default for the display type) acts as a wildcard. For
        /// example, passing only a type keeps every key with that type whatever its other fields,
        /// and passing nothing returns all entities. This means entities keyed with a Default
        /// display type cannot be picked out alone through this overload.
        /// </summary>
        public List<GraphicsEntity> GetEntities(EntityType type = EntityType.Unknown, ObjectType objectType = ObjectType.Unknown, ModellingType modelling = ModellingType.Unknown, RepresentationLevel level = RepresentationLevel.Unknown, DeformationState deformation = DeformationState.Unknown, EntityDisplayType displayType = EntityDisplayType.Default)
        {
            return this.entities?.Count > 0 ? this.entities.Keys.Where(a => this.entities.ContainsKey(a) && (a.Type == type || (type == EntityType.Unknown && a.Type != type)) && (a.ObjectType == objectType || (objectType == ObjectType.Unknown && a.ObjectType != objectType)) && (a.Modelling == modelling || (modelling == ModellingType.Unknown && a.Modelling != modelling)) && (a.Level == level || (level == RepresentationLevel.Unknown && a.Level != level)) && (a.Deformation == deformation || (deformation == DeformationState.Unknown && a.Deformation != deformation)) && (a.DisplayType == displayType || (displayType == EntityDisplayType.Default && a.DisplayType != displayType))).Select(a => this.entities[a]).SelectMany(entities => entities).ToList() : null;
        }

        /// <summary>
        /// The deformation and display type are passed at their wildcard values, so entities match
        /// whatever those two fields are.
        /// </summary>
        public List<GraphicsEntity> GetEntities(EntityType type = EntityType.Unknown, ObjectType objectType = ObjectType.Unknown, ModellingType modelling = ModellingType.Unknown, RepresentationLevel level = RepresentationLevel.Unknown)
        {
            return GetEntities(type, objectType, modelling, level, DeformationState.Unknown);
        }

        /// <summary>
        /// The object type is passed as Unknown, so it matches any object type, along with any
        /// deformation and display type.
        /// </summary>
        public List<GraphicsEntity> GetEntities(EntityType type = EntityType.Unknown, ModellingType modelling = ModellingType.Unknown, RepresentationLevel level = RepresentationLevel.Unknown)
        {
            return GetEntities(type, ObjectType.Unknown, modelling, level);
        }

        /// <summary>
        /// Only the type and the modelling filter; every other field is passed as a wildcard.
        /// </summary>
        public List<GraphicsEntity> GetEntities(EntityType type = EntityType.Unknown, ModellingType modelling = ModellingType.Unknown)
        {
            return GetEntities(type, ObjectType.Unknown, modelling, RepresentationLevel.Unknown);
        }

        /// <summary>
        /// The key's fields become filters, so any Unknown or Default field in data widens the
        /// match. The result can therefore hold entities from keys other than data itself; use
        /// HasData to test for an exact key.
        /// </summary>
        public List<GraphicsEntity> GetEntities(GraphicsEntityData data)
        {
            return GetEntities(data.Type, data.ObjectType, data.Modelling, data.Level, data.Deformation, data.DisplayType);
        }

        /// <summary>
        /// Tests for the exact key, so it is false when the dictionary is null or empty even if
        /// some other key would match data's fields.
        /// </summary>
        public bool HasData(GraphicsEntityData data)
        {
            return this.entities?.Count > 0 && this.entities.ContainsKey(data);
        }
    }
}
