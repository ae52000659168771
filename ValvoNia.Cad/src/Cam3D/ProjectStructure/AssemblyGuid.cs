/*
 * Identifies an assembly item by three strings: an internal GUID, an external GUID and an external
 * id. Two instances compare equal when all three strings match, so equality depends on content
 * rather than on reference. The getters reach the owning AssemblyItem through the parent object,
 * and the owning Assembly through that item.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, ExternalGuid={this.externalGuid}, InternalGuid={this.internalGuid}]")]
    public sealed class AssemblyGuid : Cam3DList<ICam3DItem>, IEquatable<AssemblyGuid>
    {
        private string internalGuid;
        private string externalGuid;
        private string externalId;
        public string InternalGuid
        {
            get
            {
                return internalGuid;
            }

            set
            {
                internalGuid = value;
            }
        }

        public string ExternalGuid
        {
            get
            {
                return externalGuid;
            }

            set
            {
                externalGuid = value;
            }
        }

        public string ExternalId
        {
            get
            {
                return externalId;
            }

            set
            {
                externalId = value;
            }
        }

        public AssemblyGuid()
            : base(ItemType.AssemblyGuid)
        {
            internalGuid = string.Empty;
            externalGuid = string.Empty;
            externalId = string.Empty;
        }

        /// <summary>
        /// A null field in the source stays null here, because this constructor does not run the
        /// default one that sets empty strings.
        /// </summary>
        public AssemblyGuid(AssemblyGuid clone)
            : base(clone)
        {
            if (clone.InternalGuid != null)
                internalGuid = (string)clone.InternalGuid.Clone();

            if (clone.ExternalGuid != null)
                externalGuid = (string)clone.ExternalGuid.Clone();

            if (clone.ExternalId != null)
                externalId = (string)clone.ExternalId.Clone();
        }

        public override object Clone()
        {
            return new AssemblyGuid(this);
        }

        /// <summary>
        /// The operands are cast to object so that the null checks compare references instead of
        /// calling this operator again. The strings are compared with ordinal equality, so for
        /// example the internal GUIDs "a" and "A" make two instances unequal.
        /// </summary>
        public static bool operator ==(AssemblyGuid left, AssemblyGuid right)
        {

            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null)
                return false;

            if ((object)right == null)
                return false;

            return left.ExternalGuid == right.ExternalGuid
                && left.InternalGuid == right.InternalGuid
                && left.ExternalId == right.ExternalId;
        }

        public static bool operator !=(AssemblyGuid left, AssemblyGuid right)
        {
            return !(left == right);
        }

        public bool Equals(AssemblyGuid other)
        {
            return this == other;
        }

        /// <summary>
        /// Returns false for null and for any object that is not an AssemblyGuid.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is AssemblyGuid && this == (AssemblyGuid)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public AssemblyItem GetAssemblyItem()
        {

            if (ItemObjectParent != null)
                return (AssemblyItem)ItemObjectParent;
            return null;
        }

        /// <summary>
        /// Requires the parent to be an AssemblyItem, because the cast throws otherwise. Returns
        /// null when no parent is set.
        /// </summary>
        public Assembly GetAssembly()
        {

            if (ItemObjectParent != null)
                return ((AssemblyItem)ItemObjectParent).GetAssembly();
            return null;
        }
    }
}
