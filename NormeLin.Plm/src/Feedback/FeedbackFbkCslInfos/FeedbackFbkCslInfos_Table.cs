/*
 * Typed table over FeedbackFbkCslInfos rows: SetDescription gives the base Table the table name,
 * eleven data columns, one key column and two standard columns, and GoFactorySave sends saving to
 * the factory.
 */
using ValvoNia.Base;
using ValvoNia.Cn;
using System.Data.Common;
using ValvoNia.Base.Data;
using System.Resources;


namespace NormeLin.Plm.Feedback.FeedbackFbkCslInfos
{
    public class FeedbackFbkCslInfos_Table : Table<FeedbackFbkCslInfos_Row>
    {

		#region Constructor

		//Initialisations
		public FeedbackFbkCslInfos_Table(SP_DataTable dt): base(dt) { }
		
		public FeedbackFbkCslInfos_Table(): base() {}
        
        #endregion

        protected override void SetDescription()
        {
            nomTable = "FeedbackFbkCslInfos";

            CreateColumn(new string[] { "COLUMN_01", "COLUMN_02", "COLUMN_03", "COLUMN_04", "COLUMN_05", "COLUMN_06", "COLUMN_07", "COLUMN_08", "COLUMN_09", "COLUMN_10", "COLUMN_11" });
            CreateKey(new string[] { "KEY_COLUMN" });
            CreateStandardColumn(new string[] { "STANDARD_COLUMN_1", "STANDARD_COLUMN_2" });
        }

        /// <summary>
        /// Overridden save hook; it passes this instance to FeedbackFbkCslInfos_Factory.Save.
        /// </summary>
        protected override void GoFactorySave()
        {
            FeedbackFbkCslInfos_Factory.Save(this);
        }
	}
}
