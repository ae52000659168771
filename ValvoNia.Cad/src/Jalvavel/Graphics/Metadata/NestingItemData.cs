namespace Jalvavel.Graphics.Metadata
{
	using System;
	using ValvoNia.Cad.Geometry.Array;
	using Jalvavel.Graphics.Items;

	/// <summary>
	/// NestingItemData defines a subbar (not the whole bar).
	/// </summary>
	public sealed class NestingItemData : NestingItem, IEquatable<NestingItemData>, ICloneable
	{
		#region Private variables
		private int subbarId;
		private int partId;
		private int partItemId;
		private Matrix nestingItemMatrix;
		private bool includeMacros;
		#endregion

		#region Public properties
		/// <summary>
		/// Identifier of the subbar.
		/// </summary>
		public int SubbarId
		{
			get { return subbarId; }
			set { subbarId = value; }
		}

		/// <summary>
		/// Identifier of the part.
		/// </summary>
		public int PartId
		{
			get { return partId; }
			set { partId = value; }
		}

		/// <summary>
		/// Identifier of the part item.
		/// </summary>
		public int PartItemId
		{
			get { return partItemId; }
			set { partItemId = value; }
		}

		/// <summary>
		/// Determines if the nesting item defines a virtual entity.
		/// </summary>
		public bool IsVirtual
		{
			// A part id of -1, the constructor default, is what marks an item as virtual;
			// assigning any other id makes it non-virtual.
			get { return partId == -1; }
		}

		/// <summary>
		/// Transformation matrix of the nesting item.
		/// </summary>
		public Matrix NestingItemMatrix
		{
			get { return nestingItemMatrix; }
			set { nestingItemMatrix = value; }
		}

		/// <summary>
		/// Determines if macros are included.
		/// </summary>
		public bool IncludeMacros
		{
			get { return includeMacros; }
			set { includeMacros = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="NestingItemData"/> class.
		/// </summary>
		public NestingItemData()
		{
			// Default values.
			this.subbarId = -1;
			this.partId = -1;
			this.partItemId = -1;
			// A 4x4 identity means no transformation until a real placement is assigned.
			this.nestingItemMatrix = Matrix.Identity(4);
			this.includeMacros = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NestingItemData"/> class.
		/// </summary>
		/// <param name="clone">The clone.</param>
		public NestingItemData(NestingItemData clone)
			: base(clone)
		{
			this.subbarId = clone.SubbarId;
			this.partId = clone.PartId;
			this.partItemId = clone.PartItemId;
			this.includeMacros = clone.IncludeMacros;
			// The matrix is cloned so the copy can be transformed without moving the original; if
			// the source matrix is null, the copy keeps a null matrix too.
			if (clone.NestingItemMatrix != null)
				this.nestingItemMatrix = (Matrix)clone.NestingItemMatrix.Clone();
		}
		#endregion

		#region Public methods

		#region IEquatable<NestingItemData> Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override object Clone()
		{
			return new NestingItemData(this);
		}

		/// <summary>
		/// Determines whether the specified <see cref="NestingItemData"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="NestingItemData"/> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="NestingItemData"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(NestingItemData other)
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
			// Any object that is not a NestingItemData, including null, compares as not equal.
			return other is NestingItemData && this == (NestingItemData)other;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// Equal instances must return equal hash codes, so any field added here must also
			// appear in the == comparison, and fields compared there must not be left out of the
			// hash.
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
		public static bool operator ==(NestingItemData left, NestingItemData right)
		{
			// The casts to object force reference null checks, since using == on the typed values
			// would call this operator again and recurse.
			if ((object)left == null && (object)right == null)
				return true;
			if ((object)left == null || (object)right == null)
				return false;
			// The matrix and the macros flag are not compared, so two items that differ only in
			// placement or macros count as equal.
			return left.Type == right.Type &&
				left.SubbarId == right.SubbarId &&
				left.BarId == right.BarId &&
				left.PartItemId == right.PartItemId &&
				left.PartId == right.PartId &&
				left.ItemOrder == right.ItemOrder &&
				left.Position == right.Position;
		}

		/// <summary>
		/// Implements the != operator.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator !=(NestingItemData left, NestingItemData right)
		{
			// Defined as the negation of == so the two operators can never disagree.
			return !(left == right);
		}
		#endregion
	}
}
