#region NameSpaces


#endregion == NameSpaces ==

namespace NormeLin.Base.PriceResponse
{
    #region PriceResponse_Table

    /// <summary>Table </summary>
    public class PriceResponse_Table : Table<PriceResponse_Row>
    {
        #region Constructor

        /// <summary>Constructor</summary>
        public PriceResponse_Table(SP_DataTable dt) : base(dt) { }

        /// <summary>Constructor</summary>
        public PriceResponse_Table() : base() { }

        #endregion

        /// <summary>Description de la table</summary>
        protected override void SetDescription()
        {
            // Must match the database table PRICE_RESPONSE, used for saving.
            this.nomTable = Description.Name;

            // Creation des colonnes
            base.CreateAllStandardColumn();
            // PRR_ID is not listed here. It is declared below as the identity and key, alongside
            // the standard columns.
            base.CreateColumn(
                Description.Fields.PEND_ID.ToEdString(),
                Description.Fields.SUP_ID.ToEdString(),
                Description.Fields.PRR_QTY.ToEdString(),
                Description.Fields.PRR_LENGTH.ToEdString(),
                Description.Fields.PRR_WIDTH.ToEdString(),
                Description.Fields.PRR_WEIGHT.ToEdString(),
                Description.Fields.PRR_CMT.ToEdString(),
                Description.Fields.UNI_ID.ToEdString(),
                Description.Fields.PRR_PRICE_UNIT.ToEdString(),
                Description.Fields.PRR_AMOUNT.ToEdString(),
                Description.Fields.PRR_SELECT.ToEdString()
                );

            // Nom du champ Identité de la table
            this.sChampId = Description.Fields.PRR_ID.ToEdString();
            // Creation de la clé primaire
            base.CreateKey(Description.Fields.PRR_ID.ToEdString());
        }

        /// <summary>Sauvegarde les données</summary>
        protected override void GoFactorySave()
        {
            // Saves through the factory's shared adapter, which belongs to the last load, possibly
            // of another query.
            PriceResponse_Factory.Save(this);
        }

        /// <summary>
        /// Column names here must match the database. The row accessors look them up by these
        /// strings.
        /// </summary>
        public static class Description
        {
            /// <summary>Nom de la table</summary>
            public const string Name = "PRICE_RESPONSE";

            /// <summary>Nom des colonnes</summary>
            public static class Fields
            {
                /// <summary>Réponse fournisseur</summary>
                public const string PRR_ID = "PRR_ID";
                /// <summary>Id du détail de la PriceEnquiry</summary>
                public const string PEND_ID = "PEND_ID";
                /// <summary>Id du fournisseur</summary>
                public const string SUP_ID = "SUP_ID";
                /// <summary>Qté du morceau</summary>
                public const string PRR_QTY = "PRR_QTY";
                /// <summary>Longeur du morceaux</summary>
                public const string PRR_LENGTH = "PRR_LENGTH";
                /// <summary>Epaisseur du morceaux</summary>
                public const string PRR_WIDTH = "PRR_WIDTH";
                /// <summary>Poids du morceaux</summary>
                public const string PRR_WEIGHT = "PRR_WEIGHT";
                /// <summary>
                /// Comment on the whole response line.
                /// </summary>
                public const string PRR_CMT = "PRR_CMT";
                /// <summary>
                /// Purchase unit of the quoted quantity and price.
                /// </summary>
                public const string UNI_ID = "UNI_ID";
                /// <summary>Prix Unitaire</summary>
                public const string PRR_PRICE_UNIT = "PRR_PRICE_UNIT";
                /// <summary>Montant Total</summary>
                public const string PRR_AMOUNT = "PRR_AMOUNT";
                /// <summary>Si le prix est sélectionné</summary>
                public const string PRR_SELECT = "PRR_SELECT";
            }
        }

    }

    #endregion
}
