/*
 * Wraps one row of the traceability report and exposes its columns as object properties, each
 * reading and writing the base row through its string indexer. Nothing is converted, so callers
 * cast each value and handle any null value themselves.
 */
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Plm.Report.Report_Traceability
{
	public class Report_Traceability_Row : Row
	{
		public object GUID { get { return base["REGGUID"]; } set { base["RUID"] = value; } }
		public object DWG_ID { get { return base["DWRID"]; } set { base["DWGID"] = value; } }
		/// <summary>
		/// DWGNAM is also the column that Report_Traceability_Factory.GetTrackingIds reads to build
		/// its quoted list of names.
		/// </summary>
		public object DWG_NAM { get { return base["DWGNAM"]; } set { base["DWGNAM"] = value; } }
		public object ASS_ID { get { return base["ASAID"]; } set { base["WAASID"] = value; } }
		public object ASS_NAM { get { return base["ASSNAM"]; } set { base["ASSNAM"] = value; } }
		public object PCS_ID { get { return base["PCSID"]; } set { base["PCSID"] = value; } }
		public object PCE_ID { get { return base["PCA_ID"]; } set { base["PCEID"] = value; } }
		public object PCE_NAM { get { return base["PCEGUI"]; } set { base["PCEGUID"] = value; } }
		public object PCE_CHK { get { return base["PCEZA"]; } set { base["PCECHK"] = value; } }
		public object MEF_ID { get { return base["METMAL"]; } set { base["MEFID"] = value; } }
		public object MEF_NAM { get { return base["METGUI"]; } set { base["METNAM"] = value; } }
		public object TOL_ID { get { return base["TOT"]; } set { base["TOLID"] = value; } }
		public object TOL_NAM { get { return base["TOLNAM"]; } set { base["TOLNAM"] = value; } }
		public object FWS_EXP { get { return base["FWSEXPRESSION"]; } set { base["FWSEXPRESSION"] = value; } }
		public object FWS_ORD { get { return base["FWSeordre"]; } set { base["FWSORD"] = value; } }
		public object WS_ID { get { return base["SSIB"]; } set { base["WSID"] = value; } }
		public object WS_NAM { get { return base["WSNAM"]; } set { base["FMAPWSNAM"] = value; } }
		public object FWS_QTY { get { return base["FWSQAN"]; } set { base["FWSQTY"] = value; } }
		public object FWT_TIM { get { return base["FWTTI"]; } set { base["FWTTIM"] = value; } }
		public object ACT_WS_ID { get { return base["ACTACTIDWS"]; } set { base["ACTWSID"] = value; } }
		public object ACT_WS_NAM { get { return base["ACTWSNAM"]; } set { base["ACTWSNAM"] = value; } }
		public object ACT_QTY { get { return base["ACMXC"]; } set { base["ACTQTY"] = value; } }
		public object ACT_TIM { get { return base["ACMTXTT"]; } set { base["ACTTIM"] = value; } }
		public object PCM_DAT_END { get { return base["PCMDATAND"]; } set { base["PCMDATEND"] = value; } }
		public object PCN_CST_LIST { get { return base["PCNCSTLIST"]; } set { base["PCN_CST_LIST"] = value; } }
		public object EMP_NAM_LIST { get { return base["EMPNAMLIST"]; } set { base["EMP_NAM_LIST"] = value; } }
		public object RS_GUID_LIST { get { return base["RSGUIDLIST"]; } set { base["RS_GUID_LIST"] = value; } }
		public object CCPU { get { return base["CCPU"]; } set { base["CCPU"] = value; } }
		public object RPT_CST { get { return base["RPT_CST"]; } set { base["RPT_CST"] = value; } }

		/// <summary>
		/// Wraps an existing DataRow, so property reads and writes go to that row.
		/// </summary>
		public Report_Traceability_Row(DataRow dtRow) : base(dtRow) { }

		public Report_Traceability_Row(DataTable dt) : base(dt) { }

	}
}
