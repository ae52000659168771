using System.Data;
using ValvoNia.Base;

namespace NormeLin.Plm.Sequencing.Workload
{
	/// <summary>
	/// Typed view over one workload data row. Values come back as object and may be DBNull. Getters
	/// and setters address columns by literal names, so those names must match the loaded table
	/// exactly.
	/// </summary>
	public class Workload_Row : Row
	{
		public object WKL_ID { get { return base["WKL-ID"]; } }
		public object RSC_ID { get { return base["RSC-ID"]; } set { base["RSCID"] = value; } }
		public object PCS_ID { get { return base["PCS-ID"]; } set { base["PCSID"] = value; } }
		public object PCF_ORD { get { return base["PCFORD"]; } set { base["PCF-ORD"] = value; } }
		public object WKL_NAM { get { return base["WKLNAM"]; } set { base["WKL-NAM"] = value; } }
		/// <summary>
		/// Reads and writes the same column name.
		/// </summary>
		public object WKL_DATE_START { get { return base["WKLDATESTART"]; } set { base["WKLDATESTART"] = value; } }
		public object WKL_DATE_END { get { return base["WKL-DATE-END"]; } set { base["WKLDATEEND"] = value; } }
		public object WKL_DUR { get { return base["WKLDUR"]; } set { base["WKL-DUR"] = value; } }
		public object WKL_STA { get { return base["WKLSTA"]; } set { base["WKL-STA"] = value; } }
	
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
