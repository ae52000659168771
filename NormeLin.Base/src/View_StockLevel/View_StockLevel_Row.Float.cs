/*
 * Gives read-only typed access to one row of a stock level result whose set of columns varies with
 * the query that produced it. Most properties first ask ContainProperty whether the column exists
 * and return DBNull.Value when it does not, so callers can test one sentinel instead of handling a
 * missing column. STA_ID, PLO_ID, LENGTH, WIDTH and STOCK_QTY skip that check and read the cell
 * directly. The three typing columns near the end return string.Empty instead, and AVAILABLE_QTY
 * is computed from the stock and booked quantities.
 */
using System;
using System.Data;

namespace NormeLin.Base.View_StockLevel
{
    [System.Diagnostics.DebuggerDisplay("STA_ID={this.STA_ID}, " +
        "STA_NAM={this.STA_NAM}, " +
        "PLO_ID={this.PLO_ID}, " +
        "PLO_NAM={this.PLO_NAM}, " +
        "TRK_ID={this.TRK_ID}, " +
        "TRK_NAM={this.TRK_NAM}, " +
        "STR_ID={this.STR_ID}, " +
        "STR_NAM={this.STR_NAM}, " +
        "LOC_ID={this.LOC_ID}, " +
        "LOC_NAM={this.LOC_NAM}, " +
        "LENGTH={this.LENGTH}, " +
        "WIDTH={this.WIDTH}, " +
        "STOCK_QTY={this.STOCK_QTY}, " +
        "BOOKED_QTY={this.BOOKED_QTY}, " +
        "OPTION_QTY={this.OPTION_QTY}, " +
        "PURCH_REQ_QTY={this.PURCH_REQ_QTY}, " +
        "ORDERED_QTY={this.ORDERED_QTY}")]
    public class View_StockLevel_Row : Row
    {
        /// <summary>
        /// These two read without a ContainProperty check, so they rely on the result carrying
        /// STA_ID and PLO_ID.
        /// </summary>
        public object STA_ID { get { return this["STA_ID"]; } }
        public object PLO_ID { get { return this["PLO_ID"]; } }
        /// <summary>
        /// This is the guarded pattern used by most properties below: an absent column yields
        /// DBNull.Value, so a caller comparing with DBNull.Value treats an absent column like a
        /// database null.
        /// </summary>
        public object PLO_NAM
        {
            get
            {
                if (!this.ContainProperty("PLO_NAM"))
                    return DBNull.Value;
                else
                    return this["PLO_NAM"];
            }
        }
        public object PLO_PDS
        {
            get
            {
                if (!this.ContainProperty("PLO_PDS"))
                    return DBNull.Value;
                else
                    return this["PLO_PDS"];
            }
        }
        public object TRK_ID
        {
            get
            {
                if (!this.ContainProperty("TRK_ID"))
                    return DBNull.Value;
                else
                    return this["TRK_ID"];
            }
        }
        public object TRK_NAM
        {
            get
            {
                if (!this.ContainProperty("TRK_NAM"))
                    return DBNull.Value;
                else
                    return this["TRK_NAM"];
            }
        }
        public object STR_ID
        {
            get
            {
                if (!this.ContainProperty("STR_ID"))
                    return DBNull.Value;
                else
                    return this["STR_ID"];
            }
        }
        public object STR_NAM
        {
            get
            {
                if (!this.ContainProperty("STR_NAM"))
                    return DBNull.Value;
                else
                    return this["STR_NAM"];
            }
        }
        public object LOC_ID
        {
            get
            {
                if (!this.ContainProperty("LOC_ID"))
                    return DBNull.Value;
                else
                    return this["LOC_ID"];
            }
        }
        public object LOC_NAM
        {
            get
            {
                if (!this.ContainProperty("LOC_NAM"))
                    return DBNull.Value;
                else
                    return this["LOC_NAM"];
            }
        }
        /// <summary>
        /// LENGTH and WIDTH are read without a guard, like STOCK_QTY below.
        /// </summary>
        public object LENGTH { get { return this["LENGTH"]; } }
        public object WIDTH { get { return this["WIDTH"]; } }

        /// <summary>
        /// AVAILABLE_QTY unboxes this as a double, and it checks ContainProperty("STOCK_QTY") first
        /// because this getter has no check of its own.
        /// </summary>
        public object STOCK_QTY { get { return this["STOCK_QTY"]; } }
        /// <summary>
        /// When the column is absent this gives DBNull.Value, which AVAILABLE_QTY counts as zero
        /// booked.
        /// </summary>
        public object BOOKED_QTY
        {
            get
            {
                if (!this.ContainProperty("BOOKED_QTY"))
                    return DBNull.Value;
                else
                    return this["BOOKED_QTY"];
            }
        }
        /// <summary>
        /// UNIQUE_BOOKING_ID is guarded like BOOKED_QTY but plays no part in AVAILABLE_QTY.
        /// </summary>
        public object UNIQUE_BOOKING_ID
        {
            get
            {
                if (!this.ContainProperty("UNIQUE_BOOKING_ID"))
                    return DBNull.Value;
                else
                    return this["UNIQUE_BOOKING_ID"];
            }
        }

