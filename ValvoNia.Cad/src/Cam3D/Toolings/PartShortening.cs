/*
 * Models a shortening tooling step that adds one amount to the shared tooling data. Equality and
 * hashing look only at that amount, so two shortening steps with the same amount compare equal
 * whatever their other data.
 */
using System;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Amount={this.amount}]")]
    public sealed class PartShortening : PartTooling, IEquatable<PartShortening>
    {
        #region Variable
        private double amount;
        public double Amount { get { return this.amount; } set { this.amount = value; } }
        #endregion
        #region Constructor
        /// <summary>
        /// The base receives the shortening tooling type; the item type and a zero amount are set
        /// after it.
        /// </summary>
        public PartShortening() : base(ToolingType.Shortening)
        {
            this.itemType = ItemType.PartShortening;
            this.amount = 0;
        }
        /// <summary>
        /// Runs the parameterless constructor first, so both types are set before the zero amount
        /// is overwritten.
        /// </summary>
        public PartShortening(double amount) : this()
        {
            this.amount = amount;
        }
        /// <summary>
        /// Amount is the only field this class adds to the base copy; Clone goes through here.
        /// </summary>
        public PartShortening(PartShortening clone) : base(clone)
        {
            this.amount = clone.amount;
        }
        public override object Clone()
        {
            return new PartShortening(this);
        }
        #endregion
        #region Operator
        public static bool operator ==(PartShortening left, PartShortening right)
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

            // Exact double comparison of amount only: 10.0 matches 10.0 but not 10.0001, and base
            // fields such as the id are ignored.
            if (left.amount == right.amount)
                return true;
            else
                return false;
        }
        public static bool operator !=(PartShortening left, PartShortening right)
        {
            return !(left == right);
        }
        public bool Equals(PartShortening other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            // The type check rejects null and other types before the cast.
            return (other is PartShortening) && (this == (PartShortening)other);
        }
        /// <summary>
        /// The hash comes from amount, so instances equal by amount hash the same in hashed
        /// collections.
        /// </summary>
        public override int GetHashCode()
        {
            return this.amount.GetHashCode();
        }
        #endregion
    }
}
