/*
 * Wraps one SUPPLIER_CPY data row, reading and writing SUP_ID and CPY_ID as untyped objects
 * through the base indexer by column name, and takes its default values entirely from Row.
 */
using System.Data;
using ValvoNia.Base;
using NormeLin;

namespace NormeLin.Base.Supplier_Cpy
{
	public class Supplier_Cpy_Row : Row
	{
		public object SUP_ID
		{
			get
			{
				return base["SUP_ID"];
			}
			set
			{
				base["SUP_ID"] = value;
			}
		}

		public object CPY_ID
		{
			get
			{
				return base["CPY_ID"];
			}
			set
			{
				base["CPY_ID"] = value;
			}
		}

		public Supplier_Cpy_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public Supplier_Cpy_Row(DataTable dt)
			: base(dt)
		{
		}

		public override void SetDefaultValue()
		{
			base.SetDefaultValue();
		}
	}
}
