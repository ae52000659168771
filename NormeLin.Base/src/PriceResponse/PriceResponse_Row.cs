/*
 * Wraps one PRICE_RESPONSE data row as untyped object properties. All of them except PEN_ID read
 * and write through the indexer with names from PriceResponse_Table.Description.Fields, so
 * renaming a column means changing the constant there. PRR_ID is the column the table declares as
 * its identity field and key. SetDefaultValue starts a row with PRR_SELECT at 0.
 */
#region NameSpaces

using System.Data;

#endregion == NameSpaces ==

namespace NormeLin.Base.PriceResponse
{
    /// <summary>
    /// The debugger shows these four values in its variable windows instead of the type name,
    /// running each property getter to do so.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("PRR_ID={this.PRR_ID}, PEND_ID={this.PEND_ID}, SUP_ID={this.SUP_ID}, PRR_QTY={this.PRR_QTY}")]
    public class PriceResponse_Row : Row
    {
        #region Properties

        #region PRR_ID

        /// <summary>Réponse fournisseur</summary>
        public object PRR_ID
        {
            // Writable, unlike PUR_ID in PurchaseRequest_Row; the table names PRR_ID as its
            // identity field through sChampId.
            get { return this[PriceResponse_Table.Description.Fields.PRR_ID.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_ID.ToEdString()] = value; }
        }

        #endregion

        #region PEND_ID

        /// <summary>Id du détail de la PriceEnquiry</summary>
        public object PEND_ID
        {
            // PEND_ID and SUP_ID are plain columns created by SetDescription; the table declares
            // no key on them.
            get { return this[PriceResponse_Table.Description.Fields.PEND_ID.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PEND_ID.ToEdString()] = value; }
        }

        #endregion

        #region SUP_ID

        /// <summary>Id du fournisseur</summary>
        public object SUP_ID
        {
            get { return this[PriceResponse_Table.Description.Fields.SUP_ID.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.SUP_ID.ToEdString()] = value; }
        }

        #endregion

        #region PRR_QTY

        /// <summary>Qté du morceau</summary>
        public object PRR_QTY
        {
            // PRR_QTY, PRR_LENGTH, PRR_WIDTH and PRR_WEIGHT hold the values as stored; nothing in
            // this row relates them to each other or converts units.
            get { return this[PriceResponse_Table.Description.Fields.PRR_QTY.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_QTY.ToEdString()] = value; }
        }

        #endregion

        #region PRR_LENGTH

        /// <summary>Longeur du morceaux</summary>
        public object PRR_LENGTH
        {
            get { return this[PriceResponse_Table.Description.Fields.PRR_LENGTH.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_LENGTH.ToEdString()] = value; }
        }

        #endregion

        #region PRR_WIDTH

        /// <summary>Epaisseur du morceaux</summary>
        public object PRR_WIDTH
        {
            get { return this[PriceResponse_Table.Description.Fields.PRR_WIDTH.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_WIDTH.ToEdString()] = value; }
        }

        #endregion

        #region PRR_WEIGHT

        /// <summary>Poids du morceaux</summary>
        public object PRR_WEIGHT
        {
            get { return this[PriceResponse_Table.Description.Fields.PRR_WEIGHT.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_WEIGHT.ToEdString()] = value; }
        }

        #endregion

        #region PRR_CMT



        /// <summary>Commentaires pour la ligne entière</summary>
        public object PRR_CMT
        {
            // PRR_CMT and UNI_ID have no summary on their Fields constants, but they are ordinary
            // created columns like the others.
            get { return this[PriceResponse_Table.Description.Fields.PRR_CMT.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_CMT.ToEdString()] = value; }
        }

        #endregion

        #region UNI_ID



        /// <summary>Id de l'unité d'achat</summary>
        public object UNI_ID
        {
            get { return this[PriceResponse_Table.Description.Fields.UNI_ID.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.UNI_ID.ToEdString()] = value; }
        }

        #endregion

        #region PRR_PRICE_UNIT

        /// <summary>Prix Unitaire</summary>
        public object PRR_PRICE_UNIT
        {
            // PRR_PRICE_UNIT and PRR_AMOUNT are stored independently; this row computes neither
            // one from the other or from the quantity.
            get { return this[PriceResponse_Table.Description.Fields.PRR_PRICE_UNIT.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_PRICE_UNIT.ToEdString()] = value; }
        }

        #endregion

        #region PRR_AMOUNT

        /// <summary>Montant Total</summary>
        public object PRR_AMOUNT
        {
            get { return this[PriceResponse_Table.Description.Fields.PRR_AMOUNT.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_AMOUNT.ToEdString()] = value; }
        }

        #endregion

        #region PRR_SELECT

        /// <summary>Si le prix est sélectionné</summary>
        public object PRR_SELECT
        {
            // Starts at 0 on rows that go through SetDefaultValue; the property itself accepts any
            // object.
            get { return this[PriceResponse_Table.Description.Fields.PRR_SELECT.ToEdString()]; }
            set { this[PriceResponse_Table.Description.Fields.PRR_SELECT.ToEdString()] = value; }
        }

        #endregion

        #region PEN_ID

        /// <summary>Id de la PriceEnquiry (written here, as in the other version of this row: present only when
        /// the loading query returns the column; the row indexer gives null and ignores a write otherwise)</summary>
        public object PEN_ID
        {
            // Uses a literal name; Description.Fields has no PEN_ID entry and SetDescription
            // creates no such column.
            get { return this["PEN_ID"]; }
            set { this["PEN_ID"] = value; }
        }

        #endregion












        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public PriceResponse_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        /// <summary>Constructor</summary>
        public PriceResponse_Row(System.Data.DataTable dt) : base(dt) { }

        #endregion



        #region Methods

        /// <summary>Chargement des valeurs par défaut</summary>
        public override void SetDefaultValue()
        {
            // Assigns the int 0 through the indexer, so a new response starts as not selected
            // until the value is changed.
            this[PriceResponse_Table.Description.Fields.PRR_SELECT.ToEdString()] = 0;
        }

        #endregion


    }
}
