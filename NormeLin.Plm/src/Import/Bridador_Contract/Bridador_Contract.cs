/*
 * Maps the BRIDADOR_CONTRACT staging table, loads it per import and merges its text fields with a
 * contract row. Bridador_Contract_Factory.GetByImportId fills a table through a stored procedure
 * and keeps the returned data adapter in a static field, which Save later uses to write the table
 * back. A table should therefore be saved before another load replaces that adapter.
 * Bridador_Contract_Row.SetInRow fills the description and three comment fields in both
 * directions.
 */
using NormeLin.Base.Contract;
using System.Data.Common;
namespace NormeLin.Plm.Import.Bridador_Contract
{
	public class Bridador_Contract_Table : Table<Bridador_Contract_Row>
	{
		public Bridador_Contract_Table(SP_DataTable dt) : base(dt) { }
		protected override void SetDescription()
		{
			nomTable = "BRIDADOR_CONTRACT";
			sChampId = "";
			this.CreateColumn(new string[] { "BRIDADOR_CNT_ID", "BRIDADOR_ID", "DES", "CMT1", "CMT2", "CMT3", "CNT_NUM_N" });
			this.CreateKey("CNT_NUM_N");
			this.CreateStandardColumn(new string[] { "NUM" });
		}

		protected override void GoFactorySave()
		{
			Bridador_Contract_Factory.Save(this);
		}
	}

	public static class Bridador_Contract_Factory
	{
        /// <summary>
        /// This field is shared by every load and save of this factory, and each GetByImportId call
        /// overwrites it.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        public static Bridador_Contract_Table GetByImportId(int iIdImport)
		{
			Bridador_Contract_Table dssBridadorContract = new Bridador_Contract_Table(ConnexionManager.PlmMain.GetSPById("BRIDADOR_CONTRACT_SELECTBY_IMPORT_ID_SP", "BRIDADOR_CNT_ID", iIdImport, out dataAdapter));
			// The in-memory primary key is set to the staging id so rows can be found by
			// BRIDADOR_CNT_ID.
			dssBridadorContract.SetPrimaryKey(new string[] { "BRIDADOR_CNT_ID" });
			return dssBridadorContract;
		}

		public static void Save(Bridador_Contract_Table tblContract)
		{
			ConnexionManager.PlmMain.SaveTable(Bridador_Contract_Factory.dataAdapter, tblContract);
		}
	}

	[System.Diagnostics.DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} BOO_ADD={this.BOO_ADD}")]
	public class Bridador_Contract_Row : Contract_Row
	{
		new public object BRIDADOR_ID { get { return this["BRIDADOR_CNT_ID"]; } set { this["BRIDADOR_CNT_ID"]=value; } }
		new public object BOO_ADD { get { return this["BOO_ADD"]; } set { this["BOO_ADD"]=value; } }
		public Bridador_Contract_Row(System.Data.DataRow dtRow):base(dtRow) { }
		public Bridador_Contract_Row(System.Data.DataTable dt) :base(dt) { }
		/// <summary>
		/// For each of CNT_DES and CNT_CMT1 to CNT_CMT3, a non-blank value on this row overwrites
		/// contractRow's value; otherwise a non-blank contractRow value is copied onto this row,
		/// and when both are blank neither changes. Values are tested by their text, so
		/// whitespace-only counts as blank. For example, this row's CNT_CMT2 "  " with
		/// contractRow's "B" leaves both at "B".
		/// </summary>
		public void SetInRow(Contract_Row contractRow)
		{
			if (string.IsNullOrWhiteSpace(CNT_DES.ToString())==false)
				contractRow.CNT_DES = CNT_DES;
			else if (string.IsNullOrWhiteSpace(contractRow.CNT_DES.ToString())==false)
				CNT_DES = contractRow.CNT_DES;

			if (string.IsNullOrWhiteSpace(CNT_CMT1.ToString())==false)
				contractRow.CNT_CMT1 = CNT_CMT1;
			else if(string.IsNullOrWhiteSpace(contractRow.CNT_CMT1.ToString())==false)
				CNT_CMT1 = contractRow.CNT_CMT1;

			if (string.IsNullOrWhiteSpace(CNT_CMT2.ToString())==false)
				contractRow.CNT_CMT2 = CNT_CMT2;
			else if (string.IsNullOrWhiteSpace(contractRow.CNT_CMT2.ToString())==false)
				CNT_CMT2 = contractRow.CNT_CMT2;

			if (string.IsNullOrWhiteSpace(CNT_CMT3.ToString())==false)
				contractRow.CNT_CMT3 = CNT_CMT3;
			else if (string.IsNullOrWhiteSpace(contractRow.CNT_CMT3.ToString())==false)
				CNT_CMT3 = contractRow.CNT_CMT3;

		}
	}
}
