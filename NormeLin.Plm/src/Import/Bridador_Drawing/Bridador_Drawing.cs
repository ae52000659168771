/*
 * Maps the BRIDADOR_DRAWING staging table and loads it either by import id or as a mostly
 * schema-only table for new rows. Both loaders store the data adapter they get in the factory's
 * static field, and Save writes a table with whichever adapter was stored last, so each load and
 * its save must be paired in order. GetTblEmpty builds its own query inside a transaction that it
 * commits on success and rolls back on failure.
 */
using NormeLin.Plm.Drawing;
using System;
using System.Data.Common;
namespace NormeLin.Plm.Import.Bridador_Drawing
{
	public class Bridador_Drawing_Table : Table<Bridador_Drawing_Row>
	{
		public Bridador_Drawing_Table(SP_DataTable dt) : base(dt) { }
		protected override void SetDescription()
		{
			nomTable = "BRIDADOR_DRAWING";
			sChampId = "";
			this.CreateColumn(new string[] { "BRIDADOR_DRA_ID", "BRIDADOR_ID", "COM_NAM", "DWG_ID", "NUM_LIB", "TYP_SYM", "DES", "MAR", "TOL_REF", "TYP_MAT", "DAT_END", "BOO_ADD", "COM_NAM", "NUM_LIB", "DWG_ID" });
			this.CreateKey(new string[] { "COM_NAM", "NUM_LIB", "DWG_ID" });
			this.CreateStandardColumn(new string[] { "NUM" });
		}

		protected override void GoFactorySave()
		{
			Bridador_Drawing_Factory.Save(this);
		}
	}

	public static class Bridador_Drawing_Factory
	{
		/// <summary>
		/// Both GetByImportId and GetTblEmpty replace this adapter.
		/// </summary>
		private static DbDataAdapter dataAdapter;
		public static Bridador_Drawing_Table GetByImportId(int iIdImport)
		{
			return new Bridador_Drawing_Table(ConnexionManager.PlmMain.GetSPById("BRIDADOR_DRAWING_SELECTBY_IMPORT_ID_SP", "BRIDADOR_DRA_ID", iIdImport, out dataAdapter));
		}
		public static Bridador_Drawing_Table GetTblEmpty()
		{
            string strSelect;
            Bridador_Drawing_Table tblDwg;
            SP_DataTable dt = null;
			try
			{
                // The temp-table drop runs first so a #RltMrkDorrevik left on this connection does not
                // stay.
                strSelect = "IF OBJECT_ID('tempdb..#RltMrkDorrevik') IS NOT NULL " + Environment.NewLine;
				strSelect += "	DROP TABLE #RltMrkDorrevik " + Environment.NewLine;
				// The left join keeps only input rows that have no drawing row, so every DWG
				// column in the result is null, and TOP 1 limits the result to at most one row.
				// What the query mainly yields is the drawing columns plus the input's BOO_ADD,
				// together with an adapter for them.
				strSelect += "SELECT TOP 1 DWG.*, BL.BOO_ADD AS BOO_ADD " + Environment.NewLine;
				strSelect += "FROM (SELECT BRIDADOR.BRIDADOR_TMP_ID AS BRIDADOR_ID, BRIDADOR.COM_NAM AS COM_NAM, BRIDADOR.BOO_ADD AS BOO_ADD " + Environment.NewLine;
				strSelect += "FROM BRIDADOR_INPUT AS BRIDADOR) AS BL"+Environment.NewLine;
				strSelect += "LEFT JOIN BRIDADOR_DRAWING AS DWG " + Environment.NewLine;
				strSelect += "	ON DWG.BRIDADOR_ID=BL.BRIDADOR_ID" + Environment.NewLine;
				strSelect += "WHERE DWG.BRIDADOR_DRA_ID IS NULL"+Environment.NewLine;
                ConnexionManager.PlmMain.NewTrans();
				DbCommand com = ConnexionManager.PlmMain.GetCommand(strSelect);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out dt);
				tblDwg = new Bridador_Drawing_Table(dt);
                ConnexionManager.PlmMain.CommiTran();
            }
			catch(Exception)
			{                
                // On any failure the transaction is rolled back and the exception is rethrown, so
                // tblDwg is returned only after a commit.
                ConnexionManager.PlmMain.RollBackNewTrans();
                throw;
			}

			return tblDwg;
		}

		public static void Save(Bridador_Drawing_Table tblDrawing)
		{
			ConnexionManager.PlmMain.SaveTable(Bridador_Drawing_Factory.dataAdapter, tblDrawing);
		}
	}

	[System.Diagnostics.DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} [ COM_NAM={this.COM_NAM}, DWG_ID={this.DWG_ID} ] BOO_ADD={this.BOO_ADD}")]
	public class Bridador_Drawing_Row : Drawing_Row
	{
		/// <summary>
		/// BRIDADOR_ID maps to BRIDADOR_DRA_ID, the staging row's own id column.
		/// </summary>
		new public object BRIDADOR_ID { get { return this["BRIDADOR_DRA_ID"]; } set { this["BRIDADOR_DRA_ID"]=value; } }
		/// <summary>
		/// These new members hide the Drawing_Row ones, so code that holds the row as a Drawing_Row
		/// reaches the base members rather than these columns.
		/// </summary>
		new public object COM_NAM { get { return this["COM_NAM"]; } set { this["COM_NAM"]=value; } }
		new public object DWG_ID { get { return this["DWG_ID"]; } set { this["DWG_ID"]=value; } }
		new public object BOO_ADD { get { return this["BOO_ADD"]; } set { this["BOO_ADD"]=value; } }
		public Bridador_Drawing_Row(System.Data.DataRow dtRow):base(dtRow) { }
		public Bridador_Drawing_Row(System.Data.DataTable dt) :base(dt) { }
	}
}
