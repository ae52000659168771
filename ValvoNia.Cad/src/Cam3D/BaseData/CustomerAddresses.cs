/*
 * Holds the CustomerAddress entries of one list and offers deep copying and in-order lookups over
 * them. The copy constructor clones every element. Items hands out a fresh List snapshot, so
 * callers can change that list without touching this collection. FindItem and FindByName return
 * the first stored instance that matches, or null when none does.
 */
using ValvoNia.Cad.Macro.Ini;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Cam3D.BaseData
{
	using System.Collections.Generic;

	public class CustomerAddresses : Cam3DList<CustomerAddress>
	{
		//************************************************************************************************************************
		// Properties
		//------------------------------------------------------------------------------------------------------------------------
		public override List<CustomerAddress> Items { get { return new List<CustomerAddress>(this); } }
		//************************************************************************************************************************
		// Constructors
		//------------------------------------------------------------------------------------------------------------------------
		public CustomerAddresses() : base(ItemType.CustomerAddress) { }

		public CustomerAddresses(CustomerAddresses clone) : base (clone)
		{
			// Each element is cloned through CustomerAddress.Clone, so the new list shares no
			// address objects with the source.
			for (int i = 0; i < clone.Count; i++)
				Add((CustomerAddress)clone[i].Clone());
		}
		//************************************************************************************************************************
		// Methods
		//------------------------------------------------------------------------------------------------------------------------

		public override object Clone() { return new CustomerAddresses(this); }
		//------------------------------------------------------------------------------------------------------------------------
		public CustomerAddress FindItem(CustomerAddress link)
		{
			// The overloaded == compares Name, Description and AddressId but not the item id, so
			// an equal-valued address with another id is found and the stored instance, not the
			// argument, is returned.
			foreach (CustomerAddress i in this) { if (i == link) return i; }
			return null;
		}
		//------------------------------------------------------------------------------------------------------------------------
		public CustomerAddress FindByName(string name)
		{
			// String == is ordinal and case-sensitive, so "Home" does not find "home".
			foreach (CustomerAddress i in this) { if (i.Name == name) return i; }
			return null;
		}
		//************************************************************************************************************************
	}
}
