/*
 * Wraps one STOCK_MVT_PROJECT data row with named accessors. Each property reads or writes its
 * column by name through the base Row indexer and returns an untyped object, so callers must cast.
 * Five columns can be edited. ScrapWeight, COM_NAM and OLD_COM_ID are read-only and return
 * DBNull.Value when the loaded table lacks the column. The factory's project-id query selects
 * them, and its other queries do not.
 */
namespace NormeLin.Base.StockMovementProject
{
    using System;
    using System.Data;
    using System.Diagnostics;

    /// <summary>
    /// The debugger view reads the three key-like values through their getters.
    /// </summary>
    [DebuggerDisplay("STM_ID={this.STM_ID}, SCP_ORD={this.SCP_ORD}, COM_ID={this.COM_ID}")]
    public class StockMovementProject_Row : Row
    {
        public object STM_ID
        {
            get
            {
                return base["STM_ID"];
            }
            set
            {
                base["STM_ID"] = value;
            }
        }

        public object SCP_ORD
        {
            get
            {
                return base["SCP_ORD"];
            }
            set
            {
                base["SCP_ORD"] = value;
            }
        }

        public object COM_ID
        {
            get
            {
                return base["COM_ID"];
            }
            set
            {
                base["COM_ID"] = value;
            }
        }

        public object SCP_TYP
        {
            get
            {
                return base["SCP_TYP"];
            }
            set
            {
                base["SCP_TYP"] = value;
            }
        }

        public object SCP_PDS
        {
            get
            {
                return base["SCP_PDS"];
            }
            set
            {
                base["SCP_PDS"] = value;
            }
        }

        /// <summary>
        /// The property name differs from its column, which is SCRAP_WEIGHT.
        /// </summary>
        public object ScrapWeight
        {
            get
            {
                // Checking the column first lets this row class serve result sets with or without
                // the scrap weight.
                return base.ContainProperty("SCRAP_WEIGHT") ? base["SCRAP_WEIGHT"] : DBNull.Value;
            }
        }

        public object COM_NAM
        {
            get
            {
                return base.ContainProperty("COM_NAM") ? base["COM_NAM"] : DBNull.Value;
            }
        }

        public object OLD_COM_ID
        {
            get
            {
                // This column holds the COM_ID value as loaded, so it can be compared with a
                // COM_ID changed after loading.
                return base.ContainProperty("OLD_COM_ID") ? base["OLD_COM_ID"] : DBNull.Value;
            }
        }

        public StockMovementProject_Row(DataRow dtRow) : base(dtRow)
        { 

        }

        public StockMovementProject_Row(DataTable dt) : base(dt)
        {
        }

    }
}
