using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
    public sealed class PartUnmappedTooling : PartTooling, IEquatable<PartUnmappedTooling>
    {
        private string name;
        private string description;
        /// <summary>
        /// Defaults to 0 with the parameterless constructor and to 1 with the name constructors.
        /// </summary>
        private int instanceCount;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public int InstanceCount
        {
            get { return instanceCount; }
            set { instanceCount = value; }
        }

        public PartUnmappedTooling() : base(ToolingType.Unmapped)
        {
            // Set after the base constructor runs, so this item type replaces whatever the base
            // assigned.
            itemType = ItemType.PartUnmappedTooling;
        }

        public PartUnmappedTooling(string name, string description = null) : this()
        {
            this.name = name;
            this.description = description;
            // One instance is assumed when no count is given.
            this.instanceCount = 1;
        }

        /// <summary>
        /// Chains to the name constructor first, then overwrites the default count of 1.
        /// </summary>
        public PartUnmappedTooling(string name, int instanceCount, string description = null) : this(name, description)
        {
            this.instanceCount = instanceCount;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone"></param>
        public PartUnmappedTooling(PartUnmappedTooling clone) : base(clone)
        {
            // Copies name, description and instance count from the source.
            this.name = clone.Name;
            this.description = clone.Description;
            this.instanceCount = clone.InstanceCount;
        }

        /// <summary>
        /// Make a copy of this object
        /// </summary>
        /// <returns>Returns a copy of this object</returns>
        public override object Clone() { return new PartUnmappedTooling(this); }

        private string DebuggerDisplay
        {
            get
            {
                // The Shapes slot shows the tooling type, not a shape count.
                return String.Format("ID={0} | {1} [Count={2}, Shapes={3}]", id, itemType, Count, toolingType);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Check if this tooling is same as another one
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(PartUnmappedTooling other)
        {
            // Only name and instanceCount are compared. Two toolings that differ only in
            // description are equal.
            if (name != other.name) return false;
            if (instanceCount != other.instanceCount) return false;
            return true;
        }

        /// <summary>
        /// Check if this tooling is same as another one
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // The type test runs first, so null or another type returns false without calling the
            // typed Equals.
            return (other is PartUnmappedTooling) && Equals(other as PartUnmappedTooling);
        }

        /// <summary>
        /// Nulls are settled here, so the typed Equals is only reached with two non-null operands.
        /// </summary>
        public static bool operator ==(PartUnmappedTooling left, PartUnmappedTooling right)
        {
            // Protect return on unsafe null comparison 
            if (Object.ReferenceEquals(left, null))
            {
                if (Object.ReferenceEquals(right, null)) return true; // Both are nul, they're same then !
                return false; // If we're here, right is not null but left is !
            }
            if (Object.ReferenceEquals(right, null)) return false; // if we're here, then left is not null but right is !

            // If we're here, then neither left nor right are null

            // We test only the model data, because it's serialized. Other properties might be runtime properties (such as IsBeingDragged or IsSelected)
            return left.Equals(right);
        }

        public static bool operator !=(PartUnmappedTooling left, PartUnmappedTooling right)
        {
            return !(left == right);
        }
    }
}
