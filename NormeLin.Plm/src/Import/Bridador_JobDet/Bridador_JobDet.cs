/*
 * Maps the BRIDADOR_JOBDET staging table of job details, with COM_NAM, ASS_NAM and JOB_NAM
 * registered as its key. Bridador_JobDet_Factory.GetByImportId loads a table by import id and
 * stores the returned data adapter in a static field. Save reuses that adapter, so each save
 * depends on the most recent load of this kind having come first.
 */
using NormeLin.Plm.JobDet;
using System.Data.Common;
namespace NormeLin.Plm.Import.Bridador_JobDet
{
	public class Bridador_JobDet_Table : Table<Bridador_JobDet_Row>
	{
		public Bridador_JobDet_Table(SP_DataTable dt) : base(dt) { }
		/// <summary>
		/// A table built this way still saves through the adapter set by the most recent
		/// GetByImportId.
		/// </summary>
		public Bridador_JobDet_Table() :base() { }
		protected override void SetDescription()
		{
			nomTable = "BRIDADOR_JOBDET";
			sChampId = "";
			this.CreateColumn(new string[] { "BRIDADOR_JDT_ID", "BRIDADOR_ID", "LAN_ID", "COM_NAM", "NUM", "JOB_NAM", "ASS_NAM", "PCE_NAM", "QTY", "BOO_ADD", "BOO_BOLT", "KEY_ASS_NEW" });
			this.CreateKey(new string[] { "COM_NAM", "ASS_NAM", "JOB_NAM" });
			this.CreateStandardColumn();
		}

		protected override void GoFactorySave()
		{
			Bridador_JobDet_Factory.Save(this);
		}
	}

	public static class Bridador_JobDet_Factory
	{
		/// <summary>
		/// GetByImportId writes this field through its out parameter, and Save reads it.
		/// </summary>
		private static DbDataAdapter dataAdapter;
		public static Bridador_JobDet_Table GetByImportId(int iIdImport)
		{
			// BRIDADOR_JDT_ID is the id column handed to the stored procedure along with the
			// import id.
			return new Bridador_JobDet_Table(ConnexionManager.PlmMain.GetSPById("BRIDADOR_JOBDET_SELECTBY_IMPORT_ID_SP", "BRIDADOR_JDT_ID", iIdImport, out dataAdapter));
		}
		public static void Save(Bridador_JobDet_Table tblBridadorJobDet)
		{
			ConnexionManager.PlmMain.SaveTable(Bridador_JobDet_Factory.dataAdapter, tblBridadorJobDet);
		}
	}

	public class Bridador_JobDet_Row : JobDet_Row
	{
		/// <summary>
		/// BRIDADOR_ID maps to BRIDADOR_JDT_ID, the staging row's own id column.
		/// </summary>
		public object BRIDADOR_ID { get { return this["BRIDADOR_JDT_ID"]; } set { this["BRIDADOR_JDT_ID"]=value; } }
		public object LAN_ID { get { return this["LAN_ID"]; } set { this["LAN_ID"]=value; } }
		public object COM_NAM { get { return this["COM_NAM"]; } set { this["COM_NAM"]=value; } }
		public object JOB_NAM { get { return this["JOB_NAM"]; } set { this["JOB_NAM"]=value; } }
		public object BOO_ADD { get { return this["BOO_ADD"]; } set { this["BOO_ADD"]=value; } }

		public Bridador_JobDet_Row(System.Data.DataRow dtRow):base(dtRow) { }
		public Bridador_JobDet_Row(System.Data.DataTable dt) :base(dt) { }
	}
}
