/*
 * Defines storage for weekly resource budgets: a table type describing the ResourceWeekBudget
 * columns, a row type exposing each column, and a static factory that loads, counts, deletes and
 * saves these tables through ConnexionManager.PlmMain. Each load method stores a data adapter in
 * the factory's one static field. Save later writes through that same adapter. A table's
 * GoFactorySave therefore reaches the database through whichever load of this type ran last.
 * RYB_ID carries the year budget a week row belongs to, and GetByRybId selects on it.
 */
using System;
using System.Data;
using NormeLin;
using System.Data.Common;


namespace NormeLin.Plm.Plan.ResourceWeekBudget
{
    public class ResourceWeekBudget_Table : Table<ResourceWeekBudget_Row>
    {
        public ResourceWeekBudget_Table(SP_DataTable dt) : base(dt)
        {

        }
        public ResourceWeekBudget_Table() { }

        /// <summary>
        /// Names the table and makes RWB_ID both its id field and its key. It lists RYB_ID, week
        /// and the two counts as data columns, then adds the standard columns named after the
        /// members of Usual.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "ResourceWeekBudget";
            sChampId = "RWB_ID";
            CreateColumn(new[] { "RYB_ID", "RWB_WEEK", "RWB_HCOUNT", "RWB_PCOUNT" });
            CreateKey(new[] { "RWB_ID" });
            CreateStandardColumn(new[] { $@"{nameof(Usual.DTM)}" , $@"{nameof(Usual.USR)}" , $@"{nameof(Usual.OPT_LOCK)}" , $@"{nameof(Usual.OPT_BIN)}" });

        }

        /// <summary>
        /// Saving goes through the factory rather than the base table, so it uses the factory's
        /// shared adapter and not one held by this table.
        /// </summary>
        protected override void GoFactorySave()
        {
            ResourceWeekBudget_Factory.Save(this);
            return;
        }
    }


    public static class ResourceWeekBudget_Factory
    {
        /// <summary>
        /// Shared by every load method and by Save. GetAll and GetById may set it through ref, and
        /// GetByRybId assigns it outright, so Save writes through the adapter from the most recent
        /// load.
        /// </summary>
        static private DbDataAdapter plmResourceWeekBudgetDataAdapter;
        static public ResourceWeekBudget_Table GetAll()
        {
            return new ResourceWeekBudget_Table(ConnexionManager.PlmMain.GetSPAll("ResourceWeekBudget_TblGetAll", ref plmResourceWeekBudgetDataAdapter));
        }

        static public ResourceWeekBudget_Table GetById(int iIdResourceWeekBudget)
        {
            return new ResourceWeekBudget_Table(ConnexionManager.PlmMain.GetSPById("ResourceWeekBudget_TblGetById", "RWB_ID", iIdResourceWeekBudget, ref plmResourceWeekBudgetDataAdapter, ""));
        }
        /// <summary>
        /// Reads the ResourceWeekBudget_V view for one year-budget id, passing the id as an Int32
        /// parameter rather than as text. Any exception during the build, query or wrap is
        /// swallowed and null is returned, so callers must check for null.
        /// </summary>
        static public ResourceWeekBudget_Table GetByRybId(int RybId)
        {
            try
            {
                string ReqSelect =
                    "SELECT" + $"{Environment.NewLine}";
                ReqSelect +=

                    "  * from ResourceWeekBudget_V " + $"{Environment.NewLine}";
                ReqSelect += " where RYB_ID = @rybId  " + $"{Environment.NewLine}";

                DbCommand Cmd = ConnexionManager.PlmMain.GetCommand(ReqSelect);

                ResourceWeekBudget_Table tbl;
                SP_DataTable res = null;
                {
                    ConnexionManager.PlmMain.AddParameter(Cmd, "@rybId", DbType.Int32, RybId);
                    // Builds the result table and its adapter from this command, then replaces the
                    // shared adapter so a later Save targets this query's data.
                    plmResourceWeekBudgetDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Cmd, ref res);
                    tbl = new ResourceWeekBudget_Table(res);
                }
                return tbl;
            }
            catch
            {
                return null;
            }
        }

        static public void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("ResourceWeekBudget_TblDeleteAll");
        }

        static public int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("ResourceWeekBudget_TblRowCount");
        }

        static public void Save(ResourceWeekBudget_Table tblResourceWeekBudget)
        {
            ConnexionManager.PlmMain.SaveTable(plmResourceWeekBudgetDataAdapter, tblResourceWeekBudget);
        }
    }
    public class ResourceWeekBudget_Row : Row
    //=================================
    {
        #region Constructeur(s)
        //======================
        public ResourceWeekBudget_Row(DataRow dtRow) : base(dtRow) { }
        public ResourceWeekBudget_Row(DataTable dt) : base(dt) { }

        #endregion Constructeur(s)

        #region Accesseur(s)
        //==================

        public object RWB_ID
        {
            get { return this["RWB_ID"]; }
            set { this["RWB_ID"] = value; }
        }
        public object RYB_ID
        {
            get { return this["RYB_ID"]; }
            set { this["RYB_ID"] = value; }
        }
        public object RWB_WEEK
        {
            get { return this["RWB_WEEK"]; }
            set { this["RWB_WEEK"] = value; }
        }
        public object RWB_HCOUNT
        {
            // nameof(RWB_HCOUNT) yields the text RWB_HCOUNT, so this reads the same column a
            // literal would. Renaming the property would also change the column it reads.
            get { return this[nameof(RWB_HCOUNT)]; }
            set { this[nameof(RWB_HCOUNT)] = value; }
        }
        public object RWB_PCOUNT
        {
            get { return this["RWB_PCOUNT"]; }
            set { this["RWB_PCOUNT"] = value; }
        }

        override public void SetDefaultValue()
        //====================================
        {
        }

        #endregion Accesseur(s)
    }
}
