using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.Fabrication
{
    /// <summary>
    /// Root of the fabrication plan. It holds child lists looked up by item type, and its
    /// constructor always adds one FabricationJobs list.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Jobs={this.Jobs.Count}]")]
    public class Fabrication : Cam3DList<ICam3DItem>, ICloneable, IEquatable<Fabrication>
    {
        #region Internal types declaration
        #endregion
        #region Fields declaration
        #endregion
        #region Properties
        /// <summary>
        /// Get: Overloaded. Gets the first job list under the Fabrication guard tree
        /// Set: Overloaded. Sets the first job list under the Fabrication guard tree
        /// </summary>
        public FabricationJobs Jobs
        {
            get
            {
                // The lookup goes by item type, not by position, so the jobs list may sit anywhere
                // among the children. The result is null if no child has that type.
                ICam3DItem returnItem = this.GetItemByType(ItemType.FabricationJob);

                if(returnItem != null)
                {
                    return (FabricationJobs)returnItem;
                }

                return null;
            }
            set
            {
                // Setting replaces the child that already has this type, so the plan keeps a
                // single jobs list. Only when no such child exists is the value appended.
                int listIndex = this.GetItemIndexByType(ItemType.FabricationJob);

                if (listIndex > -1)
                {
                    this.SetItem(listIndex, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }
        #endregion
        #region Constructor / Destructor declaration
        /// <summary>
        /// Define a new instance of the <see cref="Fabrication"/> class.
        /// </summary>
        public Fabrication() : base(ItemType.Fabrication)
        {
            // A new plan starts with an empty jobs list, so Jobs is not null right after
            // construction.
            this.Add(new FabricationJobs());
        }

        /// <summary>
        /// Define a new instance of the <see cref="Fabrication"/>  class from another instance of the class.
        /// </summary>
        /// <param name="clone">the clone.</param>
        public Fabrication(Fabrication clone) : base(clone)
        {
            // Deep copy: each child is cloned through its own copy constructor, so edits to the
            // copy never reach the source's jobs or items.
            for(int i = 0; i < clone.Count; i++)
            {
                this.Add((ICam3DItem)clone[i].Clone());
            }
        }
        #endregion
        #region Methods        
        public override object Clone()
        {
            return new Fabrication(this);
        }
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">left object to be compared.</param>
        /// <param name="right">right object to be compared.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(Fabrication left, Fabrication right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            // Items is inherited and its content is not shown here. Two plans that both have no
            // Items, or both have zero entries, count as equal.
            if (left.Items == null && right.Items == null)
            {
                return true;
            }

            if (left.Items == null || right.Items == null)
            {
                return false;
            }

            if (left.Items.Count == 0 && right.Items.Count == 0)
            {
                return true;
            }

            // Once the counts match, the bounds check inside the loop can never be reached.
            if (left.Items.Count != right.Items.Count)
            {
                return false;
            }

            for (int i = 0; i < left.Items.Count; i++)
            {
                if (i >= right.Items.Count)
                {
                    return false;
                }

                // Children are compared in order with their declared type's operator. For jobs
                // this uses FabricationJobs, which defines no operator of its own.
                if (left.Items[i] != right.Items[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">left object to be compared.</param>
        /// <param name="right">right object to be compared.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(Fabrication left, Fabrication right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if the specified object is equal; otherwise, false.</returns>
        /// <param name="other">Specifies the document with which the comparison is made.</param>
        public bool Equals(Fabrication other)
        {
            return this == other;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if the specified object is equal; otherwise, false.</returns>
        /// <param name="other">Specifies the object with which the comparison is made.</param>
        public override bool Equals(object other)
        {
            // Any object that is not a Fabrication, including null, gives false.
            int num = (other is Fabrication) ? 0 : 1;
            return ((num == 0) && (this == (Fabrication)other));
        }

        /// <summary>
        /// Get the hash code for this instance.
        /// </summary>
        /// <returns>32 bits hash code.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the base class and does not follow the value equality above. Do
            // not rely on it to group equal plans in hashed collections.
            return base.GetHashCode();
        }
        #endregion
    }
}
