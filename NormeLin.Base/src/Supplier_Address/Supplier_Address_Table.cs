/*
 * Describes the SUPPLIER_ADDRESS table to the row-table framework and offers its rows as a
 * used-address list. SetDescription declares the columns, key and standard columns, and
 * GoFactorySave passes saving to Supplier_Address_Factory. The IUsedAddressList members return the
 * paired Address_Table and a view sorted by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Address;

namespace NormeLin.Base.Supplier_Address
{
	public class Supplier_Address_Table : Table<Supplier_Address_Row>, IUsedAddressList, IBindingList, IList, ICollection, IEnumerable
	{
		public const string TABLE_NAME = "SUPPLIER_ADDRESS";
		public const string ADR_ID = "ADR_ID";
		public const string SUP_ID = "SUP_ID";
		public const string SUAD_NAM = "SUAD_NAM";
		public const string SUAD_DES = "SUAD_DES";
		/// <summary>
		/// Null until assigned through AddressTable, and AddressList returns this field as it
		/// stands.
		/// </summary>
		private Address_Table _AddressTable;

		public Address_Table AddressTable
		{
			get
			{
				return _AddressTable;
			}
			set
			{
				_AddressTable = value;
			}
		}

		public Supplier_Address_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public Supplier_Address_Table()
		{
		}

		protected override void SetDescription()
		{
			// These literals match the constants above, so renaming a column means changing both
			// places.
			nomTable = "SUPPLIER_ADDRESS";
			CreateColumn("SUP_ID", "ADR_ID");
			CreateKey("SUAD_NAM", "SUAD_DES");
			// The four flags of another version (built-in reference, document number, document relation,
			// full-text search) are passed by position to this version's four flags: chosen.
			CreateStandardColumn(true, true, false, false);
		}

		protected override void GoFactorySave()
		{
			Supplier_Address_Factory.Save(this);
		}

		public bool LinkedAddressEnabled => false;

		public IAddressList AddressList => _AddressTable;

		/// <summary>
		/// Builds a new list on each call, ordered by SUAD_NAM, with each row typed as
		/// IUsedAddressRow.
		/// </summary>
		public List<IUsedAddressRow> SortedList => this.OrderBy((Supplier_Address_Row t) => t.SUAD_NAM).ToList<IUsedAddressRow>();
	}
}
