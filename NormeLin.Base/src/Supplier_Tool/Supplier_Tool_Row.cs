/*
 * Wraps one SUPPLIER_TOOL data row, reading and writing SUP_ID and TOL_ID as untyped objects
 * through the base indexer by column name, and takes its default values entirely from Row.
 */
using System.Data;
using ValvoNia.Base;
using NormeLin;

namespace NormeLin.Base.Supplier_Tool
{
	public class Supplier_Tool_Row : Row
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

		public object TOL_ID
		{
			get
			{
				return base["TOL_ID"];
			}
			set
			{
				base["TOL_ID"] = value;
			}
		}

		public Supplier_Tool_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public Supplier_Tool_Row(DataTable dt)
			: base(dt)
		{
		}

		public override void SetDefaultValue()
		{
			base.SetDefaultValue();
		}
	}
}
