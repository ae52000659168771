/*
 * Loads, saves and seeds dashboard records in plm_dashboard. Dashboard_Table declares the table's
 * key and columns, Dashboard_Row exposes some of them as properties, and Dashboard_Factory reads
 * rows through stored procedures or raw SQL. Every factory read stores its data adapter in one
 * shared static field, and Save writes back through that adapter, so a table should be saved
 * before another read on the factory replaces it. CreateDefaultDashboard works inside one
 * transaction: it creates a dashboard flagged as default and links each default gadget to it
 * through plm_dashboard_gadget rows.
 */
using Core = ValvoNia;
namespace NormeLin.Plm.Analysis.Dashboard {
    using ValvoNia.Base;
    using ValvoNia.Cn;
    using NormeLin.Plm.Analysis.DashboardGadget;
    using NormeLin.Plm.Analysis.Gadget;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Linq;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Trad;
    using ValvoNia.Base.Tools;

    public class Dashboard_Table : Table<Dashboard_Row>
    {
        public Dashboard_Table(SP_DataTable dt)
            : base(dt)
        {

        }
        public Dashboard_Table()
        {

        }


        /// <summary>
        /// DSH_ID is both the key and the id field; DSH_TEMPLATE, CUSTOMER_COD, OPE_NAM and
        /// DSH_MONITORING_SIMULATIONVALUES are declared here but have no accessor on Dashboard_Row.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "plm_dashboard";

            this.CreateKey("DSH_ID");

            this.CreateStandardColumn("DSH_NAM", "DSH_CMT", "DSH_FLG", "DSH_TEMPLATE");

            this.CreateColumn("CUSTOMER_COD", "OPE_NAM", "DSH_MONITORING_SIMULATIONVALUES");

            this.sChampId = "DSH_ID";
        }

