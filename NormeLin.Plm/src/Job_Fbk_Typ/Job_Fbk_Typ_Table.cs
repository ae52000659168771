/*
 * Describes the JOB_FBK_TYP table, which records a duration with date and time columns for each
 * JOB_ID and FDB_TYP_ID pair, and saves it through its factory. Updates use a custom UPDATE
 * command keyed on both IDs. The table reports time handling but not date handling to
 * feedback-type callers.
 */
using System.Data.Common;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Project_Fbk_Typ;

namespace NormeLin.Plm.Job_Fbk_Typ
{
	#region Job_Fbk_Typ_Table
	public class Job_Fbk_Typ_Table : Table<Job_Fbk_Typ_Row>, ITableForFeedbackType
	{
		public Job_Fbk_Typ_Table(SP_DataTable dt):base(dt){}
		public Job_Fbk_Typ_Table():base(){ }
	   
		protected override  void SetDescription()
		{
			nomTable = "JOB_FBK_TYP";
			CreateStandardColumn(
						"JFB_DUR",
						"FDB_TYP_ID",
						"MFD_DAT",
						"MFD_TIM"
			);
			CreateColumn(
					"JOB_ID"
			);
			sChampId = "";
			CreateKey(
					"JOB_ID",
					"FDB_TYP_ID"
			);
		}
		protected override void GoFactorySave()
		{
			Job_Fbk_Typ_Factory.Save(this);
		}
		/// <summary>
		/// Converts the row's values to double and int for the parameters. The single FDB_TYP_ID
		/// parameter serves both the SET and the WHERE clause, so the key is written back
		/// unchanged.
		/// </summary>
		protected override DbCommand BuildUpdateCommand(SP_DataRow row)
		{
			Job_Fbk_Typ_Row r = row.Row as Job_Fbk_Typ_Row;
			// The WHERE clause filters on the composite key JOB_ID plus FDB_TYP_ID, so only this
			// row receives the duration.
			string cmd = "UPDATE JOB_FBK_TYP SET JFB_DUR = @JFB_DUR, FDB_TYP_ID = @FDB_TYP_ID WHERE JOB_ID = @JOB_ID AND FDB_TYP_ID = @FDB_TYP_ID ";
			DbCommand cmmd = ConnexionManager.PlmMain.GetCommand(cmd);
			ConnexionManager.PlmMain.AddDoubleParameter(cmmd, "@JFB_DUR", r.JFB_DUR.ToDouble());
			ConnexionManager.PlmMain.AddIntParameter(cmmd, "@FDB_TYP_ID", r.FDB_TYP_ID.ToInt32());
			ConnexionManager.PlmMain.AddIntParameter(cmmd, "@JOB_ID", r.JOB_ID.ToInt32());
			cmmd.CommandText = cmd;
			return cmmd;
		}

        public bool ManageDate {  get { return false; } }
		public bool ManageTime {  get { return true; } }
	}
	#endregion Job_Fbk_Typ_Table
}
