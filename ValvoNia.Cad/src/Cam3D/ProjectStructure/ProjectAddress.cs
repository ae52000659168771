/*
 * Links a project to an address record in the shared base data. The item stores the address's
 * numeric id plus a name and a description, and GetAddress resolves the id against the base data
 * reached through ItemCam3D. As a Cam3DList it can also hold child items. Equality is decided by
 * name, description and address id, not by children or item id, and the name also serves as the
 * item key.
 */
using System;
using System.Linq;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D.BaseData;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, AddressId={this.addressId}]")]
    public sealed class ProjectAddress : Cam3DList<ICam3DItem>, IEquatable<ProjectAddress>
    {
        #region BaseProperties
        /// <summary>
        /// The value -1 means no base data address is linked; the parameterless constructor sets
        /// it, and GetAddress treats every negative value as unlinked.
        /// </summary>
        private int addressId;
        public int AddressId { get { return addressId; } set { addressId = value; } }
        private string name;
        public string Name
        {
            get { return name; }
            // Keeps the inherited key in step with the name. A non-empty name becomes the key and
            // marks it defined; null or empty falls back to the item type name plus the id. For
            // example, type ProjectAddress with id 7 gives the key "ProjectAddress7" with
            // isKeyDefined false.
            set
            {
                name = value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.key = value;
                    this.isKeyDefined = true;
                }
                else
                {
                    this.isKeyDefined = false;
                    this.key = Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
                }
            }
        }
        private string description;
        public string Description { get { return description; } set { description = value; } }
        #endregion
        #region-----------------------------------------------------   Initialization   -----------------------------------------------------
        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        public ProjectAddress()
            : base(ItemType.ProjectAddress)
        {
            this.addressId = -1;
            // The fields are assigned directly, not through the Name setter, so no key is derived
            // here; the key changes only once Name is set.
            this.name = string.Empty;
            this.description = string.Empty;
        }

        /// <summary>
        /// Creates a new instance of the class from ID
        /// </summary>
        public ProjectAddress(int addressId)
            : this()
        {
            this.addressId = addressId;
        }

        /// <summary>
        /// Creates a new instance of the class as a copy of another instance
        /// </summary>
        public ProjectAddress(ProjectAddress clone)
            : base(clone)
        {
            // The chain goes to base(clone) rather than this(), so a null Name or Description on
            // the source leaves the field null instead of empty. The Name setter is bypassed here
            // as well.
            this.addressId = clone.AddressId;
            if (clone.Name != null)
            {
                this.name = (String)clone.Name.Clone();
            }
            if (clone.Description != null)
            {
                this.description = (String)clone.Description.Clone();
            }
        }
        #endregion
        #region---------------------------------------------------   Clone & Comparison   ---------------------------------------------------

        /// <summary>
        /// Returns a new copy of the instance
        /// </summary>
        public override object Clone()
        {
            return new ProjectAddress(this);
        }

        /// <summary>
        /// Compares values, not references. Two nulls are equal and one null is not; otherwise
        /// Name, Description and AddressId must all match. Child items and the item id are not
        /// compared, so two links with the same address and texts are equal even if their contents
        /// differ.
        /// </summary>
        public static bool operator ==(ProjectAddress left, ProjectAddress right)
        {
            if (((object)left == null) && ((object)right == null))
            {
                return true;
            }
            else if (((object)left == null) || ((object)right == null))
            {
                return false;
            }
            else if ((left.Name != right.Name) ||
                     (left.Description != right.Description))
            {
                return false;
            }
            return (left.AddressId == right.AddressId);
        }
        public static bool operator !=(ProjectAddress left, ProjectAddress right)
        {
            return !(left == right);
        }

        public bool Equals(ProjectAddress other)
        {
            return (this == other);
        }

        /// <summary>
        /// Any argument that is not a ProjectAddress, including null, returns false before the
        /// operator is reached.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is ProjectAddress))
            {
                return false;
            }
            return (this == (ProjectAddress)other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
        #region----------------------------------------------   Configuration & Properties   ------------------------------------------------

        /// <summary>
        /// Returns the parent cast to Project, or null when there is no parent; a parent of any
        /// other type makes the cast throw InvalidCastException.
        /// </summary>
        public Project GetProject()
        {
            if (this.ItemObjectParent != null)
            {
                return (Project)this.ItemObjectParent;
            }
            return null;
        }

        public ValvoNia.Cad.Cam3D.BaseData.Address GetAddress()
        {
            // Looks the address up by id in ItemCam3D.BaseData.Addresses. It returns null without
            // a lookup when the id is negative, such as the default -1, or when the item has no
            // ItemCam3D.
            return (this.addressId > -1) && (this.ItemCam3D != null) ? this.ItemCam3D.BaseData.Addresses.GetItemById(this.addressId) : null;
        }
        #endregion
    }
}
