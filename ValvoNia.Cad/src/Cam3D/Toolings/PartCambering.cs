/*
 * Models a cambering tooling step that adds one deflection value to the shared tooling data.
 * Equality and hashing look only at that deflection, so two cambering steps with the same
 * deflection compare equal whatever their other data.
 */
using System;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Deflection={this.deflection}]")]
    public sealed class PartCambering : PartTooling, IEquatable<PartCambering>
    {
        #region Variable
        private double deflection;
        public double Deflection
        {
            get { return this.deflection; }
            set { this.deflection = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// The base receives the cambering tooling type; the item type and a zero deflection are
        /// set after it.
        /// </summary>
        public PartCambering() : base(ToolingType.Cambering)
        {
            this.itemType = ItemType.PartCambering;
            this.deflection = 0;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so both types are set before the zero
        /// deflection is overwritten.
        /// </summary>
        public PartCambering(double deflection) : this()
        {
            this.deflection = deflection;
        }
        /// <summary>
        /// Deflection is the only field this class adds to the base copy; Clone goes through here.
        /// </summary>
        public PartCambering(PartCambering clone) : base(clone)
        {
            this.deflection = clone.deflection;
        }

        public override object Clone()
        {
            return new PartCambering(this);
        }
        #endregion
        #region Operator
        public static bool operator ==(PartCambering left, PartCambering right)
        {
            if ((left is null) && (right is null))
            {
                return true;
            }
            if (left is null)
            {
                return false;
            }
            if (right is null)
            {
                return false;
            }

            // Exact double comparison of deflection only: 2.5 matches 2.5 but not 2.5000001, and
            // base fields such as the id never take part.
            if (left.deflection == right.deflection)
                return true;
            else
                return false;
        }
        public static bool operator !=(PartCambering left, PartCambering right)
        {
            return !(left == right);
        }
        public bool Equals(PartCambering other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            // The type check rejects null and other types before the cast, then defers to the
            // operator.
            return (other is PartCambering) && (this == (PartCambering)other);
        }
        /// <summary>
        /// The hash comes from deflection, so two instances equal by deflection
        /// hash the same in dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return this.deflection.GetHashCode();
        }
        #endregion
    }
}
