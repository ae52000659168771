using System;
namespace ValvoNia.Cad.Cam3D.BaseData
{
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	//--------------------------------------------------------------------------------------------------------------------------
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, AddressId={this.addressId}]")]
	public sealed class CustomerAddress : Cam3DList<ICam3DItem>
	{
		/// <summary>
		/// Id of the linked Address in the base data; -1 means no address is linked.
		/// </summary>
		int		addressId;
		string	name;
		string	description;
		//--------------------------------------------------------------------------------------------------------------------------
		public	int			AddressId	{ get { return	addressId;	}	set {	 addressId = value;	} }
		/// <summary>
		/// Setting an empty or null name falls back to a generated key made from the item type name
		/// and the id, and marks the key as not defined; otherwise the name itself becomes the key.
		/// </summary>
		public	string		Name		{ get { return	name;		}	set { name = value; if (string.IsNullOrEmpty(value)) { key = Enum.GetName(typeof(ItemType), itemType) + id.ToString(); isKeyDefined = false; } else { key = value; isKeyDefined = true; } } }
		public	string		Description { get { return	description;}	set { description = value; } }
		//--------------------------------------------------------------------------------------------------------------------------

		public CustomerAddress() : base(ItemType.CustomerAddress)
		{
			// Starts unlinked, so GetAddress returns null until an id of 0 or more is set.
			addressId	= -1;
			name		= string.Empty;
			description = string.Empty;
		}
		public CustomerAddress(int addressId) : this()
		{
			// Sets the field directly; Name stays empty, so the key is not defined by this
			// constructor.
			this.addressId = addressId;
		}
		public CustomerAddress(CustomerAddress clone) : base (clone)
		{
			addressId	= clone.AddressId;
			// Null strings in the source are not copied, leaving the field at its default null,
			// because this constructor does not call the parameterless one.
			if (clone.Name			!= null)	name		= (string)			clone.Name.Clone();
			if (clone.Description	!= null)	description = (string)	clone.Description.Clone();
		}

		public override object Clone()		{ return new CustomerAddress(this); }
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether two <see cref="CustomerAddress"/> objects are considered equals.
		/// </summary>
		/// <param name="left">The left object to compare.</param>
		/// <param name="right">The right object to compare.</param>
		/// <returns>True if the customer addresses are equal.</returns>
		public static bool operator ==(CustomerAddress left, CustomerAddress right)
		{
			// Casts to object so the null checks do not recurse into this operator.
			if ((object)left == null && (object)right == null) { return true; }
			if ((object)left == null) { return false; }
			if ((object)right == null) { return false; }
			// Value equality over Name, Description and AddressId only; the id, key and child
			// items are ignored.
			if (left.Name == right.Name &&
				left.Description == right.Description &&
				left.AddressId == right.AddressId)
			{
				return true;
			}

			return false;
		}
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether two <see cref="CustomerAddress"/> objects are considered not equals.
		/// </summary>
		/// <param name="left">The left object to compare.</param>
		/// <param name="right">The right object to compare.</param>
		/// <returns>True if the customer addresses are not equal.</returns>
		public static bool operator !=(CustomerAddress left, CustomerAddress right)
		{
			return !(left == right);
		}
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether this <see cref="CustomerAddress"/> is considered equal to
		/// <paramref name="other"/>.
		/// </summary>
		/// <param name="other">An <see cref="CustomerAddress"/> object to compare to this instance.</param>
		/// <returns>True if the customer addresses are equal.</returns>
		public bool Equals(CustomerAddress other) { return this == other; }
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether this <see cref="CustomerAddress"/> is considered equal to
		/// <paramref name="other"/>.
		/// </summary>
		/// <param name="other">An <see cref="System.Object"/> object to compare to this instance.</param>
		/// <returns>True if the <see cref="System.Object"/> is equal.</returns>
		public override bool Equals(object other)
		{
			// Objects of any other type are never equal, even when null.
			if (other is CustomerAddress) return this == (CustomerAddress)other;

			return false;
		}
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Forces base class to implicitly generate an hashcode.
		/// </summary>
		/// <returns>An hascode generated by the base class.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the base class and does not use the fields compared by ==, so
			// two equal addresses can hash differently; keep this in mind before using them as
			// dictionary keys.
			return base.GetHashCode();
		}
		//--------------------------------------------------------------------------------------------------------------------------
		public Customer GetCustomer()
		{
			// Assumes the parent is a Customer; the cast throws if the item sits under a parent of
			// another type.
			if (ItemObjectParent != null)
			{
				return (Customer)ItemObjectParent;
			}
			return null;
		}
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Search for the <see cref="Address"/> with the id from the addressId property
		/// in the addresses of the base data of the owning <see cref="Cam3D"/>.
		/// </summary>
		/// <returns>Address</returns>
		public Address GetAddress()
		{
			// Negative ids mean no link, and without an owning Cam3D there are no base data to
			// search, so both cases give null.
			if (addressId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.BaseData.Addresses.GetItemById(addressId);
				}
				return null;
			}
			return null;
		}
	}
}