        protected override void GoFactorySave() { Dashboard_Factory.Save(this); }
    }

    public static class Dashboard_Factory
    {

        /// <summary>
        /// Each read below sets this field, and Save hands whatever value it currently holds to
        /// SaveTable.
        /// </summary>
        private static DbDataAdapter _da = null;

        /// <summary>  /// Retourne tous les enregistrements de la table
        /// Select * from Dashboard /// </summary>
        public static Dashboard_Table GetAll()
        {
            string nomProcStocke = "PRIROBEX_DASHBOARD_GETALL";
            return new Dashboard_Table(ConnexionManager.PlmMain.GetSPAll(nomProcStocke, ref _da));
        }

        /// <summary>  /// Retourne un enregistrement unique de la table  /// Select *
        /// from Dashboard where iIdDashboard = something /// </summary>
        public static Dashboard_Table GetById(int iIdDashboard)
        {
            string nomProcStocke = "PRIROBEX_DASHBOARD_GETBYID";
            string parameterName = "DSH_ID";
            return new Dashboard_Table(ConnexionManager.PlmMain.GetSPById(nomProcStocke, parameterName, iIdDashboard, ref _da));
        }

        /// <summary>
        /// Retourne le dashboard par defaut.
        /// </summary>
        public static Dashboard_Table GetDefault()
        {
            // Returns every row with DSH_FLG = 1, so several rows come back if more than one is
            // flagged, and an empty table means no default exists.
            String sql = "SELECT * FROM plm_dashboard WHERE DSH_FLG = 1";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            SP_DataTable sdt = null;
            // Replaces the shared adapter, so a later Save writes through the adapter built for
            // this query.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sdt);
            
            return new Dashboard_Table(sdt);             
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("plm_dashboard");
        }

        /// <summary>  /// Retourne le nombre d'enregistrement de la table
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("plm_dashboard");
        }

        public static void Save(Dashboard_Table tblDashboard)
        {
            ConnexionManager.PlmMain.SaveTable(_da, tblDashboard);

            
        }

        /// <summary>
        /// When force is false, the work runs only if plm_dashboard has no rows at all; force skips
        /// only that first check.
        /// </summary>
        public static void CreateDefaultDashboard(bool force = false)
        {
            using (IDbTransactionManager trx = new DbTransactionManager(ConnexionManager.PlmMain))
            {
                using (SP_Database db = new SP_Database(trx))
                {
                    if (force || NbEnregistrement() == 0)
                    {
                        var dashboardTable = GetDefault();
                        // Even with force, nothing is created if a default dashboard already exists.
                        if (dashboardTable.Count == 0)
                        {
                            // Looks up gadget links for id -1 to get the plm_dashboard_gadget
                            // table that the new link rows are added to.
                            var dbGadgetTable = DashboardGadget_Factory.GetById(-1);

                            db.Add(dashboardTable);
                            db.Add(dbGadgetTable);

                            // Declares that DSH_ID in the link table refers to DSH_ID in the
                            // dashboard table; both tables were registered with db just above.
                            db.AddDependency(dbGadgetTable, new string[] { "DSH_ID" }, dashboardTable, new string[] { "DSH_ID" });

                            // The default gadgets are created on the same transaction, so they are
                            // committed together with the dashboard.
                            Gadget_Row[] listeGadgets = Gadget_Factory.CreateDefaultGadgets(trx);

                            // When there are no default gadgets, no dashboard row is added, but
                            // db.Save still runs.
                            if (listeGadgets.Length > 0)
                            {
                                var dashGadgetRow = new Dashboard_Row(dashboardTable.GetTable());
                                Gadget_Row[] lignesGadgets = listeGadgets;

                                // DSH_FLG = 1 is the value that GetDefault filters on and that
                                // IsDefault checks.
                                dashGadgetRow.DSH_FLG = 1;

                                // The name is the translation of "default" in the main language.
                                dashGadgetRow.DSH_NAM = Trad_Factory.GetTrad("default", Param.MainLanguage);

                                dashboardTable.NewRow(dashGadgetRow);

                                int ligneIndex = 0;
                                while (ligneIndex < lignesGadgets.Length)
                                {
                                    Gadget_Row tblRowGadget = lignesGadgets[ligneIndex];
                                    DashboardGadget_Row tblRow = new DashboardGadget_Row(dbGadgetTable.GetTable());

                                    tblRow.GAD_ID = tblRowGadget.GAD_ID;
                                    // Copies the id of the dashboard row added above, so each
                                    // gadget gets one link row: three default gadgets give three
                                    // rows sharing one DSH_ID.
                                    tblRow.DSH_ID = dashGadgetRow.DSH_ID;
                                    dbGadgetTable.NewRow(tblRow);

                                    ligneIndex++;
                                }
                            }

                            db.Save();
                        }
                    }
                }
                // The commit runs whether or not anything was created.
                trx.Commit();
            }
        }
    }

    [DebuggerDisplay("DSH_NAM={this.DSH_NAM}, DSH_FLG={this.DSH_FLG}")]
    public class Dashboard_Row : Row
    {

        #region Accesseurs

        public object DSH_ID
        {
            get { return this["DSH_ID"]; }

        }

        public object DSH_NAM
        {
            get { return this["DSH_NAM"]; }
            set { this["DSH_NAM"] = value; }
        }

        public object DSH_CMT
        {
            get { return this["DSH_CMT"]; }
            set { this["DSH_CMT"] = value; }
        }

        public object DSH_FLG
        {
            get { return this["DSH_FLG"]; }
            set { this["DSH_FLG"] = value; }
        }
        #endregion

        public Dashboard_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public Dashboard_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Sets DSH_FLG to 0, which is the non-default value.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.DSH_FLG = 0;
        }


        /// <summary>
        /// True only when DSH_FLG converts to 1, the same value GetDefault selects.
        /// </summary>
        public bool IsDefault()
        {
            return this.DSH_FLG.ToInt32(0) == 1;
        }

 
    }
}
