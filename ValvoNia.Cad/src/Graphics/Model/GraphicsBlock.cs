/*
 * A model block carries a name, a block type, an item type, an object id and a list of child
 * items, and joins its model's block list when that model is assigned. The copy constructor
 * deep-clones the children and points each clone at the copy, while Dispose resets the fields and
 * disposes the children. Equality compares the base metadata, the scalar fields, and then the
 * children in order. IsValid checks how type, item type, name, id and children fit together, then
 * recurses into the children.
 */
#region using
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
#endregion

namespace ValvoNia.Cad.Graphics.Model
{
	[DebuggerDisplay("Name={Name}, Type={Type}, ItemType={ItemType} [ObjectId={ObjectId}, Nb. Items={Items?.Count}]")]
	public class GraphicsBlock : GraphicsMetadata, ICloneable, IDisposable, IEquatable<GraphicsBlock>
	{
		private GraphicsModel model;
		private string name;
		private BlockType type;
		private BlockItemType itemType;
		private List<GraphicsItem> items;
		private int objectId;
		public GraphicsModel Model
		{
			get { return model; }
            // Each non-null assignment calls model.Blocks.Add(this) and pushes the model down to
            // every current child, while assigning null only clears the field.
            internal set
            {
                model = value;
                if (value != null)
				{
					if (model.Blocks != null) model.Blocks.Add(this);
					if (Items != null && Items.Count > 0) foreach (GraphicsItem item in Items) item.Model = Model;
				}
            }
		}
		public string Name
		{
			get { return name; }
		}
		public BlockType Type
		{
			get { return type; }
			set { type = value; }
		}
		public BlockItemType ItemType
		{
			get { return itemType; }
			set { itemType = value; }
		}
		public List<GraphicsItem> Items
		{
			get { return items; }
		}
		public int ObjectId
		{
			get { return objectId; }
			set { objectId = value; }
		}
		public GraphicsMetadata GraphicsMetadata
		{
			get { return new GraphicsMetadata(this); }
		}
		public GraphicsBlock()
			: base()
		{
            model = null;
            type = BlockType.Unknown;
			itemType = BlockItemType.Unknown;
			name = string.Empty;
			objectId = -1;
			items = new List<GraphicsItem>();
		}
		public GraphicsBlock(BlockType type, BlockItemType itemType)
			: this()
		{
			// This constructor names the block "Node" whatever type is passed, and the
			// three-argument constructor then replaces the name.
			this.name = "Node";
			this.type = type;
			this.itemType = itemType;
		}
		public GraphicsBlock(string name, BlockType type, BlockItemType itemType)
			: this(type, itemType)
		{
			this.name = name;
		}
		public GraphicsBlock(GraphicsBlock block) 
			: base(block)
		{
			// When block is null this constructor does not chain to the parameterless one, so name
			// and items stay null and objectId stays 0.
			if (block != null)
			{
                // The model is written to the field rather than through the property, so the copy
                // is not added to model.Blocks.
                model = block.Model;
				if (!string.IsNullOrEmpty(block.Name))
					name = (string)block.Name.Clone();
				type = block.Type;
				itemType = block.ItemType;
				objectId = block.ObjectId;
				if (block.Items != null)
				{
					items = new List<GraphicsItem>();
					foreach (GraphicsItem item in block.Items)
					{
						// Each child is cloned and re-bound to this copy as its parent, so the
						// copy and the source share no child items.
						GraphicsItem clone = (GraphicsItem)item.Clone();
						clone.Model = Model;
						clone.Parent = this;
						items.Add(clone);
					}
				}
			}
		}
		public override void Dispose()
		{
			base.Dispose();
			model = null;
			name = string.Empty;
			type = BlockType.Unknown;
			itemType = BlockItemType.Unknown;
			objectId = -1;
			// The items list still holds the disposed children after this loop.
			if (items != null && items.Count > 0)
			{
				foreach (GraphicsItem item in items)
				{
					item.Dispose();
				}
			}
		}
		public override object Clone()
		{
			return new GraphicsBlock(this);
		}

