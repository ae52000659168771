/*
 * Describes the PRICE_ENQUIRY table to the generic Table base class. SetDescription registers the
 * table name, eleven columns, PEN_ID as both id field and key, and then the standard columns.
 * GoFactorySave sends saving to PriceEnquiry_Factory. The nested Description class holds the table
 * and column names as constants, so callers can use them in place of literal strings.
 */
using System;
using ValvoNia.Base;

namespace NormeLin.Base.PriceEnquiry
{
    public class PriceEnquiry_Table : Table<PriceEnquiry_Row>
    {
        #region Constructors

        /// <summary>
        /// Wraps a table that was already loaded, for example by a factory query, so its rows can
        /// be read as PriceEnquiry_Row.
        /// </summary>
        public PriceEnquiry_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PriceEnquiry_Table()
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// Overrides the base hook that describes the table layout. The column list given to
        /// CreateColumn must match the database columns by name, because the row accessors read and
        /// write through these strings.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "PRICE_ENQUIRY";
            CreateColumn("PEN_ID", "CPY_ID", "COM_ID", "CNT_ID", "PEN_NUMBER", "PEN_RESPONSE", "PEN_DELIVERY_DATE", "PEN_CMT1", "PEN_CMT2", "PEN_CMT3", "PEN_STATUS");
            // The id field is set apart from the key, but here both point at PEN_ID.
            sChampId = "PEN_ID";
            CreateKey("PEN_ID");
            CreateAllStandardColumn();
        }

        
        #endregion
        #region Surcharge Factory Methode

        /// <summary>
        /// Overrides the base save hook so that saving this table goes through
        /// PriceEnquiry_Factory.Save.
        /// </summary>
        protected override void GoFactorySave()
        {
            PriceEnquiry_Factory.Save(this);
        }

        #endregion
        #region Description

        public static class Description
        {
            #region Membres de Description

            /// <summary>
            /// Holds the same value as nomTable in SetDescription, so the two must be changed
            /// together.
            /// </summary>
            public const String Name = "PRICE_ENQUIRY";
            /// <summary>Flag column telling whether the enquiry has detail lines.</summary>
            public const String HasDetails = "HasDetails";
            /// <summary>Flag column telling whether the enquiry has a price response.</summary>
            public const String HasPriceResponse = "HasPriceResponse";
            /// <summary>Columns of the joined tables (project, contract, users) that a load query may bring with the enquiry.</summary>
            public const String COM_NAM = "COM_NAM";
            public const String COM_DES = "COM_DES";
            public const String CNT_NAM = "CNT_NAM";
            public const String CNT_DES = "CNT_DES";
            public const String CreationUserName = "CreationUserName";
            public const String ModificationUserName = "ModificationUserName";
            #endregion
            #region Fields

            /// <summary>
            /// Holds the physical column names of PRICE_ENQUIRY.
            /// </summary>
            public static class Fields
            {
                public const String PEN_ID   = "PEN_ID";
                public const String CPY_ID   = "CPY_ID";
                public const String COM_ID   = "COM_ID";
                public const String CNT_ID   = "CNT_ID";
                public const String PEN_NUMBER = "PEN_NUMBER";
                public const String PEN_RESPONSE = "PEN_RESPONSE";
                public const String PEN_DELIVERY_DATE = "PEN_DELIVERY_DATE";
                public const String PEN_CMT1 = "PEN_CMT1";
                public const String PEN_CMT2 = "PEN_CMT2";
                public const String PEN_CMT3 = "PEN_CMT3";
                public const String PEN_STATUS = "PEN_STATUS"; 
                public const String PEN_PRD = "PEN_PRD";        
            }
            #endregion
        }
        #endregion
    }
}
