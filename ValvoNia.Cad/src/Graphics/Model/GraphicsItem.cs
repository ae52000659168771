namespace ValvoNia.Cad.Graphics.Model
{
    #region (class)GraphicsItem
    /// <summary>
    /// Provides a base class for all parts of a graphics object. That is, a block, item, or entity.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Type={this.Type} [Matrix={this.Matrix}]")]
    public class GraphicsItem : GraphicsMetadata, System.IDisposable, System.ICloneable, System.IEquatable<GraphicsItem>
    {
        #region (class)GraphicsItem
        /// <summary>
        /// (专用)
        /// </summary>
        private GraphicsModel model = null;

        /// <summary>
        /// (专用)
        /// </summary>
        private GraphicsBlock parent = null;

        /// <summary>
        /// (专用)
        /// </summary>
        private BlockItemType type;

        /// <summary>
        /// (专用)
        /// </summary>
        private ValvoNia.Cad.Geometry.Array.Matrix matrix;

        /// <summary>
        /// Get the model that contains this item.
        /// </summary>
        /// <returns>GraphicsModel.</returns>
        public GraphicsModel Model { get { return this.model; } internal set { this.model = value; } }

        /// <summary>
        /// Get or set the block that contains this item.
        /// </summary>
        /// <returns>GraphicsBlock.</returns>
        public GraphicsBlock Parent
        {
            get { return this.parent; }
            internal set
            {
                this.parent = value;
                if (value != null)
                {
                    // Model is taken from the new block, so an item that has a parent always
                    // points at the same model as that parent.
                    this.model = this.parent.Model;
                    if (this.parent.Items != null)
                    {
                        // Setting Parent also adds this item to the new block's Items on every
                        // call. Assigning the same block twice adds the item twice, and the
                        // previous block's Items is never changed. Assigning null clears only the
                        // parent and leaves Model as it was.
                        this.parent.Items.Add(this);
                    }
                }
            }
        }

        /// <summary>
        /// Get or set the type of graphics object.
        /// </summary>
        /// <returns>BlockItemType.</returns>
        public BlockItemType Type { get { return this.type; } set { this.type = value; } }

        /// <summary>
        /// Get or set the matrix of this item. The 4-by-4 matrix provides a transform for this item.
        /// </summary>
        /// <returns>Matrix.</returns>
        public new ValvoNia.Cad.Geometry.Array.Matrix Matrix { get { return this.matrix; } set { this.matrix = value; } }

        /// <summary>
        /// Get a metadata snapshot from properties like Id, DomainType, UniqueId, ClassName, Name, DBClass, and Meta.
        /// </summary>
        /// <returns>GraphicsMetadata.</returns>
        public GraphicsMetadata GraphicsMetadata { get { return new GraphicsMetadata(this); } }
        #endregion

        #region (class)GraphicsItem
        /// <summary>
        /// Constructor. A new instance will have some default values which can be modified by the user.
        /// </summary>
        /// <returns></returns>
        public GraphicsItem() : base() { this.model = null; this.parent = null; this.type = BlockItemType.Unknown; this.matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4); }
        /// <summary>
        /// Constructor. A new instance will have some default values which can be modified by the user.
        /// </summary>
        /// <param name="type">BlockItemType</param>
        /// <returns></returns>
        public GraphicsItem(BlockItemType type) : this() { this.type = type; }
        /// <summary>
        /// Constructor. Clone all properties from other.
        /// </summary>
        /// <param name="item">GraphicsItem</param>
        /// <returns></returns>
        public GraphicsItem(GraphicsItem item) : base(item)
        {
            if (item != null)
            {
                this.model = item.Model;
                // Parent is copied straight into the field rather than through the setter, so a
                // clone points at the same block without being added to that block's Items.
                this.parent = item.Parent;
                this.type = item.Type;
                if (item.Matrix != null)
                {
                    // The matrix is cloned so that changing the copy's transform does not move the
                    // source item. If the source matrix is null, the copy keeps the null.
                    this.matrix = (ValvoNia.Cad.Geometry.Array.Matrix)item.Matrix.Clone();
                }
            }
        }
        /// <summary>
        /// Release all resources used by this ValvoNia.Cad.Graphics.Model.GraphicsItem instance.
        /// </summary>
        /// <returns></returns>
        public override void Dispose() { base.Dispose(); this.type = BlockItemType.Unknown; this.matrix = null; this.parent = null; this.model = null; }
        /// <summary>
        /// Create a copy of the current instance.
        /// </summary>
        /// <returns>Object</returns>
        public override object Clone() { return new GraphicsItem(this); }
        /// <summary>
        /// Check for equality between this instance and a second instance.
        /// </summary>
        /// <param name="other">GraphicsItem</param>
        /// <returns>Boolean</returns>
        public bool Equals(GraphicsItem other) { return this == other; }
        /// <summary>
        /// Check for equality between this instance and another object.
        /// </summary>
        /// <param name="other">Object</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object other) { return other is GraphicsItem && this == (GraphicsItem)other; }
        /// <summary>
        /// Return a hashcode for this instance.
        /// </summary>
        /// <returns>Int32</returns>
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Check for equality between two instances of ValvoNia.Cad.Graphics.Model.GraphicsItem.
        /// </summary>
        /// <param name="left">GraphicsItem A</param>
        /// <param name="right">GraphicsItem B</param>
        /// <returns>Boolean</returns>
        public static bool operator ==(GraphicsItem left, GraphicsItem right)
        {
            // Two null references are equal, and null is never equal to an item. These checks come
            // before any member access so that comparing with null cannot throw.
            if ((left is null) && (right is null)) { return true; }
            if (left is null) { return false; }
            if (right is null) { return false; }
            // The casts to GraphicsMetadata make the base type's == run here, which compares the
            // metadata first. Without the casts the call would resolve to this operator and
            // recurse.
            if (!((GraphicsMetadata)left == (GraphicsMetadata)right)) { return false; }
            // Matrix is compared with the Matrix type's own != operator, so two items are equal
            // only when that operator treats their matrices as equal. Model and Parent are not
            // compared, so copies held by different blocks can still be equal.
            if (left.Type != right.Type || left.Matrix != right.Matrix) { return false; }
            return true;
        }
        /// <summary>
        /// Check for inequality between two instances of ValvoNia.Cad.Graphics.Model.GraphicsItem.
        /// </summary>
        /// <param name="left">GraphicsItem A</param>
        /// <param name="right">GraphicsItem B</param>
        /// <returns>Boolean</returns>
        public static bool operator !=(GraphicsItem left, GraphicsItem right) { return !(left == right); }
        /// <summary>
        /// Check whether this instance is valid.
        /// </summary>
        /// <returns>Boolean</returns>
        public bool IsValid()
        {
            // An item counts as consistent only when it has a transform, a model and a parent
            // block, and its Type matches the ItemType of that block. A disposed item always fails
            // this check, because Dispose clears all three.
            if (this.Matrix == null || this.Model == null || this.Parent == null) { return false; }
            if (this.Type != Parent.ItemType) { return false; }
            return true;
        }
        #endregion
    }
    #endregion
}
