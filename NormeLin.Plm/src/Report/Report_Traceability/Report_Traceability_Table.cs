/*
 * Describes the traceability report table. SetDescription sets the table name and key and declares
 * the columns, and GoFactorySave routes saving to Report_Traceability_Factory.Save.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.Report.Report_Traceability
{
	public class Report_Traceability_Table : Table<Report_Traceability_Row>
	{
		public Report_Traceability_Table(SP_DataTable dt)
			: base(dt)
		{

		}
		public Report_Traceability_Table()
			: base()
		{
  
		}
		protected override void SetDescription()
		{
			nomTable = Edition.ReportAnalysisTraceability.TableName;
			// A row is keyed by the guid column together with DWGID, ASSID, PCSID and MEFKEY, so
			// these five values jointly identify one report line.
			CreateKey(Edition.ReportAnalysisTraceability.GuidColumnName, "DWGID", "ASSID", "PCSID", "MEFKEY");
			CreateColumn(new string[]{	"DWGID",
														"DWGNAM",
														"ASSID",
														"ASSNAM",
														"PCSID",
														"MEFKEY",
														"TOLID",
														"FWSKEY",
														"FWSORD",
														"WSID",
														"FWSQTY",
														"FWTTIM",
														"ACTWSID",
														"ACTQTY",
														"ACTTIM",
														"PCMDATEND",
														"PCN_CST_LIST",
														"EMP_NAM_LIST",
														"PCENAM",
														"PCECHK",
														"METNAM",
														"TOLNAM",
														"FWSNAM",
														"WSNAM",
														"ACTWSNAM",
														"RS_GUID_LIST",
														"CCPU",
														"RPT_CST"
			});
			CreateStandardColumn();
		}
		protected override void GoFactorySave()
		{
			// Saving goes through the factory's shared adapter, so it uses the adapter set by the
			// factory's most recent read.
			Report_Traceability_Factory.Save(this);
		}
	}
}
