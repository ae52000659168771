/*
 * Wraps one workload row and exposes its fields as object properties that index the base row by
 * the column-name constants of Workload_Table. A name changed there changes what every property
 * reads and writes.
 */
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Plm.Sequencing.Workload
{
	public class Workload_Row : Row
	{
		/// <summary>
		/// WKL_ID has only a getter, so the id can be read here but not assigned through this
		/// class.
		/// </summary>
		public object WKL_ID { get { return base[Workload_Table.WKL_ID]; } }
		public object RSC_ID { get { return base[Workload_Table.RSC_ID]; } set { base[Workload_Table.RSC_ID] = value; } }
		public object PCS_ID { get { return base[Workload_Table.PCS_ID]; } set { base[Workload_Table.PCS_ID] = value; } }
		public object PCF_ORD { get { return base[Workload_Table.PCF_ORD]; } set { base[Workload_Table.PCF_ORD] = value; } }
		public object WKL_NAM { get { return base[Workload_Table.WKL_NAM]; } set { base[Workload_Table.WKL_NAM] = value; } }
		public object WKL_DATE_START { get { return base[Workload_Table.WKL_DATE_START]; } set { base[Workload_Table.WKL_DATE_START] = value; } }
		public object WKL_DATE_END { get { return base[Workload_Table.WKL_DATE_END]; } set { base[Workload_Table.WKL_DATE_END] = value; } }
		public object WKL_DUR { get { return base[Workload_Table.WKL_DUR]; } set { base[Workload_Table.WKL_DUR] = value; } }
		public object WKL_STA { get { return base[Workload_Table.WKL_STA]; } set { base[Workload_Table.WKL_STA] = value; } }
		// Other-version column that 053's workload sequencing manager reads (a validated workload is not moved); no query or table of the tree gives it.
		public object WKL_Validated => throw new System.NotImplementedException("Workload_Row.WKL_Validated: no query or table gives this column");
	
		/// <summary>
		/// Wraps an existing DataRow, so property reads and writes go to that row.
		/// </summary>
		public Workload_Row(DataRow dtRow)
			: base(dtRow)
		{

		}

		public Workload_Row(DataTable dt)
			: base(dt)
		{

		}
	}
}
