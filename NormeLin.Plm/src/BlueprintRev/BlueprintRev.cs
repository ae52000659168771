/*
 * Keeps revision snapshots of blueprints in the BLUEPRINT_Rev table, one row per blueprint id and
 * revision number. StoreRevision copies the fields of a BlueprintBase_Row into a new row of this
 * table, and GoFactorySave passes the table to BlueprintRev_Factory.Save. The factory's fetch
 * methods load rows by a set of COM_ID values or by blueprint id. As in BlueprintEvent_Factory,
 * each fetch overwrites one static adapter, which Save then uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using NormeLin.Plm.Blueprint;

namespace NormeLin.Plm.BlueprintRev
{
    public class BlueprintRev_Table : Table<BlueprintRev_Row>
    {
		public const string Name = "BLUEPRINT_Rev";
		public const string BPR_ID = "BPR_ID";
		public const string BPR_REV = "BPR_REV";
		public const string CPY_ID = "CPY_ID";
		public const string BPR_NAM = "BPR_NAM";
		public const string BPR_REV_DATE = "BPR_REV_DATE";
		public const string BPR_REV_MARK = "BPR_REV_MARK";
		public const string BPR_DES = "BPR_DES";
		public const string BST_ID = "BST_ID";
		public const string BPR_AUTH = "BPR_AUTH";
		public const string BPR_DOC_TYP = "BPR_DOC_TYP";
		public const string BPR_HOLD = "BPR_HOLD";
		public const string COM_ID = "COM_ID";
		public const string DOC_NUM = "DOC_NUM";

        public BlueprintRev_Table(SP_DataTable dt) : base(dt) {}
        public BlueprintRev_Table() {}

        /// <summary>
        /// Copies BPR_ID and BPR_REV from the source as well, so the snapshot is keyed by the
        /// blueprint and the revision it has at call time. The returned row is the one passed to
        /// NewRow, so a caller can change it further.
        /// </summary>
        public BlueprintRev_Row StoreRevision(NormeLin.Plm.Blueprint.BlueprintBase_Row fromRow)
        {
            BlueprintRev_Row toRow = new BlueprintRev_Row(GetTable());

            toRow.BPR_ID = fromRow.BPR_ID;
            toRow.BPR_HOLD = fromRow.BPR_HOLD;

            toRow.BPR_REV = fromRow.BPR_REV;
            toRow.CPY_ID = fromRow.CPY_ID;
            toRow.BST_ID = fromRow.BST_ID;
            toRow.BPR_NAM = fromRow.BPR_NAM;
            toRow.BPR_REV_DATE = fromRow.BPR_REV_DATE;
            toRow.BPR_AUTH = fromRow.BPR_AUTH;
            toRow.BPR_DOC_TYP = fromRow.BPR_DOC_TYP;
            toRow.DOC_NUM = fromRow.DOC_NUM;
            toRow.BPR_REV_MARK = fromRow.BPR_REV_MARK;
            toRow.BPR_DES = fromRow.BPR_DES;
            toRow.COM_ID = fromRow.COM_ID;

            NewRow(toRow);
            return toRow;
        }

        protected override void GoFactorySave()
        {
            BlueprintRev_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            nomTable =  "BLUEPRINT_REV";
            // BPR_ID and BPR_REV are not listed here. They enter the description only through
            // CreateKey as the composite key.
            CreateColumn(new string[]
			{
				BPR_HOLD, CPY_ID, BST_ID, BPR_NAM, BPR_REV_DATE,
				BPR_AUTH, BPR_DOC_TYP, DOC_NUM, BPR_REV_MARK, BPR_DES,
				COM_ID,
			});
			CreateKey(new string[] { BPR_ID, BPR_REV });
			CreateStandardColumn(new string[] { "CNT_ID", "BST_Name", "CNT_Name", "CPY_Name" });
        }
    }

    public static class BlueprintRev_Factory 
    {
        static DbDataAdapter myAdapter;

        public static BlueprintRev_Table GetAll() 
        {
            return new BlueprintRev_Table(ConnexionManager.PlmMain.GetSPAll(BlueprintRev_Table.Name, ref myAdapter));
        }

        public static BlueprintRev_Table GetByComIds(HashSet<int> bradavanComIds) 
        {
             string myCmdString = "SELECT *  FROM " + BlueprintRev_Table.Name + " WHERE COM_ID in (@p1)";

            DbCommand myDbCommand = ConnexionManager.PlmMain.GetCommand(myCmdString);
            SP_DataTable myTable = null;
            ConnexionManager.PlmMain.AddIntListParameter(myDbCommand, "@p1", bradavanComIds); 
            // As in the other fetches, this replaces the shared adapter that a later Save will
            // use.
            myAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myDbCommand, ref myTable);
            
            return new BlueprintRev_Table(myTable);
        }

        public static BlueprintRev_Table GetByBprId(int bprId) 
        {
            try
			{
                string myCmdString = "SELECT *  FROM " + BlueprintRev_Table.Name + " WHERE BPR_ID= @bprId";

			    DbCommand myDbCommand = ConnexionManager.PlmMain.GetCommand(myCmdString);
                SP_DataTable myTable = null;
                ConnexionManager.PlmMain.AddParameter(myDbCommand, "@bprId", DbType.Int32,bprId);     
                myAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myDbCommand, ref myTable);
                
                return new BlueprintRev_Table(myTable);
  			}
			catch 
			{
				// A failed query or fill returns null instead of throwing, so callers must
				// null-check.
				return null;
			}
        }

        public static void DeleteAll() { ConnexionManager.PlmMain.DeleteAll(BlueprintRev_Table.Name); }
        public static int NbEnregistrement() { return ConnexionManager.PlmMain.GetRowCount(BlueprintRev_Table.Name); }

        /// <summary>
        /// Uses the adapter left by the most recent fetch in this factory.
        /// </summary>
        public static void Save(BlueprintRev_Table table) { ConnexionManager.PlmMain.SaveTable(myAdapter, table); }
    }

    public class BlueprintRev_Row : BlueprintBase_Row
    {
        public BlueprintRev_Row(DataRow dtRow) : base(dtRow) {}
        public BlueprintRev_Row(DataTable dt) : base(dt) {}

        /// <summary>
        /// Typed as object, so it reads and writes the raw column value under Blueprint_Table's
        /// BPR_ID column name. References typed as BlueprintRev_Row reach this property rather than
        /// the BPR_ID that BlueprintBase_Row exposes.
        /// </summary>
        public object BPR_ID
        {
            get { return this[Blueprint_Table.BPR_ID]; }
            set { this[Blueprint_Table.BPR_ID] = value; }
        }
    }
}