		public bool Equals(GraphicsBlock other)
		{
			// Equality for both overloads is the value comparison in operator ==, not reference
			// identity.
			return this == other;
		}
		public override bool Equals(object other)
		{
			return other is GraphicsBlock && this == (GraphicsBlock)other;
		}
		public override int GetHashCode()
		{
			// Only the base part feeds the hash, so blocks that differ only in name, types, id or
			// items get the same hash.
			return base.GetHashCode();
		}
		public static bool operator ==(GraphicsBlock left, GraphicsBlock right)
		{
			// Casting to object keeps these null tests from calling this operator again.
			if ((object)left == null && (object)right == null) return true;
			if ((object)left == null) return false;
			if ((object)right == null) return false;
			if (!((GraphicsMetadata)left == (GraphicsMetadata)right)) return false;
			if ((left.Name != right.Name) || (left.Type != right.Type) || (left.ItemType != right.ItemType) || (left.ObjectId != right.ObjectId)) return false;
			if ((left.Items != null) && (left.Items.Count == 0) && ((right.Items != null) && (right.Items.Count > 0))) return false;
			if ((left.Items != null) && (left.Items.Count > 0) && ((right.Items != null) && (right.Items.Count == 0))) return false;
			// For example, 3 items against a null list compares 3 with null and returns false,
			// while two null lists compare equal.
			if ((left.Items?.Count) != (right.Items?.Count)) return false;
			// Children are compared by position, so the same items in a different order make the
			// blocks unequal.
			if ((left.Items != null) && (left.Items.Count > 0)) for (int i = 0; i < left.Items.Count; i++) { if (left.Items[i] != right.Items[i]) return false; }
			return true;
		}

		public static bool operator !=(GraphicsBlock left, GraphicsBlock right)
		{
			return !(left == right);
		}

		public bool IsValid()
		{
            if (Type == BlockType.Unknown || ItemType == BlockItemType.Unknown || Model == null) return false;
            if (string.IsNullOrEmpty(Name)) return false;
            // Only a Root item type may carry the model's root name, and a Root must carry it.
            if (ItemType != BlockItemType.Root && Name == GraphicsModel.RootBlockName || ItemType == BlockItemType.Root && Name != GraphicsModel.RootBlockName) return false;
			// A Node block needs children and a non-negative id, and an Object block needs no
			// children and a negative id. A null items list passes both child checks.
			if (Type == BlockType.Node)
			{
				if (Items != null && Items.Count == 0) return false;
				if (ObjectId < 0) return false;
			}
			if (Type == BlockType.Object)
			{
				if (Items != null && Items.Count > 0) return false;
				if (ObjectId > -1) return false;
			}
			// Root and Assembly items must have children, must not be Object blocks and must have
			// a negative id. Profile and Part items must be childless Object blocks with a
			// non-negative id.
			switch (ItemType)
			{
				case BlockItemType.Root:
				case BlockItemType.Assembly:
					if (Items != null && Items.Count == 0) return false;
					if (Type == BlockType.Object) return false;
					if (ObjectId > -1) return false;
					break;
				case BlockItemType.Profile:
				case BlockItemType.Part:
					if (Items != null && Items.Count > 0) return false;
					if (Type == BlockType.Node) return false;
					if (ObjectId < 0) return false;
					break;
			}
		if (Items != null && Items.Count > 0) foreach (GraphicsItem item in Items) if (!item.IsValid()) return false;
			return true;
		}
        
        public GraphicsObject GetObject()
        {
            if (this.Model != null)
            {
                // Returns the first model object whose Id equals ObjectId, or null when the model
                // has no objects or none matches.
                if (Model?.Objects?.Count > 0) return Model.Objects.Where(a => a.Id == ObjectId).FirstOrDefault();
            }
            return null;
        }

        public void SetObject(GraphicsObject obj)
        {
            if (this.Model != null)
            {
                if (Model?.Objects?.Count > 0)
                {
                    if (obj != null && obj.Id > -1)
                    {
                        // ObjectId changes only if the model can resolve obj.Id. In every other
                        // case it stays as it was, and nothing signals the rejection.
                        if (Model.GetObjectById(obj.Id) != null) ObjectId = obj.Id;
                    }
                }
            }
        }

        public GraphicsBlock GetParentBlock()
        {
            if (model != null)
            {
                if (model.Blocks?.Count > 0)
                {
                    // Returns the first Node block in the model that has a child whose Type equals
                    // this block's ItemType. This block's own membership is not checked.
                    return model.Blocks.Where(a => a.Type == BlockType.Node && a.Items?.Count > 0 && a.Items.Where(b => b.Type == ItemType).Any()).FirstOrDefault();
                }
            }
            return null;
        }
	}
}
