/*
 * Represents a project typology: a list of items with a typology id, name and description.
 * Equality and hashing use these three values. Setting the name also sets the inherited key, and
 * the id is used to look up the matching Typology in the base data reached through the item tree.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// represent a project Typology
    /// this class define and identify a project Typology
    /// each instance of this class must be unique in ProjectTypologies collection
    /// </summary>
    [DebuggerDisplay("ID={this.id} [Name={this.name}]")]
    public sealed class ProjectTypology : Cam3DList<ICam3DItem>, IEquatable<ProjectTypology>
    {
        private int typologyId;
        private string name;
        private string description;
        public int TypologyId {
            get {
		        return typologyId;
	        }
            set {
                typologyId = value;
            }
        }

        public string Name {
            get {
                return name;
            }
            set {
                name = value;
                // A null or empty name falls back to a generated key made from the item type's
                // enum name followed by the id, and marks the key as not user-defined.
                if (string.IsNullOrEmpty (value)) {
                    key = Enum.GetName (typeof (ItemType), itemType) + id;
                    isKeyDefined = false;
                    return;
                }
                key = value;
                isKeyDefined = true;
            }
        }
        public string Description {
            get {
                return description;
            }
            set {
                description = value;
            }
        }
        /// <summary>
        /// Initialize
        /// </summary>
        public ProjectTypology() : base(ItemType.PartStructure) {
            // An id of -1 means no typology is linked, and GetTypology then returns null.
            this.typologyId = -1;
            this.name = string.Empty;
            this.description = string.Empty;
        }
        /// <summary>
        /// Initialize the object with internal id parameter
        /// </summary>
        /// <param name="typId">new identifier of the object</param>
        public ProjectTypology(int typId) : this() {
            this.typologyId = typId;
        }
        /// <summary>
        /// Copy the data from clone object
        /// </summary>
        /// <param name="clone">the object will be cloned</param>
        public ProjectTypology(ProjectTypology clone) : base(clone) {
            // This constructor chains to the base copy constructor rather than to this(), so a
            // null name or description in the source stays null here instead of becoming empty.
            this.typologyId = clone.typologyId;
            if (clone.Name != null)
                this.name = (string)clone.name.Clone();
            if (clone.Description != null)
                this.description = (string)clone.description.Clone();
        }

        public override object Clone() {
            return new ProjectTypology(this);
        }

        public static bool operator ==(ProjectTypology left, ProjectTypology right) {
            // If both are null the result is true; if only one is null the checks that follow
            // return false before any field is read.
            if ((object)left == null)
                if ((object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            // Typology id, name and description must all match; the contained items are not
            // compared.
            if (left.name == right.name)
                if (left.description == right.description)
                    return left.typologyId == right.typologyId;
            return false;
        }
        public static bool operator !=(ProjectTypology left, ProjectTypology right) {
            return !(left == right);
        }
        public bool Equals(ProjectTypology other) {
            return this == other;
        }
        public override bool Equals(object other) {
            return other is ProjectTypology && this == (ProjectTypology)other;
        }
        /// <summary>
        /// The hash comes from name, description and typologyId, the fields used for equality.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                // Starts from the id and folds in the name and description with factor 31, so
                // objects that are equal under == get the same hash; unchecked lets the arithmetic
                // wrap on overflow instead of throwing.
                int hash = typologyId;
                hash = hash * 31 + (name != null ? name.GetHashCode() : 0);
                hash = hash * 31 + (description != null ? description.GetHashCode() : 0);
                return hash;
            }
        }
        public Project GetProject() {
            // The cast throws if the parent is set but isn't a Project.
            if (this.ItemObjectParent != null)
                return (Project)this.ItemObjectParent;
            return null;
        }
        public Typology GetTypology() {
            // Both a linked id and a reachable ItemCam3D are needed; if either is missing the
            // method returns null.
            if (TypologyId > -1) {
                if (ItemCam3D != null)
                    return ItemCam3D.BaseData.Typologies.GetItemById(TypologyId);
                return null;
            }
            return null;
        }
    }
}
