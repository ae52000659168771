using ValvoNia.Base;

namespace NormeLin.Base.Delivery
{
    /// <summary>
    /// Table delivery
    /// </summary>
    public class Delivery_Table : Table<Delivery_Row>
    {
        #region Constantes
        /// <summary>
        /// Nom de la table contenant les données
        /// </summary>
        public const string TABLE_NAME = "DELIVERY";

        /// <summary>
        /// Nom du champ identifiant du delivery
        /// </summary>
        public const string TABLE_ID = "DLV_ID";

        /// <summary>
        /// Nom du champ clé étrangère de l'order concernée.
        /// </summary>
        public const string ORD_ID = "ORD_ID";

        /// <summary>
        /// Nom du champ clé étrangère de l'employé ayant passé le delivery 
        /// </summary>
        public const string EMP_ID = "EMP_ID";

        /// <summary>
        /// Nom du champ numero du delivery
        /// </summary>
        public const string DLV_NUMBER = "DLV_NUMBER";

        /// <summary>
        /// Nom du champ date du delivery
        /// </summary>
        public const string DLV_DATE = "DLV_DATE";

        /// <summary>
        /// Nom du champ commentaire 1 du delivery
        /// </summary>
        public const string DLV_CMT1 = "DLV_CMT1";

        /// <summary>
        /// Nom du champ commentaire 2 du delivery
        /// </summary>
        public const string DLV_CMT2 = "DLV_CMT2";

        /// <summary>
        /// Nom du champ commentaire 3 du delivery
        /// </summary>
        public const string DLV_CMT3 = "DLV_CMT3";

        /// <summary>
        /// Nom du champ montant ht du delivery
        /// </summary>
        public const string DLV_TOTAL_AMOUNT = "DLV_TOTAL_AMOUNT";

        #endregion Constantes

        #region Initialisations

        /// <summary>
        /// Constructeur de la classe à partir d'un datatable
        /// </summary>
        /// <param name="dt">Table contenant les informations des deliveries</param>
        public Delivery_Table(SP_DataTable dt) : base(dt) { }

        /// <summary>
        /// Constructeur de la classe sans données
        /// </summary>
        public Delivery_Table() { }


        /// <summary>
        /// Définition de la description de la table 
        /// </summary>
        protected override void SetDescription()
        {
            // The table name is set first, before the columns are described.
            nomTable = "DELIVERY";
            // Only these columns are declared explicitly. The shared standard columns are added by
            // the next call.
            base.CreateColumn(TABLE_ID
                                , ORD_ID
                                , EMP_ID
                                , DLV_NUMBER
                                , DLV_DATE
                                , DLV_CMT1
                                , DLV_CMT2
                                , DLV_CMT3
                                , DLV_TOTAL_AMOUNT);

            base.CreateAllStandardColumn();

            // The id field name must match the key created below, since rows are identified by
            // DLV_ID.
            sChampId = TABLE_ID;

            base.CreateKey(TABLE_ID);
        }

        /// <summary>
        /// Saving the table always goes through the factory, which holds the database adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
	        Delivery_Factory.Save(this);
        }

    }
    #endregion Initialisations
}
