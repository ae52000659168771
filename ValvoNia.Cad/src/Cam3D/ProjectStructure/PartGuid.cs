/*
 * Identifies one body of a part item by internal and external GUID strings, an external id and an
 * assembly item id, and compares instances by those four values. An assemblyItemId above -1 ties
 * the body to an AssemblyItem, which GetAssemblyItem resolves by walking from the parent PartItem
 * to its PartAssembly, then to the Assembly and its items. Because equality and hashing use
 * values, not references, two distinct objects with equal fields count as the same in hashed
 * collections and in lookups that use Equals.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, AssemblyItemId={this.assemblyItemId}, ExternalGuid={this.externalGuid}, InternalGuid={this.internalGuid}]")]
    public sealed class PartGuid : Cam3DList<ICam3DItem>, IEquatable<PartGuid>
    {
        #region Eigenschaften
        private string internalGuid;
        public string InternalGuid { get { return this.internalGuid; } set { this.internalGuid = value; } }

        private string externalGuid;
        public string ExternalGuid { get { return this.externalGuid; } set { this.externalGuid = value; } }

        private string externalId;
        public string ExternalId { get { return this.externalId; } set { this.externalId = value; } }

        private int assemblyItemId;
        public int AssemblyItemId { get { return this.assemblyItemId; } set { this.assemblyItemId = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// All strings start empty rather than null, and assemblyItemId starts at -1, the subbody
        /// case.
        /// </summary>
        public PartGuid()
            : base(ItemType.PartGuid)
        {
            this.internalGuid = String.Empty;
            this.externalGuid = String.Empty;
            this.externalId = String.Empty;
            this.assemblyItemId = -1;
        }
        public PartGuid(int assemblyItemId = -1)
            : this()
        {
            /// <param name="assemblyItemId"> 
            /// - If assemblyItemId > -1 this guid is for assembly part, else this guid is for subbody. 
            /// - Ths parameter "assemblyItemId" is the index of AssemblyItem<see cref="AssemblyItem"/> object.
            /// </param>
            this.assemblyItemId = assemblyItemId;
        }
        /// <summary>
        /// This constructor does not chain to the parameterless one, so a null string in the source
        /// stays null here rather than becoming empty.
        /// </summary>
        public PartGuid(PartGuid clone)
            : base(clone)
        {
            this.assemblyItemId = clone.AssemblyItemId;
            if (clone.InternalGuid != null) this.internalGuid = (string)clone.InternalGuid.Clone();
            if (clone.ExternalGuid != null) this.externalGuid = (string)clone.ExternalGuid.Clone();
            if (clone.ExternalId != null) this.externalId = (string)clone.ExternalId.Clone();
        }
        #endregion

        #region Cam3D Methods
        public override object Clone()
        {
            return new PartGuid(this);
        }
        #endregion

        #region Equal, IEquatable Member
        /// <summary>
        /// Two null references are equal and one null is not; otherwise all four fields must match,
        /// with strings compared by value. The casts to object make the null tests use reference
        /// comparison instead of calling this operator again.
        /// </summary>
        public static bool operator ==(PartGuid left, PartGuid right)
        {
            if ((object)left == null && (object)right == null)
                return true;
            else
                if ((object)left == null)
                    return false;
                else
                    if ((object)right == null)
                        return false;
                    else
                        if (left.ExternalGuid == right.ExternalGuid && left.InternalGuid == right.InternalGuid && left.AssemblyItemId == right.AssemblyItemId && left.ExternalId == right.ExternalId)
                            return true;
            return false;
        }
        public static bool operator !=(PartGuid left, PartGuid right)
        {
            return !(left == right);
        }
        public bool Equals(PartGuid other)
        {
            return this == other;
        }
        /// <summary>
        /// Any argument that is not a PartGuid, including null, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is PartGuid && this == (PartGuid)other;
        }
        /// <summary>
        /// The hash comes from the four fields compared above, so equal objects hash alike in
        /// hash-based collections.
        /// </summary>
        public override int GetHashCode()
        {
            // Each step multiplies by 31 and adds the next field's hash, and unchecked lets the
            // sum wrap instead of throwing. Example: assemblyItemId 2 and string hashes a, b and c
            // give ((2*31 + a)*31 + b)*31 + c, and a null string adds 0.
            unchecked
            {
                int hash = this.assemblyItemId;
                hash = hash * 31 + (this.internalGuid == null ? 0 : this.internalGuid.GetHashCode());
                hash = hash * 31 + (this.externalGuid == null ? 0 : this.externalGuid.GetHashCode());
                hash = hash * 31 + (this.externalId == null ? 0 : this.externalId.GetHashCode());
                return hash;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The parent is expected to be a PartItem; null when no parent is set.
        /// </summary>
        public PartItem GetPartItem()
        {
            if (ItemObjectParent != null)
                return (PartItem)ItemObjectParent;
            return null;
        }
        public Part GetPart()
        {
            // Goes through the parent PartItem, so this also needs that parent to be a PartItem.
            if (ItemObjectParent != null) return ((PartItem)ItemObjectParent).GetPart();
            return null;
        }
        /// <summary>
        /// Get Assembly Item if this object is for  assembly part body else if this not is assembly part body object return null.
        /// </summary>
        /// <returns>AssemblyItem object</returns>
        public AssemblyItem GetAssemblyItem()
        {
            // Only assembly bodies (id above -1) resolve to an AssemblyItem. GetAssembly can
            // return null, and that is checked before AssemblyItems is read.
            if (this.assemblyItemId > -1)
            {
                PartItem pi = this.GetPartItem();
                if (pi != null)
                {
                    PartAssembly pa = pi.GetPartAssembly();
                    var assembly = pa != null ? pa.GetAssembly() : null;
                    if (assembly != null)
                    {
                        // Returns the first AssemblyItem whose Id equals assemblyItemId; with no
                        // match, control falls through to null.
                        foreach (AssemblyItem ai in assembly.AssemblyItems)
                        {
                            if (ai.Id == this.assemblyItemId)
                                return ai;
                        }
                    }
                }
            }
            return null;
        } 
        #endregion
    }
}
