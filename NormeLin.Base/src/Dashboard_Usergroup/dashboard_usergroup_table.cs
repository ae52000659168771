/*
 * Maps the dashboard–user group link table to a typed table class and a row class, and reaches the
 * database through a static factory. The table's SetDescription declares its name, columns, a
 * two-part key and standard columns, and its GoFactorySave routes saving back to the factory.
 * GetAll, GetByUgrId and GetByDshId each overwrite the single static adapter, so Save writes
 * through whichever adapter the most recent of those loads left. Rows expose DSH_ID and UGR_ID as
 * untyped objects through the row's column indexer.
 */
namespace NormeLin.Base.Dashboard_Usergroup
{
    public class Dashboard_Usergroup_Table : Table<Dashboard_Usergroup_Row>
    {
        #region Constructors (2) 

        public Dashboard_Usergroup_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Dashboard_Usergroup_Table() : base()
        {
        }

        #endregion Constructors 

        #region Methods (2) 
        protected override void SetDescription()
        {
            nomTable = ed.azm(171245);
            // No single id column is named here, so the link is identified only by the two key
            // columns passed to CreateKey below.
            sChampId = "";
            CreateColumn();
            CreateKey(ed.azm(171139), ed.azm(171146));
            CreateStandardColumn(ed.azm(171201), ed.azm(171208));
        }

        protected override void GoFactorySave()
        {
            // Saving a table always goes through the factory, so it uses the factory's shared
            // adapter rather than anything held by this table.
            Dashboard_Usergroup_Factory.Save(this);
        }

        #endregion Methods 
    }

    /// <summary>
    /// Loads, counts, deletes and saves dashboard–user group links; every load except SetAll
    /// shares one adapter field.
    /// </summary>
    public static class Dashboard_Usergroup_Factory
    {
        #region Fields (1) 

        /// <summary>
        /// Null until one of the three loads runs, and shared by every table of this type: if a
        /// second table is loaded before the first is saved, saving the first uses the second
        /// load's adapter.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        #endregion Fields 

        #region Methods (8) 

        public static Dashboard_Usergroup_Table GetAll()
        {
            return (new Dashboard_Usergroup_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(171112), ref dataAdapter)));
        }
        public static Dashboard_Usergroup_Table GetByUgrId(int iIdDashboard_Usergroup)
        {
            // The same int is passed as the lookup value in both ById loads; only the two leading
            // arguments differ between them.
            return (new Dashboard_Usergroup_Table(ConnexionManager.PlmMain.GetSPById(ed.azm(171098), ed.azm(171054), iIdDashboard_Usergroup, ref dataAdapter, "")));
        }
        public static Dashboard_Usergroup_Table GetByDshId(int iIdDashboard_Usergroup)
        {
            return (new Dashboard_Usergroup_Table(ConnexionManager.PlmMain.GetSPById(ed.azm(171057), ed.azm(171013), iIdDashboard_Usergroup, ref dataAdapter, "")));
        }
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills a caller-supplied table instead of returning a new one; its adapter is kept
            // apart from the shared one.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(ed.azm(171020), out _));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(ed.azm(171488));
        }
        /// <summary>
        /// Counts through the connection manager directly and leaves the shared adapter unchanged.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(ed.azm(171508));
        }
        public static void Save(Dashboard_Usergroup_Table tblDashboard_Usergroup)
        {
            // Call this only after GetAll, GetByUgrId or GetByDshId, since it needs the adapter
            // that one of those loads stored.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblDashboard_Usergroup);
        }
        public static System.Data.DataTable GetAllDashboardForList()
        {
            // dt starts as null and is filled through the ref argument; this query never touches
            // the shared adapter, so its result cannot be saved with Save.
            SP_DataTable dt = null;
            string sql = "";
            // Each of the five fragments is put on its own line before the whole text runs as one
            // query.
            sql += ed.azm(171480) + System.Environment.NewLine;
            sql += ed.azm(171402) + System.Environment.NewLine;
            sql += ed.azm(171425) + System.Environment.NewLine;
            sql += ed.azm(171395) + System.Environment.NewLine;
            sql += ed.azm(171464) + System.Environment.NewLine;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql, ref dt);
            return dt;
        }
        #endregion Methods 
    }

    /// <summary>
    /// Class layer for table Dashboard_Usergroup.
    /// </summary>
    public class Dashboard_Usergroup_Row : Row
    {
        #region Constructors (2) 

        public Dashboard_Usergroup_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public Dashboard_Usergroup_Row(System.Data.DataTable dt) : base(dt)
        {
        }
        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Champ : DSH_ID - int.
        /// </summary>
        public object DSH_ID
        {
            get { return this[ed.azm(171364)]; }
            set { this[ed.azm(171375)] = value; }
        }

        /// <summary>
        /// Champ : UGR_ID - int.
        /// </summary>
        public object UGR_ID
        {
            get { return this[ed.azm(171382)]; }
            set { this[ed.azm(171385)] = value; }
        }
        #endregion Properties 
        #region Methods (1) 

        /// <summary>
        /// Initialiser les valeurs par défaut de la ligne avant son insertion en base.
        /// Cette méthode est appelée automatiquement par le code de SavTable.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion Methods 
    }
}
