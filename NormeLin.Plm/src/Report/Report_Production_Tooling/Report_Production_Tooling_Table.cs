/*
 * Describes the production tooling report table. SetDescription gives the table's name, a key made
 * of the report's guid column and TOL_NAM, the named columns and the standard columns.
 * GoFactorySave passes saving to Report_Production_Tooling_Factory.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.Report.Report_Production_Tooling
{
	public class Report_Production_Tooling_Table : Table<Report_Production_Tooling_Row>
	{
		public Report_Production_Tooling_Table(SP_DataTable dt) : base(dt) { }
		public Report_Production_Tooling_Table() : base() { }

		protected override void SetDescription()
		{
			nomTable = Edition.ReportProductionToolingDes.TableName;
			// The key pairs the guid column with TOL_NAM, so rows are told apart by both values
			// together.
			CreateKey(Edition.ReportProductionToolingDes.GuidColumnName, "TOL_NAM");
			CreateColumn("TOLID", 
"TOL_NAM",
"TOL_WRNAME",
"WST_NAME",
"FSOOST0_ARBO",
"FSOOST0_OT",
"TLSTOOLING",
"TL_DES",
"POST_NUM",
"FMAP_FBB",
"FSDICWS",
"ARTICLE",
"FIELDVIS",
"COMP_TYPE",
"COMP_REF",
"TLS_POST",
"SEL",
"QTY",
"TIME",
"COST");
			CreateStandardColumn();
		}
		protected override void GoFactorySave()
		{
			Report_Production_Tooling_Factory.Save(this);
		}
	}
}
