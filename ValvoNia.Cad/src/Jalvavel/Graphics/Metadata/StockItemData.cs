namespace Jalvavel.Graphics.Metadata
{
	using System;
	using ValvoNia.Cad.Geometry.Array;
	using Jalvavel.Graphics.Items;

	/// <summary>
	/// Stock item with its bar transformation matrix.
	/// </summary>
	public sealed class StockItemData : StockItem, IEquatable<StockItemData>, ICloneable
	{
		#region Private variables
		private Matrix stockBarMatrix;
		#endregion

		#region Public properties
		/// <summary>
		/// Transformation matrix of the stock bar.
		/// </summary>
		public Matrix StockBarMatrix
		{
			get { return stockBarMatrix; }
			set { stockBarMatrix = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="StockItemData"/> class.
		/// </summary>
		public StockItemData()
		{
			// Default values.
			this.stockBarMatrix = Matrix.Identity(4);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StockItemData"/> class.
		/// </summary>
		/// <param name="clone">The clone.</param>
		public StockItemData(StockItemData clone)
			: base(clone)
		{
			// Cloned so the copy can be transformed without changing the original. Unlike the
			// nesting copy, a null matrix in the source makes this throw.
			this.StockBarMatrix = (Matrix)clone.StockBarMatrix.Clone();
		}
		#endregion

		#region Public methods

		#region IEquatable<StockItemData> Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override object Clone()
		{
			// The copy comes from the clone constructor, which also calls the base copy.
			return new StockItemData(this);
		}

		/// <summary>
		/// Determines whether the specified <see cref="StockItemData"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="StockItemData"/> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="StockItemData"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(StockItemData other)
		{
			// Equality is defined only by the == operator below, so both Equals overloads stay
			// consistent with it.
			return this == other;
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/>, is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="T:System.Object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="T:System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object other)
		{
			// Any object that is not a StockItemData, including null, compares as not equal.
			return other is StockItemData && this == (StockItemData)other;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// Equal instances must return equal hash codes, so any field added to the ==
			// comparison must be kept consistent with this hash.
			return base.GetHashCode();
		}
		#endregion

		#endregion

		#region Operators

		/// <summary>
		/// Implements the == operator.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator ==(StockItemData left, StockItemData right)
		{
			// The casts to object force reference null checks, avoiding a recursive call to this
			// operator.
			if ((object)left == null && (object)right == null)
				return true;
			if ((object)left == null || (object)right == null)
				return false;
			// Matrices are compared with Matrix's own == operator, so the outcome depends on that
			// operator's definition.
			return left.Type == right.Type &&
				left.StockId == right.StockId &&
				left.StockBarMatrix == right.StockBarMatrix;
		}

		/// <summary>
		/// Implements the != operator.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(StockItemData left, StockItemData right)
		{
			// Defined as the negation of == so the two operators can never disagree.
			return !(left == right);
		}
		#endregion
	}
}
