/*
 * Wraps one purchase request data row, exposing its columns as untyped object properties. They
 * read and write through the row indexer by the names in PurchaseRequest_Table.Description.Fields.
 * PUR_ID can be read but not set through a property; SetDefaultValue writes 0 into it directly.
 * The other read-only properties cover columns that only some loading queries return, and each
 * gives DBNull.Value when its column is absent, so readers must handle DBNull as well as real
 * values.
 */
#region NameSpaces


using System.Data;


#endregion == NameSpaces ==


namespace NormeLin.Base.PurchaseRequest
{
    /// <summary>
    /// Shows the request id, the three linked ids and the number; all five are plain columns, not
    /// the optional ones further down.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("PUR_ID={this.PUR_ID}, CPY_ID={this.CPY_ID}, COM_ID={this.COM_ID}, CNT_ID={this.CNT_ID}, PUR_NUMBER={this.PUR_NUMBER}")]
    public class PurchaseRequest_Row : Row
    {
        #region Properties


        #region PUR_ID

        /// <summary>ID de la demande d'achat</summary>
        public object PUR_ID
        {
            // No setter: within this class PUR_ID is written only by SetDefaultValue through the
            // indexer.
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_ID.ToEdString()]; }
        }

        #endregion

        #region CPY_ID

        /// <summary>ID de la Compagnie(Société)</summary>
        public object CPY_ID
        {
            // CPY_ID, COM_ID and CNT_ID are independent columns here; this row does not check that
            // they agree with each other.
            get { return this[PurchaseRequest_Table.Description.Fields.CPY_ID.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.CPY_ID.ToEdString()] = value; }
        }

        #endregion

        #region COM_ID

        /// <summary>ID du compte mère(de la société)</summary>
        public object COM_ID
        {
            get { return this[PurchaseRequest_Table.Description.Fields.COM_ID.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.COM_ID.ToEdString()] = value; }
        }

        #endregion

        #region CNT_ID

        /// <summary>Code unique du contact (employé)</summary>
        public object CNT_ID
        {
            get { return this[PurchaseRequest_Table.Description.Fields.CNT_ID.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.CNT_ID.ToEdString()] = value; }
        }

        #endregion


        #region NES_ID

        /// <summary>Code de la désignation</summary> 
        public object NES_ID
        {
            // NES_ID is a plain writable column; the read-only NES_BON below is present only when
            // a query also returns it.
            get { return this[PurchaseRequest_Table.Description.Fields.NES_ID.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.NES_ID.ToEdString()] = value; }
        }

        #endregion



        #region PUR_NUMBER

        /// <summary>Numéro de la demande d'achat</summary> 
        public object PUR_NUMBER
        {
            // PUR_NUMBER is writable like any other column; nothing in this row generates or
            // checks it.
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_NUMBER.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.PUR_NUMBER.ToEdString()] = value; }
        }

        #endregion

        #region PUR_DATE_CREATION

        /// <summary>Date de création de la demande d’achat</summary>
        public object PUR_DATE_CREATION
        {
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_DATE_CREATION.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.PUR_DATE_CREATION.ToEdString()] = value; }
        }

        #endregion

        #region PUR_STATUS

        /// <summary>Statut de la demande d’achat</summary>
        public object PUR_STATUS
        {
            // The status value is not interpreted here; the property only passes the stored object
            // through.
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_STATUS.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.PUR_STATUS.ToEdString()] = value; }
        }

        #endregion

        #region PUR_CMT1


        /// <summary>Commentaire 1</summary>
        public object PUR_CMT1
        {
            // The three comment columns are separate fields with identical accessors.
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_CMT1.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.PUR_CMT1.ToEdString()] = value; }
        }

        #endregion

        #region PUR_CMT2

        /// <summary>Commentaire 2</summary>
        public object PUR_CMT2
        {
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_CMT2.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.PUR_CMT2.ToEdString()] = value; }
        }

        #endregion

        #region PUR_CMT3

        /// <summary>Commentaire 3</summary>
        public object PUR_CMT3
        {
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_CMT3.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.PUR_CMT3.ToEdString()] = value; }
        }

        #endregion


        #region PUR_PRD

        /// <summary>ID Ordre de Production (Si PUR créé depuis un MatNeeds)</summary>
        public object PUR_PRD
        {
            get { return this[PurchaseRequest_Table.Description.Fields.PUR_PRD.ToEdString()]; }
            set { this[PurchaseRequest_Table.Description.Fields.PUR_PRD.ToEdString()] = value; }
        }

        #endregion



        /// <summary>
        /// CPY_NAM, CPY_DES, COM_NAM and COM_DES are read-only, and ContainProperty decides for
        /// each row whether its column is present.
        /// </summary>
        public object CPY_NAM
        {
            // Example: a row from a query that did not select CPY_NAM returns DBNull.Value without
            // touching the indexer; a query that did select it returns the stored value, which may
            // itself be DBNull.
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.CPY_NAM.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.CPY_NAM.ToEdString()] : System.DBNull.Value; }
        }

        public object CPY_DES
        {
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.CPY_DES.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.CPY_DES.ToEdString()] : System.DBNull.Value; }
        }

        public object COM_NAM
        {
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.COM_NAM.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.COM_NAM.ToEdString()] : System.DBNull.Value; }
        }

        public object COM_DES
        {
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.COM_DES.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.COM_DES.ToEdString()] : System.DBNull.Value; }
        }


        #region CNT_NAM

        /// <summary>Nom du l'employé</summary>
        public object CNT_NAM
        {
            // Same check as the company fields; CNT_NAM and CNT_DES have no setters, so they
            // cannot be edited through this row.
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.CNT_NAM.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.CNT_NAM.ToEdString()] : System.DBNull.Value; }
        }

        #endregion

        #region CNT_DES

        /// <summary>Prénom de l'employé</summary>
        public object CNT_DES
        {
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.CNT_DES.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.CNT_DES.ToEdString()] : System.DBNull.Value; }
        }

        #endregion


        /// <summary>Champ 'Bon de Commande' de la table NOMENCLATORIE_EXEC</summary>
        public object NES_BON
        {
            // Follows the same pattern: DBNull.Value unless the loading query returned the column.
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.NES_BON.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.NES_BON.ToEdString()] : System.DBNull.Value; }
        }

        #region MEF_STA

        /// <summary>Statut de la méta-famille</summary>
        public object MEF_STA
        {
            // Read-only and optional like the fields above; the stored value is passed through
            // unchanged.
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.MEF_STA.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.MEF_STA.ToEdString()] : System.DBNull.Value; }

        }

        #endregion

        #region HasImportedDetails

        /// <summary>Si au moins un élément importé</summary>
        public object HasImportedDetails
        {
            // Returned as a raw object, not a bool; when the column is absent it is DBNull.Value,
            // which is neither true nor false.
            get { return (base.ContainProperty(PurchaseRequest_Table.Description.Fields.HasImportedDetails.ToEdString())) ? this[PurchaseRequest_Table.Description.Fields.HasImportedDetails.ToEdString()] : System.DBNull.Value; }
        }

        #endregion





        #endregion


        #region Constructor

        /// <summary>Constructor used for Database reflexivity</summary>
        public PurchaseRequest_Row() : base()
        {

        }

        /// <summary>Constructor</summary>
        public PurchaseRequest_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        /// <summary>Constructor</summary>
        public PurchaseRequest_Row(System.Data.DataTable dt) : base(dt) { }

        #endregion


        #region Methods



        /// <summary>Chargement des valeurs par défaut</summary>
        public override void SetDefaultValue()
        {
            // Writes straight through the indexer because PUR_ID has no setter, so a row given its
            // defaults starts with id 0.
            this[PurchaseRequest_Table.Description.Fields.PUR_ID.ToEdString()] = 0;
        }

        #endregion
    }
}
