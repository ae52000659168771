using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
namespace ValvoNia.Cad.Graphics.Model
{
    /// <summary>
    /// Null-conditional counts keep the debugger view working after Dispose, which sets both lists
    /// to null.
    /// </summary>
    [DebuggerDisplay("Type={this.Type} [Nb. Blocks={this.Blocks?.Count}, Nb. Objects={this.Objects?.Count}]")]
    public class GraphicsModel : GraphicsMetadata, IDisposable, ICloneable, IEquatable<GraphicsModel>
    {
        /// <summary>
        /// Model type
        /// </summary>
        private ModelType type;

        /// <summary>
        /// List of model blocks
        /// </summary>
        private List<GraphicsBlock> blocks;

        /// <summary>
        /// List of model objects
        /// </summary>
        private List<GraphicsObject> objects;

        /// <summary>
        /// Datasource
        /// </summary>
        private GraphicsData datasource;

        /// <summary>
        /// Type
        /// </summary>
        public ModelType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Blocks
        /// </summary>
        public List<GraphicsBlock> Blocks
        {
            // Returns the live list, not a copy, so callers add and remove blocks on the model
            // itself.
            get { return blocks; }
        }

        /// <summary>
        /// Objects
        /// </summary>
        public List<GraphicsObject> Objects
        {
            // Returns the live list, not a copy; changes made through it change the model and its
            // equality result.
            get { return objects; }
        }

        /// <summary>
        /// Datasource
        /// </summary>
        public GraphicsData Datasource
        {
            get { return datasource; }
            set { datasource = value; }
        }

        /// <summary>
        /// Gets metadata from this model
        /// </summary>
        public GraphicsMetadata GraphicsMetadata
        {
            // Builds a new metadata snapshot on every read, so edits to the returned object never
            // reach this model.
            get { return new GraphicsMetadata(this); }
        }

        /// <summary>
        /// The name that the root block of a model carries, and no other block.
        /// </summary>
        public const string RootBlockName = "Root";

