/*
 * Holds the top level of a lotting setup as a list of Cam3D items, in which one Phases list and
 * one Jobs list are found by their item type. The Phases and Jobs properties look those children
 * up on every access, so they reflect what is currently in the list, and their setters replace the
 * child in place or append it. Copies are deep, cloning each child, and equality compares the
 * Items lists element by element.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Lotting
{
    /// <summary>
    /// Top level lotting operation. 
    /// Class list of <see cref="ICam3DItem"/> inherited from <see cref="Cam3DList{T}"/> of type <see cref="ICam3DItem"/>.
    /// </summary>
    /// <seealso cref="ValvoNia.Cad.Cam3D.Cam3DList{ICam3DItem}" />
    /// <seealso cref="System.ICloneable" />
    /// <seealso cref="System.IEquatable{ValvoNia.Cad.Cam3D.Lotting.Lotting}" />
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Phases={this.Phases.Count}, Jobs={this.Jobs.Count}]")]
    public class Lotting : Cam3DList<ICam3DItem>, ICloneable, IEquatable<Lotting>
    {
        public Phases Phases
        {
            get
            {
                // Both Phases and a single Phase are built with ItemType.Phase, so the cast below
                // assumes that the child found for that type is the Phases list; any other object
                // found there makes the cast throw.
                ICam3DItem phases = this.GetItemByType(ItemType.Phase);
                if (phases != null)
                {
                    return (Phases)phases;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Replacing at the existing index keeps a single Phases child at its position; a
                // new one is appended at the end only when the list has none yet.
                int index = this.GetItemIndexByType(ItemType.Phase);
                if (index > -1)
                {
                    this[index] = value;
                }
                else
                {
                    this.Add(value);
                }
            }
        }

        public Jobs Jobs
        {
            get
            {
                ICam3DItem jobs = this.GetItemByType(ItemType.Job);
                if (jobs != null)
                {
                    return (Jobs)jobs;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Same replace-or-append rule as the Phases setter, keyed on ItemType.Job.
                int index = this.GetItemIndexByType(ItemType.Job);
                if (index > -1)
                {
                    this[index] = value;
                }
                else
                {
                    this.Add(value);
                }
            }
        }

        public Lotting() : base(ItemType.Lotting)
        {
            // Seeding both children here lets the Phases and Jobs getters return non-null on a
            // fresh instance.
            this.Add(new Phases());
            this.Add(new Jobs());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lotting"/> class, cloning it from the specified argument.
        /// </summary>
        /// <param name="clone"><see cref="Lotting"/> object to clone from.</param>
        public Lotting(Lotting clone) : base(clone)
        {
            // This constructor chains to base(clone), not this(), so no default Phases and Jobs
            // are added; the copy gets exactly one clone of each child of the source, in the same
            // order.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((ICam3DItem)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new Lotting(this);
        }

        public static bool operator ==(Lotting left, Lotting right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            if ((object)left == null || (object)right == null)
            {
                return false;
            }
            // Two instances whose Items are both null, or both empty, are equal.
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
            if (left.Items.Count != right.Items.Count)
            {
                return false;
            }
            // Order matters: the same children in a different order make the lottings unequal.
            for (int i = 0; i < left.Items.Count; i++)
            {
                if (left.Items[i] != right.Items[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator !=(Lotting left, Lotting right)
        {
            return !(left == right);
        }

        public bool Equals(Lotting other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // The is test makes a null or non-Lotting argument return false before the cast.
            return other is Lotting && this == (Lotting)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
