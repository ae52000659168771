using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Diagnostics;

using ValvoNia.Base;

namespace NormeLin.Base.UsedModule
{
    /// <summary>
    /// Définit une classe de table sur la liste des modules utilisés
    /// </summary>
    public class UsedModule_Table : Table<UsedModule_Row>
    {
        #region Constructeurs
        /// <summary>
        /// Constructeur par copie d'un datatable
        /// </summary>
        /// <param name="dt"></param>
        public UsedModule_Table(SP_DataTable dt) : base(dt)
        {
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        public UsedModule_Table(): base()
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Construit la commande de suppression
        /// </summary>
        /// <param name="row">Le row securisant infos pour la mise a jour</param>
        /// <returns>la commande</returns>
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            // The override only delegates, leaving a hook for changes to delete handling on this
            // table.
            return base.BuildDeleteCommand(row);
        }
        /// <summary>
        /// initialise les colonnes
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "USED_MODULE";  // C'est le nom reel de la table
            // An empty id field means the key is the module value itself rather than a generated
            // sequence.
            sChampId = ""; // pas de id en sequentiel
            CreateColumn("SPM_VALUE", "SPM_SEATS_NUM");
            CreateKey("SPM_VALUE");
            CreateStandardColumn();
        }

        /// <summary>
        /// Sauvegarde les enregistrements
        /// </summary>
        protected override void GoFactorySave()
        {
            UsedModule_Factory.Save(this);
        }
        #endregion
    }
    /// <summary>
    /// Définit la classe d'acces au jeux de données de la table 'UsedModule'
    /// </summary>
    public static class UsedModule_Factory
    {
        /// <summary>
        /// Recupere les informations accessibles par les data adapter
        /// </summary>
        static DbDataAdapter adapter = null;

        #region Accesseurs
        /// <summary>
        /// Recupere tous les enregistements de la table dans la base de donnee
        /// </summary>
        /// <param name="cnxObject">Une connection sur la base data</param>
        /// <returns>Un tableau en ecriture</returns>
        public static UsedModule_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // Module data is always read from PlmMain, whatever the default connection is.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            // The shared adapter is replaced here, and Save reuses it, so GetAll must run before
            // Save.
            return new UsedModule_Table(cnxObject.GetSPAll("PRC_MODULLIST", ref adapter));
        }
        #endregion

        #region IFactory Members
        /// <summary>
        /// Suprime tous les enregistrements de la base de donnee
        /// </summary>
        public static void DeleteAll()
        {
            // Delete and count use a different table name from the one given in SetDescription.
            ConnexionManager.PlmMain.DeleteAll("T_USED_MODULE");
        }
        /// <summary>
        /// Donne le nombre d'elements dans la table
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("T_USED_MODULE");
        }
        /// <summary>
        /// Sauvegarde des enregistrements modifies dans la base
        /// </summary>
        /// <param name="tblCustomer">Datatable contenant les données changées ou nouvelles</param>
        public static void Save(UsedModule_Table tblCustomer)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblCustomer);
        }
        #endregion // IFactory Members
    }
    /// <summary>
    /// Définition d'un module utilisé sur le logiciel
    /// </summary>
    [DebuggerDisplay("SPM_VALUE={SPM_VALUE}, SPM_SEATS_NUM={SPM_SEATS_NUM}, SPM_EXPIRY_DATE={SPM_EXPIRY_DATE}")]
    public class UsedModule_Row : Row
    {
        #region Accesseurs
        /// <summary>
        /// Module utilisé
        /// </summary>
        public object SPM_VALUE
        {
            get { return this["SPM_VALUE"]; }
            set { this["SPM_VALUE"] = value; }
        }
        /// <summary>
        /// Nombre de postes
        /// </summary>
        public object SPM_SEATS_NUM
        {
            get { return this["SPM_SEATS_NUM"]; }
            set { this["SPM_SEATS_NUM"] = value; }
        }
        /// <summary>
        /// Date d'expiration
        /// </summary>
        public object SPM_EXPIRY_DATE
        {
            get { return this["SPM_EXPIRY_DATE"]; }
            set { this["SPM_EXPIRY_DATE"] = value; }
        }
        #endregion
        #region Constructeurs --------
        /// <summary>
        /// Initialise les colonnes de la table
        /// </summary>
        /// <param name="dtRow">Table parent</param>
        public UsedModule_Row(DataRow dtRow)
          : base(dtRow)
        {

        }
        /// <summary>
        /// Initialise les colonnes de la table
        /// </summary>
        /// <param name="dt">Le datatable auquel appartient la ligne.</param>
        public UsedModule_Row(DataTable dt)
          : base(dt)
        {

        }
        #endregion

    }

}
