using System;
using System.Diagnostics;

namespace NormeLin.Base.StockMovement
{
	/// <summary>
	/// Two updates are equal only when both the movement id and the price are equal.
	/// </summary>
	[DebuggerDisplay("StockMovementId={this.StockMovementId}, Price={this.Price}")]
	public class PmpUpdate : IEquatable<PmpUpdate>, ITabGenericIntIntIntFloat
	{
		#region Properties
		/// <summary>
		/// Get and set The Stock Movement Id (STM_ID)
		/// </summary>
		public int StockMovementId { get; set; }
		/// <summary>
		/// Get or set the new price
		/// </summary>
		public double Price { get; set; }
		#endregion

		#region Constructor
		/// <summary>
		/// PmpUpdate constructor
		/// </summary>
		/// <param name="stockMovementId">The stock movement id</param>
		/// <param name="price">The price</param>
		public PmpUpdate(int stockMovementId, double price)
		{
			StockMovementId = stockMovementId;
			Price = price;
		}
		#endregion

		#region Comparison stuffs
		/// <summary>
		/// Check if another PmpUpdate is equal to the current one  
		/// </summary>
		/// <param name="other">A PmpUpdate</param>
		/// <returns>Returns True if the other PmpUpdate is equal</returns>
		public bool Equals(PmpUpdate other)
		{
			return this == other ;
		}

		/// <summary>
		/// Check if an object is equal
		/// </summary>
		/// <param name="other">The object</param>
		/// <returns>Returns true if the object is equal</returns>
		public override bool Equals(object other)
		{
		    return other is PmpUpdate && this == (PmpUpdate)other;
		}

		/// <summary>
		/// Computes a hash
		/// </summary>
		/// <returns>A hash</returns>
		public override int GetHashCode()
		{
			// Every instance gets the same hash. This stays consistent with the equality operator,
			// because equal updates always hash alike, but hashed collections fall back to calling
			// Equals on every entry.
			return 0;
		}

		/// <summary>
		/// Check if left object is equal to right object
		/// </summary>
		/// <param name="left">Object on the left</param>
		/// <param name="right">Object on the right</param>
		/// <returns>Returns true if the two objects are equal</returns>
		public static bool operator ==(PmpUpdate left, PmpUpdate right)
		{

			// Both null counts as equal and exactly one null as unequal. The casts to object
			// prevent this operator from calling itself again.
			if ((object)left == null && (object)right == null) return true;
			if ((object)left == null) return false;
			if ((object)right == null) return false;
			// Prices are compared as exact doubles, so values that differ only by rounding are
			// treated as different updates.
			if (left.StockMovementId == right.StockMovementId && left.Price == right.Price) return true;
			return false;
		}

		/// <summary>
		/// Check if left object is not equal to right object
		/// </summary>
		/// <param name="left">Object on the left</param>
		/// <param name="right">Object on the right</param>
		/// <returns>Returns true if the two objects are not equal</returns>
		public static bool operator !=(PmpUpdate left, PmpUpdate right)
		{
			return (!(left == right));
		}
		#endregion

		#region Mapping présentation
		public int? Int1 { get { return StockMovementId; } }
		/// <summary>
		/// Only the movement id and price map onto the generic shape. The two unused int slots are
		/// always null.
		/// </summary>
		public int? Int2 { get { return null; } }
		public int? Int3 { get { return null; } }
		public double? Float { get { return Price; } }
		#endregion
	}
}
