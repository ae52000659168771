/*
 * Wraps one price response data row in named accessors. Each property reads or writes the row
 * through its indexer, keyed by the NameSql of the matching PriceResponse_Item entry, and exposes
 * the raw object so callers cast the value themselves. The PEN_ID accessor is read-only and allows
 * for rows that lack that column. SetDefaultValue seeds the two reference ids.
 */
namespace NormeLin.Base.PriceResponse
{
    using System;
    using System.Data;

    #region V2020-01-24 StPriceRequestResponseV2



    #region Row
    /// <summary>
    /// Rows regardant un PriceResponse
    /// </summary>
    public class PriceResponse_Row : Row
    {
        #region Constructeur
        /// <summary>
        /// Both constructors, one taking a DataRow and one taking a DataTable, pass their argument
        /// straight to the Row base and add no logic of their own.
        /// </summary>
        public PriceResponse_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public PriceResponse_Row(DataTable dt) : base(dt)
        {
        }
        #endregion

        #region Champs

        #region public object PRR_ID

		/// <summary>
		/// The getter and setter share one key, PriceResponse_Item.PRR_ID.NameSql, so this property
		/// always addresses the column named by the item descriptor.
		/// </summary>
		public object PRR_ID
        {
            get
            {
                return this[PriceResponse_Item.PRR_ID.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_ID.NameSql] = value;
            }
        }

        #endregion

        #region public object PEND_ID

		/// <summary>
		/// Like every accessor here, a write goes straight into the underlying row with no type
		/// check, so any object can be stored.
		/// </summary>
		public object PEND_ID
        {
            get
            {
                return this[PriceResponse_Item.PEND_ID.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PEND_ID.NameSql] = value;
            }
        }

        #endregion

        #region public object SUP_ID

		public object SUP_ID
        {
            get
            {
                return this[PriceResponse_Item.SUP_ID.NameSql];
            }
            set
            {
                this[PriceResponse_Item.SUP_ID.NameSql] = value;
            }
        }

        #endregion

        #region public object PRR_QTY

		public object PRR_QTY
        {
            get
            {
                return this[PriceResponse_Item.PRR_QTY.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_QTY.NameSql] = value;
            }
        }

        #endregion

        #region public object PRR_LENGTH

		public object PRR_LENGTH
        {
            get
            {
                return this[PriceResponse_Item.PRR_LENGTH.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_LENGTH.NameSql] = value;
            }
        }

        #endregion

        #region public object PRR_WIDTH

		public object PRR_WIDTH
        {
            get
            {
                return this[PriceResponse_Item.PRR_WIDTH.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_WIDTH.NameSql] = value;
            }
        }

        #endregion

        #region public object PRR_WEIGHT

        public object PRR_WEIGHT
        {
            get
            {
                return this[PriceResponse_Item.PRR_WEIGHT.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_WEIGHT.NameSql] = value;
            }
        }

        #endregion

        #region public object PRR_CMT

		public object PRR_CMT
        {
            get
            {
                return this[PriceResponse_Item.PRR_CMT.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_CMT.NameSql] = value;
            }
        }

        #endregion

        #region public object UNI_ID

        public object UNI_ID
        {
            get
            {
                return this[PriceResponse_Item.UNI_ID.NameSql];
            }
            set
            {
                this[PriceResponse_Item.UNI_ID.NameSql] = value;
            }
        }
        #endregion

        #region public object PRR_PRICE_UNIT

		/// <summary>
		/// PRR_PRICE_UNIT and PRR_AMOUNT are stored independently. Nothing in this class derives
		/// one from the other or from PRR_QTY, so callers must keep them consistent.
		/// </summary>
		public object PRR_PRICE_UNIT
        {
            get
            {
                return this[PriceResponse_Item.PRR_PRICE_UNIT.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_PRICE_UNIT.NameSql] = value;
            }
        }

        #endregion

        #region public object PRR_AMOUNT

		public object PRR_AMOUNT
        {
            get
            {
                return this[PriceResponse_Item.PRR_AMOUNT.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_AMOUNT.NameSql] = value;
            }
        }

        #endregion

        #region public object PRR_SELECT

		/// <summary>
		/// PRR_SELECT is exposed as an object like the rest, and no conversion to bool happens
		/// here.
		/// </summary>
		public object PRR_SELECT
        {
            get
            {
                return this[PriceResponse_Item.PRR_SELECT.NameSql];
            }
            set
            {
                this[PriceResponse_Item.PRR_SELECT.NameSql] = value;
            }
        }

        #endregion
        #region public object PEN_ID
        /// <summary>
        /// Has no setter. When ContainProperty reports that the row has no PEN_ID column, it
        /// returns DBNull.Value instead of indexing, so callers see a missing column and a null
        /// value alike.
        /// </summary>
        public object PEN_ID
        {
            get
            {
                if (ContainProperty(PriceResponse_Item.PEN_ID.NameSql))
                    return this[PriceResponse_Item.PEN_ID.NameSql];
                else
                    return DBNull.Value;
            }
        }
        #endregion

        #endregion

        #region SetDefaultValue

        /// <summary>
        /// Only PEND_ID and SUP_ID get a value, 0 for both, and every other column keeps whatever
        /// the row already held.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[PriceResponse_Item.PEND_ID.NameSql] = 0;
            this[PriceResponse_Item.SUP_ID.NameSql] = 0;
        }

        #endregion
    }
    #endregion
    #endregion
}
