/*
 * Defines storage for yearly resource budgets, each tied to a company, a resource and a year. A
 * table type declares the columns, a row type exposes them as untyped values, and a static factory
 * loads, counts, deletes and saves through ConnexionManager.PlmMain. The factory's filtered loads
 * read the RYBCRYEAR_V view with parameterised company, resource and year ids. Every load replaces
 * the factory's single static adapter, which Save and each table's GoFactorySave then write
 * through. Query4CpyRsc only returns query text for callers to run themselves.
 */
using System;
using System.Data;
using NormeLin;
using System.Data.Common;


namespace NormeLin.Plm.Plan.ResourceYearBudget
{
    public class ResourceYearBudget_Table : Table<ResourceYearBudget_Row>
    {
        public ResourceYearBudget_Table(SP_DataTable dt) : base(dt)
        {

        }
        public ResourceYearBudget_Table() { }

        /// <summary>
        /// Names the table and makes RYB_ID its id field and key. CPY_ID and RSC_ID are the columns
        /// the factory's filtered loads select on, and RYB_YEAR is the year GetByCpyRscYear
        /// matches.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "ResourceYearBudget";
            sChampId = "RYB_ID";
            CreateColumn(new[] { "RYB_YEAR", "RSC_ID", "CPY_ID", "RYB_WCOUNT", "RYB_HMAX", "RYB_PMAX", "RYB_TPH", "RYB_USAGE" });
            CreateKey(new[] { "RYB_ID" });
            CreateStandardColumn(new[] { nameof(Usual.DTM), nameof(Usual.USR), nameof(Usual.OPT_LOCK) , nameof(Usual.OPT_BIN)});

        }

