/*
 * Records blueprint events (import errors, warnings and info messages) as rows of the
 * BLUEPRINT_EVENT table, and loads or saves that table through a static factory. The table class
 * declares its key and columns in SetDescription, builds rows in LogEvent, and passes persistence
 * to BlueprintEvent_Factory.Save through GoFactorySave. Each fetch method in the factory stores
 * the data adapter it used in one shared static field. Save writes through whichever adapter the
 * most recent fetch left there, so saving after a different fetch uses that later fetch's adapter.
 */
using System;
using System.Data;
using System.Data.Common;

using ValvoNia.Base.Enums;

namespace NormeLin.Plm.BlueprintEvent
{
    public class BlueprintEvent_Table : Table<BlueprintEvent_Row>
    {
		/// <summary>
		/// The factory builds its queries from this table name. SetDescription assigns the same
		/// text to nomTable as a separate literal.
		/// </summary>
		public const string Name = "BLUEPRINT_EVENT";
		public const string BPE_ID = "BPE_ID";
		public const string BPR_ID = "BPR_ID";
		public const string BPE_PRC = "BPE_PRC";
		public const string BPE_TYP = "BPE_TYP";
		public const string BPE_CMT = "BPE_CMT";
		public const string BST_ID_FROM = "BST_ID_FROM";
		public const string BST_ID_TO = "BST_ID_TO";
		public const string BPE_REV_FROM = "BPE_REV_FROM";
		public const string BPE_REV_TO = "BPE_REV_TO";

        public BlueprintEvent_Table(SP_DataTable dt) : base(dt) {}
        public BlueprintEvent_Table() {}

        protected override void GoFactorySave()
        {
            BlueprintEvent_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            nomTable =  "BLUEPRINT_EVENT";
			sChampId = BPE_ID;
			// BPE_ID is the only key column and is also recorded as sChampId. Every other data
			// column is registered by CreateColumn below.
			CreateKey(new string[] { BPE_ID });
			CreateColumn(new string[]
			{
				BPR_ID, BPE_PRC, BPE_TYP, BPE_CMT, BST_ID_FROM, BST_ID_TO,
				BPE_REV_FROM, BPE_REV_TO,
			});
			// These names go to CreateStandardColumn and are kept apart from the data columns
			// registered above.
			CreateStandardColumn(new string[] { "CNT_ID", "BPE_TYPMSg", "BST_CodeFrom", "BST_CodeTo" });
        }

		public void LogImportError(int bprId, string comment, int stat, int rev)
		{
			// Error and warning entries record no transition: the one status and one revision fill
			// both the FROM and TO columns. For example, LogImportError(5, "x", 3, 2) yields
			// BST_ID_FROM = BST_ID_TO = 3 and BPE_REV_FROM = BPE_REV_TO = 2.
			LogEvent(bprId, BlueprintEventProcess.Import, BlueprintEventType.Error, comment, stat, stat, rev, rev);
		}

		public void LogImportWarning(int bprId, string comment, int stat, int rev)
		{
			LogEvent(bprId, BlueprintEventProcess.Import, BlueprintEventType.Warning, comment, stat, stat, rev, rev);
		}

		/// <summary>
		/// Unlike error and warning entries, info entries take separate from and to values, so they
		/// can record a status or revision change during import.
		/// </summary>
		public void LogImportInfo(int bprId, string comment, int statFrom, int statTo, int revFrom, int revTo)
		{
			LogEvent(bprId, BlueprintEventProcess.Import, BlueprintEventType.Info, comment, statFrom, statTo, revFrom, revTo);
		}

        /// <summary>
        /// Builds the row against GetTable() so it carries this table's schema, then stores process
        /// and event type as their integer enum values before passing the row to NewRow.
        /// </summary>
        public void LogEvent(int bprId, BlueprintEventProcess process, BlueprintEventType eventType, string comment, int statFrom, int statTo, int revFrom, int revTo)
        {
            BlueprintEvent_Row newRow = new BlueprintEvent_Row(GetTable());

            newRow.BPR_ID = bprId;
            newRow.BPE_PRC = (int)process;
            newRow.BPE_TYP = (int)eventType;
            newRow.BPE_CMT = comment;
            newRow.BST_ID_FROM = statFrom;
            newRow.BST_ID_TO = statTo;
            newRow.BPE_REV_FROM = revFrom;
            newRow.BPE_REV_TO = revTo;
            NewRow(newRow);
        }
    }

    public static class BlueprintEvent_Factory 
    {
        /// <summary>
        /// Shared by every method of this factory: each fetch replaces it, and Save uses the
        /// current value.
        /// </summary>
        static DbDataAdapter myAdapter;

        public static BlueprintEvent_Table GetAll() 
        {
            // Passing the field by ref lets GetSPAll replace the adapter that a later Save will
            // use.
            return new BlueprintEvent_Table(ConnexionManager.PlmMain.GetSPAll(BlueprintEvent_Table.Name, ref myAdapter));
        }
        public static BlueprintEvent_Table GetById(int id) 
        {
            return new BlueprintEvent_Table(ConnexionManager.PlmMain.GetSPById(BlueprintEvent_Table.Name, BlueprintEvent_Table.BPE_ID, id, ref myAdapter));
        }
        public static BlueprintEvent_Table GetByBlueprintId(int bprId) 
        {
            try
			{
                // Only the constant table name is concatenated into the SQL. The blueprint id is
                // bound below as an Int32 parameter.
                string myCmdString = "SELECT *  FROM " + BlueprintEvent_Table.Name + @" WHERE bpr_id= @bprId";

			    DbCommand myDbCommand = ConnexionManager.PlmMain.GetCommand(myCmdString);
                SP_DataTable myTable = null;
                ConnexionManager.PlmMain.AddParameter(myDbCommand, "@bprId", DbType.Int32, bprId);     
                myAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myDbCommand, ref myTable);
                
                return new BlueprintEvent_Table(myTable);
  			}
			catch 
			{
				// Any exception while building or filling the command is swallowed, so callers get
				// null rather than an exception and must check for it.
				return null;
			}
        }

        public static BlueprintEvent_Table GetBySomeParam(int someParam) 
        {
            try
            {
                string myCmdString = "SELECT *  FROM " + BlueprintEvent_Table.Name + " WHERE XXXX = @someParam" ;

                DbCommand myDbCommand = ConnexionManager.PlmMain.GetCommand(myCmdString);
                SP_DataTable myTable = null;
                ConnexionManager.PlmMain.AddParameter(myDbCommand, "@someParam", DbType.Int32, someParam); 
                myAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myDbCommand, ref myTable);
                
                return new BlueprintEvent_Table(myTable);
            }
            catch 
            {
                return null;
            }
        }

        public static void DeleteAll() { ConnexionManager.PlmMain.DeleteAll(BlueprintEvent_Table.Name); }
        public static int NbEnregistrement() { return ConnexionManager.PlmMain.GetRowCount(BlueprintEvent_Table.Name); }

        /// <summary>
        /// Writes the given table through the adapter from the last fetch in this factory,
        /// whichever table that fetch produced.
        /// </summary>
        public static void Save(BlueprintEvent_Table table) { ConnexionManager.PlmMain.SaveTable(myAdapter, table); }
    }
}
