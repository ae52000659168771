/*
 * Defines the in-memory table for price enquiry detail rows. SetDescription names it
 * PRICE_ENQUIRY_DET, registers its twelve named columns plus the base class's standard columns,
 * and makes PEND_ID the key. GoFactorySave hands saving to PriceEnquiryDetail_Factory.Save. The
 * nested Description constants supply every table and column name, so the SQL names are kept in
 * one place.
 */
using NormeLin.Base.Messagerie;
using ValvoNia.Base;
using System.Data;
using NormeLin.Base.PriceResponse;

namespace NormeLin.Base.PriceEnquiryDetail
{

    #region V2020-01-24 StPriceRequestResponseV2

    #region Table

    /// <summary>
    /// Table regardant un PriceEnquiryDetail
    /// </summary>
    public class PriceEnquiryDetail_Table : Table<PriceEnquiryDetail_Row>
    {
        #region Constructeur
        /// <summary>
        /// Création d'une PriceEnquiryDetail_Table à partir d'un DataTable
        /// </summary>
        /// <param name="dt"></param>
        public PriceEnquiryDetail_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Création d'une PriceEnquiryDetail_Table vide
        /// </summary>
        public PriceEnquiryDetail_Table()
        {
        }
        #endregion

        #region SetDescription
        /// <summary>
        /// Setup runs in a fixed order: the table name, then the specific columns, then the
        /// standard columns, then the key. The key is therefore declared only after PEND_ID has
        /// been created as a column.
        /// </summary>
        protected override void SetDescription()
        {

            base.nomTable = Description.Name;

            // Columns are passed in the order of these arguments, not the declaration order of the
            // Fields constants, where PEN_ID comes before PEND_IDT. A new column needs both a
            // Fields constant and an entry here.
            base.CreateColumn(Description.Fields.PEND_ID,
                                Description.Fields.PEND_IDT,
                                Description.Fields.PEN_ID,
                                Description.Fields.STA_ID,
                                Description.Fields.PUD_ID,
                                Description.Fields.PEND_QTY,
                                Description.Fields.PEND_LENGTH,
                                Description.Fields.PEND_WIDTH,
                                Description.Fields.PEND_WEIGHT,
                                Description.Fields.PEND_CMT,
                                Description.Fields.PEND_STATUS,
                                Description.Fields.PEND_PRD);

            base.CreateAllStandardColumn();

            // sChampId is assigned first and then passed to CreateKey, so the stored id field name
            // and the key column are both PEND_ID.
            sChampId = Description.Fields.PEND_ID;
            base.CreateKey(sChampId);

        }
        #endregion

        #region GoFactorySave
        protected override void GoFactorySave()
        {
            // Saving is delegated to the factory with this table as its argument, and the table
            // itself holds no saving logic.
            PriceEnquiryDetail_Factory.Save(this);
        }
        #endregion

        #region Description
        /// <summary>
        /// Descripteur de la table PRICE_ENQUIRY_DET
        /// </summary>
        public static class Description
        {
            public const string Name = "PRICE_ENQUIRY_DET";

            /// <summary>
            /// Noms des champs
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Each constant's value equals its own name, so these strings are the column names
                /// the table is built with.
                /// </summary>
                public const string PEND_ID = "PEND_ID";
                public const string PEN_ID = "PEN_ID";
                public const string PEND_IDT = "PEND_IDT";
                public const string STA_ID = "STA_ID";
                public const string PUD_ID = "PUD_ID";
                public const string PEND_QTY = "PEND_QTY";
                public const string PEND_LENGTH = "PEND_LENGTH";
                public const string PEND_WIDTH = "PEND_WIDTH";
                public const string PEND_WEIGHT = "PEND_WEIGHT";
                public const string PEND_CMT = "PEND_CMT";
                public const string PEND_STATUS = "PEND_STATUS";
                public const string PEND_PRD = "PEND_PRD";
            }
        }
        #endregion
    }

    #endregion

    #endregion
}
