using System;
using System.Linq;

namespace NormeLin.Plm.AssemblyWeld
{
    /// <summary>
    /// Equality and ITabGenericIntIntIntFloat both use only AssId and Order, so two instances with
    /// the same pair count as the same entry.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("AssId={this.AssId}, Order={this.Order}")]
    public class AswInfo : IEquatable<AswInfo>, ITabGenericIntIntIntFloat
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AswInfo"/> class.
        /// </summary>
        /// <param name="assId">The ass identifier.</param>
        /// <param name="order">The order.</param>
        public AswInfo(int assId, int order) 
        {
            this.AssId = assId;
            // No range is checked here; any int pair is accepted, including zero and negative
            // values.
            this.Order = order;
        }

        /// <summary>
        /// Gets or sets the ass identifier.
        /// </summary>
        /// <value>
        /// The ass identifier.
        /// </value>
        public int AssId { get; set; }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        public int Order { get; set; }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool Equals(AswInfo other) => this == other;

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object other) => other is AswInfo && this == (AswInfo)other;

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            //Those Data are not meant to bu used in a HashTable or HashContainer
            return 0;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(AswInfo left, AswInfo right)
        {
            // Two null references are equal; a null and a non-null are never equal, so Equals and
            // == stay symmetric on null.
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            // Value equality on both fields: (AssId=5, Order=2) equals another (5, 2) but not (5,
            // 3).
            if (left.AssId == right.AssId && left.Order == right.Order) 
                return true;
            return false;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(AswInfo left, AswInfo right) => !(left == right);

        #region ITabGenericIntIntIntFloat Membres

        /// <summary>
        /// Gets the GP int 1.
        /// </summary>
        /// <value>
        /// The GP int 1.
        /// </value>
        public int? Int1 => AssId;

        /// <summary>
        /// Gets the GP int 2.
        /// </summary>
        /// <value>
        /// The GP int 2.
        /// </value>
        public int? Int2 => Order;

        /// <summary>
        /// Gets the GP int 3.
        /// </summary>
        /// <value>
        /// The GP int 3.
        /// </value>
        public int? Int3 => null;

        /// <summary>
        /// Gets the GP float 1.
        /// </summary>
        /// <value>
        /// The GP float 1.
        /// </value>
        public double? Float => null;

        #endregion
    }
}
