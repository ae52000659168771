/*
 * Wraps one PRICE_ENQUIRY_SUPPLIER data row and exposes each column as an untyped object. Each
 * value is read and written through the row indexer, using the column names in
 * PriceEnquirySupplier_Table.Description.Fields. PEN_ID and SUP_ID together form the key that the
 * table declares.
 */
#region NameSpaces

using System;
using System.Data;

#endregion == NameSpaces ==

namespace NormeLin.Base.PriceEnquirySupplier
{
    [System.Diagnostics.DebuggerDisplay("PEN_ID={this.PEN_ID}, SUP_ID={this.SUP_ID}, PES_REF_SUPPLIER={this.PES_REF_SUPPLIER}")]
    public class PriceEnquirySupplier_Row : Row
    {
        #region Properties

        #region PEN_ID

        /// <summary>Id de la demande de prix</summary>
        public object PEN_ID
        {
            get { return this[PriceEnquirySupplier_Table.Description.Fields.PEN_ID.ToEdString()]; }
            set { this[PriceEnquirySupplier_Table.Description.Fields.PEN_ID.ToEdString()] = value; }
        }

        #endregion

        #region SUP_ID

        /// <summary>Id du fournisseur</summary>
        public object SUP_ID
        {
            get { return this[PriceEnquirySupplier_Table.Description.Fields.SUP_ID.ToEdString()]; }
            set { this[PriceEnquirySupplier_Table.Description.Fields.SUP_ID.ToEdString()] = value; }
        }

        #endregion

        #region PES_REF_SUPPLIER

        /// <summary>Référence du fournisseur</summary>
        public object PES_REF_SUPPLIER
        {
            get { return this[PriceEnquirySupplier_Table.Description.Fields.PES_REF_SUPPLIER.ToEdString()]; }
            set { this[PriceEnquirySupplier_Table.Description.Fields.PES_REF_SUPPLIER.ToEdString()] = value; }
        }

        #endregion

        /// <summary>Nom du fournisseur</summary> 
        public object SUP_NAM
        {
            // SUP_NAM is not among the table's created columns. It exists only when the load query
            // returned it, as GetByPenIds does with withSupplierName true; otherwise this getter
            // gives DBNull.Value without reading the indexer. It has no setter.
            get { return (base.ContainProperty(PriceEnquirySupplier_Table.Description.Fields.SUP_NAM.ToEdString())) ? this[PriceEnquirySupplier_Table.Description.Fields.SUP_NAM.ToEdString()] : System.DBNull.Value; }
        }



        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public PriceEnquirySupplier_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        /// <summary>Constructor</summary>
        public PriceEnquirySupplier_Row(System.Data.DataTable dt) : base(dt) { }

        #endregion



        #region Methods

        /// <summary>Chargement des valeurs par défaut</summary>
        public override void SetDefaultValue()
        {
        }

        #endregion


    }
}
