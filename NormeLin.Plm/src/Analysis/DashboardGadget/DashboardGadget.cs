/*
 * Stores the links between dashboards and gadgets in plm_dashboard_gadget, each row pairing a
 * GAD_ID with a DSH_ID and carrying DGA_CONFIG. DashboardGadget_Table declares the columns and
 * DashboardGadget_Row exposes them. DashboardGadget_Factory reads the rows by link id, by
 * dashboard id, in full or joined with translations. As in the dashboard factory, every read
 * stores its adapter in one static field that Save then uses, so the most recent read decides how
 * a table is written back.
 */
namespace NormeLin.Plm.Analysis.DashboardGadget {
    using System;
    using ValvoNia.Cn;
    using System.Data.Common;
    using System.Data;

    public class DashboardGadget_Table : Table<DashboardGadget_Row>
    {
        
        public DashboardGadget_Table(SP_DataTable dt)
            : base(dt)
        {

        }
        public DashboardGadget_Table()
        {

        }


        /// <summary>
        /// DGA_ID is the key and the id field; GAD_ID and DSH_ID hold the gadget and the owning
        /// dashboard, and these are the pairs CreateDefaultDashboard fills in.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "plm_dashboard_gadget";

            this.CreateStandardColumn("GAD_COD", "DGA_COD");

            this.CreateKey("DGA_ID");
            this.sChampId = "DGA_ID";
            this.CreateColumn("GAD_ID", "DSH_ID", "DGA_CONFIG");

            

        }





        protected override void GoFactorySave() { DashboardGadget_Factory.Save(this); }
    }

    public static class DashboardGadget_Factory
    {

        private static DbDataAdapter _da = null;

        /// <summary>  /// Retourne tous les enregistrements de la table
        /// Select * from DashboardGadget /// </summary>
        public static DashboardGadget_Table GetAll()
        {
            string nomProcStocke = "PRIROBEX_DASHBOARD_GADGET_GETALL";
            return new DashboardGadget_Table(ConnexionManager.PlmMain.GetSPAll(nomProcStocke, ref _da));
        }

        /// <summary>  /// Retourne un enregistrement unique de la table  /// Select *
        /// from DashboardGadget where iIdDashboardGadget = something /// </summary>
        public static DashboardGadget_Table GetById(int iIdDashboardGadget)
        {
            string nomProcStocke = "PRIROBEX_DASHBOARD_GADGET_GETBYID";
            string parameterName = "DGA_ID";
            return new DashboardGadget_Table(ConnexionManager.PlmMain.GetSPById(nomProcStocke, parameterName, iIdDashboardGadget, ref _da));
        }

        /// <summary>
        /// Although this goes through GetSPById, the value passed is a dashboard id bound to
        /// DSH_ID, so the result can hold several rows, one for each link of that dashboard.
        /// </summary>
        public static DashboardGadget_Table GetDashboardGadgetTable(int iIdDashboard)
        {

            string nomProcStocke = "PRIROBEX_DASHBOARD_GADGET_GET_BY_DASHBOARD_ID";
            string parameterName = "DSH_ID";
            return new DashboardGadget_Table(ConnexionManager.PlmMain.GetSPById(nomProcStocke, parameterName, iIdDashboard, ref _da));
        }

        /// <summary>  /// Retourne tous les enregistrements de la table
        /// Select * from DashboardGadget /// </summary>
        public static DashboardGadget_Table GetAllWithNames()
        {
            // The RIGHT OUTER JOIN keeps every plm_dashboard_gadget row, and LIBELLE is null
            // wherever no translation matches.
            String MySQLClause =
                @"SELECT   DashboardGadget.DSH_ID, DashboardGadget.GAD_ID, DashboardGadget.DGA_COD, 
                        plm_trad.TRA_$LANGUE AS LIBELLE
                FROM      Sp_Dic_Translation plm_trad RIGHT OUTER JOIN
                                 plm_dashboard_gadget DashboardGadget ON 
                                plm_trad.TRA_$LANGUE = DashboardGadget.GAD_COD";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(MySQLClause);
            SP_DataTable sdt = null;
            // Replaces the shared adapter with the one built for this join.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sdt);

            return new DashboardGadget_Table(sdt);
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("plm_dashboard_gadget");
        }

        /// <summary>  /// Retourne le nombre d'enregistrement de la table
        /// </summary>
        public static int NbEnregistrement()
        {
            // Counts plm_dashboard_gadget, the table named in the description above.
            return ConnexionManager.PlmMain.GetRowCount("plm_dashboard_gadget");
        }

        /// <summary>
        /// Writes through the adapter stored by the most recent read on this factory.
        /// </summary>
        public static void Save(DashboardGadget_Table tblGadget)
        {
            ConnexionManager.PlmMain.SaveTable(_da, tblGadget);
        }
    }

    public class DashboardGadget_Row : Row
    {

        #region Accesseurs

        public object DGA_ID
        {
            get { return this["DGA_ID"]; }

        }

        public object GAD_ID
        {
            get { return this["GAD_ID"]; }
            set { this["GAD_ID"] = value; }
        }

        public object DSH_ID
        {
            get { return this["DSH_ID"]; }
            set { this["DSH_ID"] = value; }
        }

        public object DGA_CONFIG
        {
            get { return this["DGA_CONFIG"]; }
            set { this["DGA_CONFIG"] = value; }
        }


        #endregion

        public DashboardGadget_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public DashboardGadget_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// No column gets a default value here, unlike the dashboard row, which sets DSH_FLG.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