        /// <summary>
        /// Requires both the AVAILABLE_QTY and STOCK_QTY columns to exist, and computes the value
        /// instead of reading the AVAILABLE_QTY cell. For example, STOCK_QTY 10.0 with BOOKED_QTY
        /// 3.5 gives 6.5, and STOCK_QTY 10.0 with a null BOOKED_QTY gives 10.0. Without either
        /// column the result is DBNull.Value, so the return is either a boxed double or DBNull.
        /// </summary>
        public object AVAILABLE_QTY
        {
            get
            {
                // The casts are unboxing conversions, so STOCK_QTY and a non-null BOOKED_QTY must
                // hold boxed doubles; a DBNull STOCK_QTY or other numeric type in either cell throws
                // InvalidCastException. A null or absent BOOKED_QTY counts as zero booked.
                if (!this.ContainProperty("AVAILABLE_QTY"))
                    return DBNull.Value;
                else if (!this.ContainProperty("STOCK_QTY"))
                    return DBNull.Value;
                else
                    return (double)(this.STOCK_QTY) - (this.BOOKED_QTY is DBNull ? 0d : (double)(this.BOOKED_QTY));
            }
        }

        /// <summary>
        /// OPTION_QTY, PURCH_REQ_QTY and ORDERED_QTY follow the guarded pattern and do not enter
        /// AVAILABLE_QTY.
        /// </summary>
        public object OPTION_QTY
        {
            get
            {
                if (!this.ContainProperty("OPTION_QTY"))
                    return DBNull.Value;
                else
                    return this["OPTION_QTY"];
            }
        }
        public object PURCH_REQ_QTY
        {
            get
            {
                if (!this.ContainProperty("PURCH_REQ_QTY"))
                    return DBNull.Value;
                else
                    return this["PURCH_REQ_QTY"];
            }
        }

        public object ORDERED_QTY
        {
            get
            {
                if (!this.ContainProperty("ORDERED_QTY"))
                    return DBNull.Value;
                else
                    return this["ORDERED_QTY"];
            }
        }

        #region CNT_...

        /// <summary>
        /// The CNT_ and COM_ pairs are each guarded separately, so a result may carry an identifier
        /// without its name, or a name without its identifier.
        /// </summary>
        public object CNT_ID
        {
            get
            {
                if (!this.ContainProperty("CNT_ID"))
                    return DBNull.Value;
                else
                    return this["CNT_ID"];
            }
        }
        public object CNT_NAM
        {
            get
            {
                if (!this.ContainProperty("CNT_NAM"))
                    return DBNull.Value;
                else
                    return this["CNT_NAM"];
            }
        }

        #endregion

        #region COM_...

        public object COM_ID
        {
            get
            {
                if (!this.ContainProperty("COM_ID"))
                    return DBNull.Value;
                else
                    return this["COM_ID"];
            }
        }
        public object COM_NAM
        {
            get
            {
                if (!this.ContainProperty("COM_NAM"))
                    return DBNull.Value;
                else
                    return this["COM_NAM"];
            }
        }

        #endregion

        /// <summary>
        /// Weight, WeekIndex, DataType and STR_MAX_LEN use an early return instead of else, which
        /// gives the same result as the pattern above.
        /// </summary>
        public object Weight
        {
            get
            {
                if (!this.ContainProperty("Weight"))
                    return DBNull.Value;

                return this["Weight"];
            }
        }

        public object WeekIndex
        {
            get
            {
                if (!this.ContainProperty("WeekIndex"))
                    return DBNull.Value;

                return this["WeekIndex"];
            }
        }

        #region Typing dalle qui a été ajouté sans les cellulosse

        public object DataType
        {
            get
            {
                if (!this.ContainProperty("DataType"))
                    return DBNull.Value;

                return this["DataType"];
            }
        }

        public object STR_MAX_LEN
        {
            get
            {
                if (!this.ContainProperty("STR_MAX_LEN"))
                    return DBNull.Value;

                return this["STR_MAX_LEN"];
            }
        }

        #endregion

        #region Typing method 2 avec vraie colonnes

        /// <summary>
        /// Remonté uniquement si la définition de typing le contient
        /// </summary>
        public object CRT_NUMBER
        {
            // Unlike the guarded properties above, an absent column gives string.Empty, so a check
            // against DBNull.Value never detects that CRT_NUMBER, CRT_TYPE_TEXT or HEATS_TEXT is
            // missing.
            get
            {
                if (this.ContainProperty("CRT_NUMBER"))
                    return this["CRT_NUMBER"];

                return string.Empty;
            }
        }


        /// <summary>
        /// Remonté uniquement si la définition de typing le contient
        /// </summary>
        public object CRT_TYPE_TEXT
        {
            get
            {
                if (this.ContainProperty("CRT_TYPE_TEXT"))
                    return this["CRT_TYPE_TEXT"];

                return string.Empty;
            }
        }


        /// <summary>
        /// Remonté uniquement si la définition de typing le contient
        /// "15678,12345" par exemple si le heat code est de deux valeurs pour le même couple
        /// </summary>
        public object HEATS_TEXT
        {
            // Returns the cell without splitting it; separating several values is left to the
            // caller.
            get
            {
                if (this.ContainProperty("HEATS_TEXT"))
                    return this["HEATS_TEXT"];

                return string.Empty;
            }
        }

        #endregion Typing method 2 avec vraie colonnes



        /// <summary>
        /// Both constructors hand their argument to Row, and no property here writes back, so this
        /// class only reads the row.
        /// </summary>
        public View_StockLevel_Row(DataRow dtRow) : base(dtRow) { }
        public View_StockLevel_Row(DataTable dt) : base(dt) { }
    }
}
