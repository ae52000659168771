using ValvoNia.Base;
using System.Data;

namespace NormeLin.Base.PurchaseRequestStatus
{
    /// <summary>
    /// Classe permettant l'accès à une collection de statuts de demande d'achat
    /// </summary>
    public class PurchaseRequestStatus_Table : Table<PurchaseRequestStatus_Row>
    {
        /// <summary>
        /// Nom de la table sur la quelle travail cette classe
        /// </summary>
        public const string TABLE_NAME = "PURCH_REQ_STATUS";
        /// <summary>
        /// Identifiant
        /// </summary>
        public const string PRS_ID = "PRS_ID";
        /// <summary>
        /// pur id (pur_id table purch_req)
        /// </summary>
        public const string PUR_ID = "PUR_ID";
        /// <summary>
        /// Employé
        /// </summary>
        public const string EMP_ID = "EMP_ID";
        /// <summary>
        /// Statut
        /// </summary>
        public const string PRS_STATUS = "PRS_STATUS";
        /// <summary>
        /// Date de création
        /// </summary>
        public const string PRS_DAT = "PRS_DAT";

        #region Constructeur
        /// <summary>
        /// Instancie un objet de type <see cref="PurchaseRequestStatus_Table"/>.
        /// </summary>
        /// <param name="dt">L'objet de type <see cref="DataTable"/> dans lequel se fera l'extraction des 
        /// informations</param>
        public PurchaseRequestStatus_Table(SP_DataTable dt) : base(dt) { }
        #endregion

        #region Constructeur
        /// <summary>
        /// Instancie un objet de type <see cref="PurchaseRequestStatus_Table"/>.
        /// </summary>
        public PurchaseRequestStatus_Table() { }
        #endregion

        #region Méthodes Table<PurchaseRequestStatus_Row>
        /// <summary>
        /// Set the description of a table. This method is called in the constructor in customization folder
        /// </summary>
        protected override void SetDescription()
        {
            // The table name drives the empty table load, row count and delete calls in the
            // factory.
            nomTable = TABLE_NAME;

            sChampId = PRS_ID;
            // PRS_ID is not listed here: it is declared as the key below and as sChampId.
            CreateColumn(PUR_ID, EMP_ID, PRS_STATUS, PRS_DAT);
            CreateKey(PRS_ID);
            // Adds the standard columns; the four flags choose which ones, and only the first two
            // are enabled here.
            CreateStandardColumn(true, true, false, false);
        }

        protected override void GoFactorySave()
        {
            // Saving goes through the factory's shared data adapter, so the table must come from a
            // factory read for the adapter to match its columns.
            PurchaseRequestStatus_Factory.Save(this);
        }
        #endregion
    }
}
