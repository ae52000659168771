/*
 * Defines the SUPPLIER_CPY table: its name and field constants, a composite key of SUP_ID and
 * CPY_ID, and all standard columns. It saves through Supplier_Cpy_Factory and that factory's
 * shared adapter.
 */
using NormeLin;

namespace NormeLin.Base.Supplier_Cpy
{
	public class Supplier_Cpy_Table : Table<Supplier_Cpy_Row>
	{
		public static class Description
		{
			public const string Name = "SUPPLIER_CPY";

			public static class Fields
			{
				public const string SUP_ID = "SUP_ID";

				public const string CPY_ID = "CPY_ID";
			}
		}

		public Supplier_Cpy_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public Supplier_Cpy_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = "SUPPLIER_CPY";
			CreateColumn();
			CreateKey("SUP_ID", "CPY_ID");
			CreateAllStandardColumn();
		}

		protected override void GoFactorySave()
		{
			Supplier_Cpy_Factory.Save(this);
		}
	}
}
