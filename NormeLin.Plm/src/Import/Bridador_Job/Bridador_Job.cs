/*
 * Maps the BRIDADOR_JOB staging table and gives it a row type with typed column accessors.
 * Bridador_Job_Factory.GetByImportId loads the table through a stored procedure and keeps the data
 * adapter in a static field. Save writes a table back with that adapter, so the table being saved
 * should come from the latest load.
 */
using NormeLin.Plm.Job;
using System.Data.Common;
namespace NormeLin.Plm.Import.Bridador_Job
{
	public class Bridador_Job_Table : Table<Bridador_Job_Row>
	{
		public Bridador_Job_Table(SP_DataTable dt) : base(dt) { }
		/// <summary>
		/// This builds a table without an SP_DataTable, but Save still uses the factory's adapter,
		/// which only GetByImportId sets.
		/// </summary>
		public Bridador_Job_Table() :base() { }
		protected override void SetDescription()
		{
			nomTable = "BRIDADOR_JOB";
			sChampId = "";
			this.CreateColumn(new string[] { "BRIDADOR_JOB_ID", "BRIDADOR_ID", "COM_NAM", "FAS_NAM", "PIC_NAM", "SUF_NAM", "QTY", "WEI_N", "BOO_ADD", "DRA_FAH", "KEY_ASS_NEW" });
			this.CreateKey(new string[] { "COM_NAM", "JOB_NAM", "KEY_ASS_NEW" });
			this.CreateStandardColumn();
		}

		protected override void GoFactorySave()
		{
			Bridador_Job_Factory.Save(this);
		}
	}

	public static class Bridador_Job_Factory
	{
        private static DbDataAdapter dataAdapter;
        public static Bridador_Job_Table GetByImportId(int iIdImport)
		{
			return new Bridador_Job_Table(ConnexionManager.PlmMain.GetSPById("BRIDADOR_JOB_SELECTBY_IMPORT_ID_SP", "BRIDADOR_JOB_ID", iIdImport, out dataAdapter));
		}

		public static void Save(Bridador_Job_Table tblBridadorJob)
		{
            ConnexionManager.PlmMain.SaveTable(Bridador_Job_Factory.dataAdapter, tblBridadorJob);
		}
	}

	public class Bridador_Job_Row : Job_Row
	{
		/// <summary>
		/// BRIDADOR_ID maps to BRIDADOR_JOB_ID, so it holds the staging row's own id.
		/// </summary>
		public object BRIDADOR_ID { get { return this["BRIDADOR_JOB_ID"]; } set { this["BRIDADOR_JOB_ID"]=value; } }
		public object JOB_ID { get { return this["JOB_ID"]; } set { this["JOB_ID"]=value; } }
		public object COM_NAM { get { return this["COM_NAM"]; } set { this["COM_NAM"]=value; } }
		public object FAS_NAM { get { return this["FAS_NAM"]; } set { this["FAS_NAM"]=value; } }
		public object BOO_ADD { get { return this["BOO_ADD"]; } set { this["BOO_ADD"]=value; } }
		public Bridador_Job_Row(System.Data.DataRow dtRow):base(dtRow) { }
		public Bridador_Job_Row(System.Data.DataTable dt) :base(dt) { }
	}
}
