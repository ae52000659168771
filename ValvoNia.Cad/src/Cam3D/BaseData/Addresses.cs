/*
 * Holds Address items as a list that can be copied item by item, and finds an entry either by the
 * == operator or by its label.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.BaseData {
	public class Addresses : Cam3DList<Address> {

		/// <summary>
		/// Builds a new list on each call, so adding to or removing from it leaves this collection
		/// unchanged.
		/// </summary>
		public override List<Address> Items { get { return new List<Address>(this); } }
		public Addresses() : base(ItemType.Address) {

		}
		/// <summary>
		/// Each element is added as its own Clone rather than as the source's reference.
		/// </summary>
		public Addresses(Addresses clone) : base(clone) {
			for (int i = 0; i < clone.Count; i++)
				this.Add((Address)clone[i].Clone());
		}

		public override object Clone() {
			return new Addresses(this);
		}

		/// <summary>
		/// Returns the first match, or null if none matches.
		/// </summary>
		public Address FindItem(Address address) {
			foreach (Address item in this)
				if (item == address) return item;

			return null;
		}

		public Address FindByLabel(string label) {

			foreach (Address address in this)
				if (address.Label == label)
					return address;
			return null;
		}

	}
}
