/*
 * Exposes one PRICE_ENQUIRY_DETAIL record as untyped properties. Each property reads or writes,
 * through the inherited indexer, the column named by the matching constant in
 * PriceEnquiryDetail_Table.Description.Fields. The values are typed as object, so callers must
 * cast them to the type they expect. SetDefaultValue sets the status, purchase request detail link
 * and detail status columns to zero. The other columns are left as the base row sets them.
 */
using System.Data;
using ValvoNia.Base;
using ZalneBex.Enums;

namespace NormeLin.Base.PriceEnquiryDetail
{
    public class PriceEnquiryDetail_Row : Row
    {
        /// <summary>
        /// Get/Set for PEND_ID
        /// </summary>
        public object PEND_ID
        {
            // All the accessors follow the same pattern: the column name string is the only link
            // to the data, so renaming a constant in Fields moves the property to another column.
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_ID];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_ID] = value;
        }

        /// <summary>
        /// Get/Set for PEN_ID
        /// </summary>
        public object PEN_ID
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEN_ID];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEN_ID] = value;
        }

        /// <summary>
        /// Get/Set for PEND_IDT
        /// </summary>
        public object PEND_IDT
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_IDT];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_IDT] = value;
        }

        /// <summary>
        /// Get/Set for STA_ID
        /// </summary>
        public object STA_ID
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.STA_ID];
            set => this[PriceEnquiryDetail_Table.Description.Fields.STA_ID] = value;
        }

        /// <summary>
        /// Get/Set for PUD_ID
        /// </summary>
        public object PUD_ID
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PUD_ID];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PUD_ID] = value;
        }

        /// <summary>
        /// Get/Set for PEND_QTY
        /// </summary>
        public object PEND_QTY
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_QTY];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_QTY] = value;
        }

        /// <summary>
        /// Get/Set for PEND_LENGTH
        /// </summary>
        public object PEND_LENGTH
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_LENGTH];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_LENGTH] = value;
        }

        /// <summary>
        /// Get/Set for PEND_WIDTH
        /// </summary>
        public object PEND_WIDTH
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_WIDTH];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_WIDTH] = value;
        }

        /// <summary>
        /// Get/Set for PEND_WEIGHT
        /// </summary>
        public object PEND_WEIGHT
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_WEIGHT];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_WEIGHT] = value;
        }

        /// <summary>
        /// Get/Set for PEND_CMT
        /// </summary>
        public object PEND_CMT
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_CMT];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_CMT] = value;
        }

        /// <summary>
        /// Get/Set for PEND_STATUS
        /// </summary>
        public object PEND_STATUS
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_STATUS];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_STATUS] = value;
        }

        /// <summary>
        /// Get/Set for PEND_PRD
        /// </summary>
        public object PEND_PRD
        {
            get => this[PriceEnquiryDetail_Table.Description.Fields.PEND_PRD];
            set => this[PriceEnquiryDetail_Table.Description.Fields.PEND_PRD] = value;
        }

        /// <summary>
        /// Wraps an existing DataRow, for example one that comes from a table loaded by
        /// PriceEnquiryDetail_Factory.
        /// </summary>
        public PriceEnquiryDetail_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Builds the row from a DataTable instead of an existing DataRow, and leaves the handling
        /// of that table to the base Row constructor.
        /// </summary>
        public PriceEnquiryDetail_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Overrides the base default hook. STA_ID, PUD_ID and PEND_STATUS start at 0, while
        /// PEND_ID, PEN_ID, the quantities and the comment get no value here.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[PriceEnquiryDetail_Table.Description.Fields.STA_ID] = 0;
            this[PriceEnquiryDetail_Table.Description.Fields.PUD_ID] = 0;
            this[PriceEnquiryDetail_Table.Description.Fields.PEND_STATUS] = 0;
        }
    }
}
