/*
 * Typed table of Project_Address rows keyed by CpyId and CadId. It also serves as an
 * IUsedAddressList whose address list is the Address_Table assigned through AddressTable. Saving
 * goes through Project_Address_Factory.Save.
 */
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Project_Address
{
	public class Project_Address_Table : Table<Project_Address_Row>, Address.IUsedAddressList
	{
		private Address.Address_Table mTblAddress;

		public Project_Address_Table(SP_DataTable dt) : base(dt)
		{
		}

		public Project_Address_Table()
		{
		}

		bool Address.IUsedAddressList.LinkedAddressEnabled => true;

		public Address.Address_Table AddressTable
		{
			get { return mTblAddress; }
			set { mTblAddress = value; }
		}

		Address.IAddressList Address.IUsedAddressList.AddressList => mTblAddress;

		/// <summary>
		/// Sorts the rows by CAD_NAM on every read and returns a new list each time.
		/// </summary>
		public List<Address.IUsedAddressRow> SortedList => ((IEnumerable<Project_Address_Row>)this).OrderBy<Project_Address_Row, object>(t => t.CAD_NAM).ToList<Address.IUsedAddressRow>();

		public static int CAD_NAM_LENGTH
		{
			get
			{
				return 31;
			}
		}

		public static int CAD_DES_LENGTH
		{
			get
			{
				return 31;
			}
		}

		protected override void SetDescription()
		{
			this.nomTable = "Project_Address";
			this.CreateColumn(new string[]
			{
				"CAD_NAM",
				"CAD_DES",
				"CAD_CT1",
				"CAD_CT2"
			});
			this.CreateStandardColumn(new string[]
			{
				"sys_Opi",
				"sys_DateCrea",
				"sys_DateModif",
				"sys_Stamp"
			});
			// In the factory queries CpyId comes from the link table, so each row stands for one
			// address–company link.
			this.CreateKey(new string[]
			{
				"CpyId",
				"CadId"
			});
		}

		protected override void GoFactorySave()
		{
			Project_Address_Factory.Save(this);
		}
	}
}
