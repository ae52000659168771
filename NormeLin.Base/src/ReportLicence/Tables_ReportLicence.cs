using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Base.ReportLicence
{
    /// <summary>
    /// Classe table pour ReportLicence.
    /// </summary>
    public class ReportLicence_Table : Table<ReportLicence_Row>
    {
        #region Constructeurs ############################################################

        /// <summary>
        /// Constructeur basé sur SP_DataTable.
        /// </summary>
        /// <param name="dt">La table à utiliser</param>
        public ReportLicence_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Constructeur qui génère une table vide.
        /// </summary>
        public ReportLicence_Table()
            : base()
        {
        }

        #endregion
        #region Méthodes ABSTRAITES de Table ##################################################

        /// <summary>
        /// Créer la structure de la table.
        /// </summary>
        protected override void SetDescription()
        {
            // The identifier is RFU_LIC, not REP_ID. A report with several licences is stored as
            // several rows.
            nomTable = "T_RFULI_RFU";
            sChampId = "RFU_LIC";

            CreateColumn(new string[] {
                "REP_ID",
                "RFU_IDX"
                });

            // The in-memory key is RFU_LIC alone. Two rows with the same licence but different
            // reports collide in the table.
            CreateKey(new string[] {
                "RFU_LIC"
                });
        }


        /// <summary>
        /// Sauvegarder la table.
        /// </summary>
        protected override void GoFactorySave()
        {
            ReportLicence_Factory.Save(this);
        }

        #endregion

        #region Méthodes ##################################################
        #endregion
    }

    /// <summary>
    /// Classe Factory pour ReportLicence.
    /// Utilisée en interne par Table si nécessaire.
    /// </summary>
    public static class ReportLicence_Factory
    {
        /// <summary>
        /// This adapter is shared by GetAll, GetById and SetAll, and Save uses whichever of them
        /// ran last.
        /// </summary>
        private static DbDataAdapter da;

        /// <summary>
        /// Créer la table contenant tous les enregistrement de ReportLicence.
        /// </summary>
        public static ReportLicence_Table GetAll()
        {
            return new ReportLicence_Table(

                (SP_DataTable)ConnexionManager.PlmMain.GetSPAll("T_RFULI_RFU_SEQ", ref da));
        }

        /// <summary>
        /// Créer la table contenant les 1 enregistrement(s) de ReportLicence pour lesquel(s) 
        /// la cle primaire est iIdReportLicence.
        /// </summary>
        public static ReportLicence_Table GetById(Int32 iIdReportLicence)
        {


            // The lookup matches on RFU_LIC, so the id passed in is a licence value, not a report
            // id.
            return new ReportLicence_Table(
                (SP_DataTable)ConnexionManager.PlmMain.GetSPById(
                    "T_RFULI_RFU_COLS",
                    "T_RFULI_RFU_SEQ",
                    iIdReportLicence, ref da, ""));
        }

        /// <summary>
        /// Fills a table supplied by the caller instead of creating a new one. It also replaces the
        /// shared adapter, so a later Save targets this load.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable
                ((SP_DataTable)ConnexionManager.PlmMain.GetSPAll("T_RFULI_RFU_SEQ", ref da));
        }

        /// <summary>
        /// Suppression de tous les enregistrements de ReportLicence.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every link between reports and licences.
            ConnexionManager.PlmMain.DeleteAll("T_RFULI_RFU");
        }

        /// <summary>
        /// Retourne le nbre d'enregistrements de la table T_RFULI_RFU.
        /// </summary>
        public static int NbEnregistrement()
        {
            return (ConnexionManager.PlmMain.GetRowCount("T_RFULI_RFU"));
        }


        /// <summary>
        /// Sauvegarde d'une table (nouveaux enregistrements, modifiés ou supprimés.
        /// </summary>
        /// <param name="tblReportLicence">une table de ReportLicence.</param>
        public static void Save(ReportLicence_Table tblReportLicence)
        {
            // The save uses the adapter from the last GetAll, GetById or SetAll.
            ConnexionManager.PlmMain.SaveTable(da, tblReportLicence);
        }
    }

    /// <summary>
    /// Classe Row pour ReportLicence.
    /// Utilisée en interne par Table si nécessaire.
    /// </summary>
    public class ReportLicence_Row : Row
    {
        #region Accesseurs #########################################################

        /// <summary>
        /// REP_ID.
        /// </summary>
        public Object REP_ID
        {
            get
            {
                return this["REP_ID"];
            }

            set
            {
                this["REP_ID"] = value;
            }
        }

        /// <summary>
        /// RFU_LIC.
        /// </summary>
        public Object RFU_LIC
        {
            get
            {
                return this["RFU_LIC"];
            }

            set
            {
                this["RFU_LIC"] = value;
            }
        }

        /// <summary>
        /// RFU_IDX.
        /// </summary>
        public Object RFU_IDX
        {
            get
            {
                return this["RFU_IDX"];
            }

            set
            {
                this["RFU_IDX"] = value;
            }
        }
        #endregion

        #region Constructeurs #######################################################

        /// <summary>
        /// Constructeur ReportLicence_Row.
        /// </summary>
        /// <param name="dtRow">Une SP_DataTableRow ou DataRow.</param>
        public ReportLicence_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Constructeur ReportLicence_Row.
        /// </summary>
        /// <param name="dt">Une SP_DataTable ou DataTable.</param>
        public ReportLicence_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

        #region M‚thodes ABSTRAITS de Row #######################################################

        /// <summary>
        /// Ajouter les valeurs par d‚faut.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion

    }


}
