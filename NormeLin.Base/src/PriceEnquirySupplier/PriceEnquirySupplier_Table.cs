#region NameSpaces


#endregion == NameSpaces ==

namespace NormeLin.Base.PriceEnquirySupplier
{
    #region PriceEnquirySupplier_Table

    /// <summary>Table des fournisseurs d'une demande de prix</summary>
    public class PriceEnquirySupplier_Table : Table<PriceEnquirySupplier_Row>
    {
        #region Constructor

        /// <summary>Constructor</summary>
        public PriceEnquirySupplier_Table(SP_DataTable dt) : base(dt) { }

        /// <summary>Constructor</summary>
        public PriceEnquirySupplier_Table() : base() { }

        #endregion

        /// <summary>Description de la table</summary>
        protected override void SetDescription()
        {
            // The table name must match the database table, because SaveTable writes through the
            // adapter kept by the factory.
            this.nomTable = Description.Name;

            // Creation des colonnes
            base.CreateColumn();
            // PES_REF_SUPPLIER is the only extra column declared. SUP_NAM, read by the row, exists
            // only when GetByPenIds asks for the supplier name.
            base.CreateColumn(Description.Fields.PES_REF_SUPPLIER.ToEdString());

            // Creation de la clé primaire
            base.CreateKey(
                Description.Fields.PEN_ID.ToEdString(),
                Description.Fields.SUP_ID.ToEdString()
                );

            // The key is the pair PEN_ID and SUP_ID, so one supplier appears at most once per
            // price enquiry.
            base.CreateStandardColumn(
                Description.Fields.PEN_ID.ToEdString(),
                Description.Fields.SUP_ID.ToEdString()
                );
        }

        /// <summary>Sauvegarde les données</summary>
        protected override void GoFactorySave()
        {
            // Save reuses the adapter from the most recent factory load, so this table should come
            // from the latest load call.
            PriceEnquirySupplier_Factory.Save(this);
        }

        public static class Description
        {
            /// <summary>Nom de la table</summary>
            public const string Name = "PRICE_ENQUIRY_SUPPLIER";

            /// <summary>Nom des colonnes</summary>
            public static class Fields
            {
                /// <summary>Id de la demande de prix</summary>
                public const string PEN_ID = "PEN_ID";
                /// <summary>Id du fournisseur</summary>
                public const string SUP_ID = "SUP_ID";
                /// <summary>Référence du fournisseur</summary>
                public const string PES_REF_SUPPLIER = "PES_REF_SUPPLIER";
                /// <summary>Nom du fournisseur (present only when the supplier name is loaded)</summary>
                public const string SUP_NAM = "SUP_NAM";
            }
        }

    }

    #endregion
}