        /// <summary>
        /// Default constructor
        /// </summary>
        public GraphicsModel()
        {
            // Assign defaults
            type = ModelType.Unknown;
            // A new model starts with empty, non-null lists and a datasource. IsEmpty still
            // returns false for it, because the datasource is set.
            blocks = new List<GraphicsBlock>();
            objects = new List<GraphicsObject>();
            datasource = new GraphicsData();
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="type"></param>
        public GraphicsModel(ModelType type) : this()
        {
            // Chains to the default constructor first so the lists and datasource exist before the
            // type is overridden.
            this.type = type;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="model"></param>
        public GraphicsModel(GraphicsModel model) : base(model) 
        {
            // Nothing to clone
            if ((object)model == null)
                return;

            // Copy data
            this.type = model.Type;

            // Nothing to clone
            if (model.Blocks != null)
            {
                // Copy blocks
                this.blocks = new List<GraphicsBlock>();
                // Each block is cloned rather than shared, so the copy never points at the
                // source's block instances. The clone's Model is set to this copy.
                foreach (var blck in model.Blocks)
                    ((GraphicsBlock)blck.Clone()).Model = this;
            }

            // Nothing to clone
            if (model.Objects != null)
            {
                // Copy objects
                this.objects = new List<GraphicsObject>();
                // Objects are cloned one by one, as blocks are, and each clone's Model is set to
                // this copy instead of the source model.
                foreach (var objct in model.Objects)
                    ((GraphicsObject)objct.Clone()).Model = this;
            }

            // Nothing to clone
            if (model.Datasource != null)
                this.datasource = (GraphicsData)model.Datasource.Clone();
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        public override void Dispose()
        {
            // Base metadata is released before this model's own parts.
            base.Dispose();
            // After disposal the type reads as Unknown, so IsValid returns false for a disposed
            // model.
            type = ModelType.Unknown;

            // Nothing to dispose
            if (blocks != null && blocks.Count > 0)
            {
                // Release items
                foreach (var blck in blocks)
                    blck.Dispose();

                // Recreate list
                blocks = null;
            }

            // Nothing to dispose
            if (objects != null && objects.Count > 0)
            {
                // Release lines
                foreach (var objct in objects)
                    objct.Dispose();

                // Recreate list
                objects = null;
            }

            datasource?.Dispose();
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Goes through the copy constructor, so a clone gets fresh block, object and
            // datasource instances rather than shared ones.
            return new GraphicsModel(this);
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="other">Other</param>
        /// <returns>True if equals, false otherwise</returns>
        public bool Equals(GraphicsModel other)
        {
            // Delegates to operator ==, so the typed Equals, the object Equals and == share one
            // definition of equality.
            return this == other;
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="other">Item to compare with</param>
        public override bool Equals(object other)
        {
            // The type test also rejects null, so Equals(null) returns false here. By contrast, ==
            // returns true when both operands are null.
            if (!(other is GraphicsModel))
                return false;

            // The cast targets GraphicsModel, so the deep comparison below runs rather than the
            // metadata-only one.
            return this == (GraphicsModel)other;
        }

        /// <summary>
        /// Hash map value
        /// </summary>
        /// <returns>Hash map value</returns>
        public override int GetHashCode()
        {
            // The hash comes only from the metadata part. Type, blocks, objects and datasource do
            // not change it, so models that differ only in those parts share a hash.
            return base.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==
        /// </summary>
        /// <param name="left">Left operand</param>
        /// <param name="right">Right operand</param>
        /// <returns>true if equals, false otherwise</returns>
        public static bool operator ==(GraphicsModel left, GraphicsModel right)
        {
            // If both objects are null, return true
            if ((object)left == null)
                if ((object)right == null)
                    return true;

            // If left is null return false, and we already know right is not null
            if ((object)left == null)
                return false;

            // Right is null return false, and we already know left is not null
            if ((object)right == null)
                return false;

            // Metadata should be the same
            if (!((GraphicsMetadata)left == (GraphicsMetadata)right))
                return false;

            // Both types should be the same
            if (left.Type != right.Type)
                return false;

            // Nothing to compare with: left is null and right is not null
            if ((left.Blocks == null || left.Blocks.Count == 0) && (right.Blocks != null && right.Blocks.Count > 0))
                return false;

            // Nothing to compare with: right is null and left is not null
            if ((left.Blocks != null && left.Blocks.Count > 0) && (right.Blocks == null || right.Blocks.Count == 0))
                return false;

            // Both sizes should be the same
            if (left.Blocks?.Count != right.Blocks?.Count)
                return false;

            // Sizes are the same: need to compare each block
            if (left.Blocks?.Count > 0)
                for (int i = 0; i < left.Blocks.Count; i++)
                {
                    // Greater or lower... out
                    if (left.Blocks[i] != right.Blocks[i])
                        return false;
                }

            // Nothing to compare with: left is null and right is not null
            if ((left.Objects == null || left.Objects.Count == 0) && (right.Objects != null && right.Objects.Count > 0))
                return false;

            // Nothing to compare with: right is null and left is not null
            if ((left.Objects != null && left.Objects.Count > 0) && (right.Objects == null || right.Objects.Count == 0))
                return false;

            // Both sizes should be the same
            if (left.Objects?.Count != right.Objects?.Count)
                return false;

            // Sizes are the same: need to compare each line
            if (left.Objects?.Count > 0)
                for (int i = 0; i < left.Objects.Count; i++)
                {
                    // Greater or lower... out
                    if (left.Objects[i] != right.Objects[i])
                        return false;
                }

            // Compare datasources
            if (left.Datasource != right.Datasource)
                return false;

            // Both are equals
            return true;
        }

        /// <summary>
        /// Differents operator ==
        /// </summary>
        /// <param name="left">Left operand</param>
        /// <param name="right">Right operand</param>
        /// <returns>False if each operand are equals, true otherwise</returns>
        public static bool operator !=(GraphicsModel left, GraphicsModel right)
        {
            // Defined as the exact negation of ==, so the two operators can never both be true.
            return !(left == right);
        }

        /// <summary>
        /// Gets the model is empty
        /// </summary>
        /// <returns>true if model is empty, false otherwise</returns>
        public bool IsEmpty()
        {
            // Datasource contains datas
            if (datasource != null)
                return false;

            // Blocks missing or contain items
            if (blocks == null || blocks.Count > 0)
                return false;

            // Objects missing or contain items
            if (objects == null || objects.Count > 0)
                return false;

            // All parts are empty
            return true;
        }

        /// <summary>
        /// Determines the model is main root model
        /// </summary>
        /// <returns>true if is a valid model, false otherwise</returns>
        public bool IsValid()
        {
            // Check rood and datas
            if (Type == ModelType.Unknown || blocks == null || blocks.Count == 0 || objects == null || objects.Count == 0)
                return false;

            // Check each blocks
            foreach (var blk in Blocks)
                if (!blk.IsValid())
                    return false;

            // Check each objects
            foreach(var objct in Objects)
                if(!objct.IsValid())
                    return false;

            // It is a valid model
            return true;
        }

        /// <summary>
        /// Determines the model has errors
        /// </summary>
        /// <returns>true if has errors, false otherwise</returns>
        public bool ContainsErrors()
        {
            // A null or empty Objects list yields false, because a null count compared with > 0 is
            // false and Any is never reached.
            return Objects?.Count > 0 && Objects.Where(o => o.HasError).Any();
        }

        /// <summary>
        /// Gets the root block
        /// </summary>
        /// <returns>Root block, null otherwise</returns>
        public GraphicsBlock GetRootBlock()
        {
            // Find the root block
            return Blocks?.Count > 0 ? Blocks.Where(b => b.Type == BlockType.Node && b.ItemType == BlockItemType.Root).FirstOrDefault() : null;
        }

        /// <summary>
        /// Gets block by type
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>Block if found, null otherwise</returns>
        public List<GraphicsBlock> GetBlocksByType(BlockItemType type)
        {
            // Nothing to find
            return Blocks?.Count > 0 ? Blocks.Where(b => b.ItemType == type).ToList() : null;
        }

        /// <summary>
        /// Gets block by name
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>Block if found, null otherwise</returns>
        public GraphicsBlock GetBlockByName(string name)
        {
            // Find the block by type and name
            return Blocks?.Count > 0 ? Blocks.Where(b => b.Name == name).FirstOrDefault() : null;
        }

        /// <summary>
        /// Gets an object by id
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>Object if found, null otherwise</returns>
        public GraphicsObject GetObjectById(int id)
        {
            // Nothing found
            return Objects?.Count > 0 ? Objects.Where(b => b.Id == id).FirstOrDefault() : null;
        }
    }
}
