/*
 * Organises a project's data as five child lists, one each for contracts, projects, drawings,
 * assemblies and parts, held as ordinary children of the inherited list. Each typed property finds
 * its child by item type. Its setter replaces that child in place, or appends it when no child of
 * that type exists. Copying clones every child, and equality compares children pairwise by
 * position, so the order in which children were added matters.
 */
using System;
using System.Linq;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D.BaseData;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// Represent a project structure with assemblies and parts
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Contracts={this.Contracts.Count}, Projects={this.Projects.Count}, Drawing={this.Drawings.Count}, Assemblies={this.Assemblies.Count}, Parts={this.Parts.Count}]")]
    public class ProjectStructure : Cam3DList<ICam3DItem>, ICloneable, IEquatable<ProjectStructure>
    {
        #region-------------------------------------------------------   Properties  -----------------------------------------------------
        /// <summary>
        /// The getter returns null when no child of type Contract exists, and throws
        /// InvalidCastException if such a child is not a Contracts. The setter keeps the existing
        /// position when replacing and appends at the end only when none is found.
        /// </summary>
        public Contracts Contracts
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Contract);
                return item != null ? (Contracts)item : null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.Contract);
                if (index > -1)
                {
                    this.SetItem(index, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }
        /// <summary>
        /// Uses the same lookup and replace-or-append pattern as Contracts, keyed on
        /// ItemType.Project.
        /// </summary>
        public Projects Projects
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Project);
                return item != null ? (Projects)item : null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.Project);
                if (index > -1)
                {
                    this.SetItem(index, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }
        /// <summary>
        /// Uses the same pattern, keyed on ItemType.Drawing.
        /// </summary>
        public Drawings Drawings
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Drawing);
                return item != null ? (Drawings)item : null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.Drawing);
                if (index > -1)
                {
                    this.SetItem(index, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }
        /// <summary>
        /// Uses the same pattern, keyed on ItemType.Assembly.
        /// </summary>
        public Assemblies Assemblies
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Assembly);
                return item != null ? (Assemblies)item : null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.Assembly);
                if (index > -1)
                {
                    this.SetItem(index, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }
        /// <summary>
        /// Uses the same pattern, keyed on ItemType.Part, the last of the five children the
        /// parameterless constructor adds.
        /// </summary>
        public Parts Parts
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.Part);
                return item != null ? (Parts)item : null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.Part);
                if (index > -1)
                {
                    this.SetItem(index, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }
        #endregion
        #region----------------------------------------------------   Initialization   ---------------------------------------------------

        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        public ProjectStructure()
            : base(ItemType.ProjectStructure)
        {
            // Adds the five lists in a fixed order: Contracts, Projects, Drawings, Assemblies,
            // Parts. Because == compares children by index, structures built here line up with
            // each other. A structure whose property setter appended a missing list can end up in
            // a different order.
            this.Add(new Contracts());
            this.Add(new Projects());
            this.Add(new Drawings());
            this.Add(new Assemblies());
            this.Add(new Parts());
        }

        public ProjectStructure(ProjectStructure clone)
            : base(clone)
        {
            // Adds a clone of each child of the source in the same order, so children keep the
            // positions that == compares.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((ICam3DItem)clone[i].Clone());
            }
        }
        #endregion
        #region--------------------------------------------------   Clone & Comparison   -------------------------------------------------

        /// <summary>
        /// Returns a new copy of the instance
        /// </summary>
        public override object Clone()
        {
            return new ProjectStructure(this);
        }

        public static bool operator ==(ProjectStructure left, ProjectStructure right)
        {
            if (((object)left == null) && ((object)right == null))
            {
                return true;
            }
            else if (((object)left == null) || ((object)right == null))
            {
                return false;
            }
            else if ((left.Items == null) &&
                     (right.Items == null))
            {
                return true;
            }
            else if ((left.Items == null) &&
                     (right.Items != null))
            {
                return false;
            }
            else if ((left.Items != null) &&
                     (right.Items == null))
            {
                return false;
            }
            else if ((left.Items.Count == 0) &&
                     (right.Items.Count == 0))
            {
                return true;
            }
            else if (left.Items.Count != right.Items.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Items.Count; i++)
            {
                if (i >= right.Items.Count)
                {
                    return false;
                }
                else if (left.Items[i] != right.Items[i])
                {
                    return false;
                }
            }
            return true;
        }
        public static bool operator !=(ProjectStructure left, ProjectStructure right)
        {
            return !(left == right);
        }

        public bool Equals(ProjectStructure other)
        {
            return (this == other);
        }

        /// <summary>
        /// Any argument that is not a ProjectStructure, including null, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is ProjectStructure))
            {
                return false;
            }
            return (this == (ProjectStructure)other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