        protected override void GoFactorySave()
        {
            ResourceYearBudget_Factory.Save(this);
            return;
        }
    }


    public static class ResourceYearBudget_Factory
    {
        /// <summary>
        /// One adapter serves all loads and saves of this type. GetByCpyRsc and GetByCpyRscYear
        /// assign it, and GetAll and GetById receive it by ref, so Save uses whichever of these ran
        /// last.
        /// </summary>
        static private DbDataAdapter plmResourceYearBudgetDataAdapter;
        static public ResourceYearBudget_Table GetAll()
        {
            return new ResourceYearBudget_Table(ConnexionManager.PlmMain.GetSPAll("ResourceYearBudget_TblGetAll", ref plmResourceYearBudgetDataAdapter));
        }

        static public ResourceYearBudget_Table GetById(int iIdResourceYearBudget)
        {
            return new ResourceYearBudget_Table(ConnexionManager.PlmMain.GetSPById("ResourceYearBudget_TblGetById", "RYB_ID", iIdResourceYearBudget, ref plmResourceYearBudgetDataAdapter, ""));
        }
        /// <summary>
        /// Returns every year's row for one company and resource, as a possibly empty table. Both
        /// ids are bound as Int32 parameters, and any failure yields null rather than an exception.
        /// </summary>
        static public ResourceYearBudget_Table GetByCpyRsc(Int32 cpyId, Int32 rscId)
        {
            try
            {
                string ReqSelect = "SELECT * from RYBCRYEAR_V " + $"{Environment.NewLine}";
                ReqSelect += " WHERE " + $"{Environment.NewLine}";
                ReqSelect += " CPY_ID = @companyId " + $"{Environment.NewLine}";
                ReqSelect += " AND RSC_ID = @resourceId " + $"{Environment.NewLine}";

                DbCommand Cmd = ConnexionManager.PlmMain.GetCommand(ReqSelect);

                ResourceYearBudget_Table tbl;
                SP_DataTable res = null;
                {
                    ConnexionManager.PlmMain.AddParameter(Cmd, "@companyId", DbType.Int32, cpyId);
                    ConnexionManager.PlmMain.AddParameter(Cmd, "@resourceId", DbType.Int32, rscId);
                    // Replaces the shared adapter with the one for this query, so saving the
                    // returned table goes through it.
                    plmResourceYearBudgetDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Cmd, ref res);
                    tbl = new ResourceYearBudget_Table(res);
                }
                return tbl;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Narrows GetByCpyRsc to a single year. The result is still a table, holding zero or one
        /// row, or null if any step throws.
        /// </summary>
        static public ResourceYearBudget_Table GetByCpyRscYear(Int32 cpyId, Int32 rscId, Int32 year)
        {
            try
            {
                // With top 1 and no ORDER BY, the database chooses which row comes back when
                // several match the same company, resource and year.
                string ReqSelect = "SELECT top 1 " + $"{Environment.NewLine}";
                ReqSelect += " * from RYBCRYEAR_V " + $"{Environment.NewLine}";
                ReqSelect += " where CPY_ID = @companyId " + $"{Environment.NewLine}";
                ReqSelect += " and RSC_ID = @resourceId " + $"{Environment.NewLine}";
                ReqSelect += " and RYB_YEAR = @year " + $"{Environment.NewLine}";

                DbCommand Cmd = ConnexionManager.PlmMain.GetCommand(ReqSelect);

                ResourceYearBudget_Table tbl;
                SP_DataTable res = null;

                {
                    ConnexionManager.PlmMain.AddParameter(Cmd, "@companyId", DbType.Int32, cpyId);
                    ConnexionManager.PlmMain.AddParameter(Cmd, "@resourceId", DbType.Int32, rscId);
                    ConnexionManager.PlmMain.AddParameter(Cmd, "@year", DbType.Int32, year);
                    // As in the other loads, the shared adapter now belongs to this query until
                    // the next load.
                    plmResourceYearBudgetDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Cmd, ref res);
                    tbl = new ResourceYearBudget_Table(res);
                }
                return tbl;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Runs the delete-all procedure for this table with no filter argument.
        /// </summary>
        static public void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("ResourceYearBudget_TblDeleteAll");
        }

        /// <summary>
        /// Returns the count from the row-count procedure, not the size of any table already
        /// loaded.
        /// </summary>
        static public int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("ResourceYearBudget_TblRowCount");
        }

        /// <summary>
        /// Writes the table's pending changes through the adapter stored by the most recent load.
        /// </summary>
        static public void Save(ResourceYearBudget_Table tblResourceYearBudget)
        {
            ConnexionManager.PlmMain.SaveTable(plmResourceYearBudgetDataAdapter, tblResourceYearBudget);
        }

        /// <summary>
        /// Builds the same company and resource filter as GetByCpyRsc but does not run it, writing
        /// the ids into the text instead of binding parameters. For cpyId 3 and rscId 12 the filter
        /// lines read CPY_ID = 3 and AND RSC_ID = 12.
        /// </summary>
        public static string Query4CpyRsc(int cpyId, int rscId)
        {
            return "SELECT *" + Environment.NewLine
                + "from RYBCRYEAR_V" + Environment.NewLine
                + "WHERE CPY_ID = " + cpyId.ToString() + Environment.NewLine
                + "AND RSC_ID = " + rscId.ToString() + Environment.NewLine;
        }

    }
    /// <summary>
    /// Every column is exposed as an untyped object read and written through the base indexer by
    /// column name, so callers cast values themselves.
    /// </summary>
    public class ResourceYearBudget_Row : Row
    //=================================
    {
        #region Constructeur(s)
        //======================
        public ResourceYearBudget_Row(DataRow dtRow) : base(dtRow) { }
        public ResourceYearBudget_Row(DataTable dt) : base(dt) { }

        #endregion Constructeur(s)

        #region Accesseur(s)
        //==================

        public object RYB_ID
        {
            get { return this["RYB_ID"]; }
            set { this["RYB_ID"] = value; }
        }
        public object RYB_YEAR
        {
            get { return this["RYB_YEAR"]; }
            set { this["RYB_YEAR"] = value; }
        }
        public object RSC_ID
        {
            get { return this["RSC_ID"]; }
            set { this["RSC_ID"] = value; }
        }
        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }
        public object RYB_WCOUNT
        {
            get { return this["RYB_WCOUNT"]; }
            set { this["RYB_WCOUNT"] = value; }
        }
        public object RYB_HMAX
        {
            get { return this["RYB_HMAX"]; }
            set { this["RYB_HMAX"] = value; }
        }
        public object RYB_PMAX
        {
            get { return this["RYB_PMAX"]; }
            set { this["RYB_PMAX"] = value; }
        }
        public object RYB_TPH
        {
            get { return this["RYB_TPH"]; }
            set { this["RYB_TPH"] = value; }
        }
        public object RYB_USAGE
        {
            get { return this["RYB_USAGE"]; }
            set { this["RYB_USAGE"] = value; }
        }

        override public void SetDefaultValue()
        //====================================
        {
        }

        #endregion Accesseur(s)
    }
}
