/*
 * Describes the REPORT_NESTDET_LABEL_DETAILS table for a typed table wrapper. SetDescription
 * registers a composite key of GUID, BAR_ID and PCN_ID plus six data columns. Saving is handed to
 * Report_Nestdet_Label_Details_Factory, and the nested Description class repeats the same names as
 * constants for callers.
 */
namespace NormeLin.Plm.Report.Report_Nestdet_Label_Details
{
    using System.Data.SqlClient;
    
	public class  Report_Nestdet_Label_Details_Table : Table<Report_Nestdet_Label_Details_Row>
	{
		public Report_Nestdet_Label_Details_Table(SP_DataTable dt):base(dt) {}
        public Report_Nestdet_Label_Details_Table()             {}

		#region SetDescription (Déclaration de la structure de la table)
		protected override void SetDescription()
		{
            nomTable = "REPORT_NESTDET_LABEL_DETAILS";

            // The three key columns together identify a row, so two rows may share a GUID as long
            // as BAR_ID or PCN_ID differs.
            CreateKey("GUID", "BAR_ID", "PCN_ID");

            CreateColumn("NED_ID"
                       , "ORD"
                       , "NED_BAR_CODE"
                       , "KEYDI_ID"
                       , "KEYRI_ID"
                       , "RNL_QRC");

            CreateStandardColumn();
        }
		#endregion

		protected override void GoFactorySave()
		=> Report_Nestdet_Label_Details_Factory.Save(this);

        /// <summary>
        /// Nothing ties these constants to the strings in SetDescription, so a renamed column must
        /// be changed in both places.
        /// </summary>
        public static class Description
		{
		    public const string Name = "REPORT_NESTDET_LABEL_DETAILS";
            public static class Fields
            {
                public const string GUID = "GUID";
                public const string BAR_ID = "BAR_ID";
                public const string PCN_ID = "PCN_ID";
                public const string NED_ID = "NED_ID";
                public const string ORD = "ORD";
                public const string NED_BAR_CODE = "NED_BAR_CODE";
                public const string KEYDI_ID = "KEYDI_ID";
                public const string KEYRI_ID = "KEYRI_ID";
                public const string RNL_QRC = "RNL_QRC";
            }
        }
    }
}
