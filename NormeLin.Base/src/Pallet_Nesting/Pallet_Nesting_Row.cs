/*
 * Wraps one pallet-nesting data row and exposes each column as an object property. Each property
 * is read and written by column name through the base Row indexer, with no conversion.
 */
using System.Data;

namespace NormeLin.Base.Pallet_Nesting
{
    public class Pallet_Nesting_Row : Row
    {
        public object PAN_ID
        {
            get { return this["PAN_ID"]; }
            set { base["PAN_ID"] = value; }
        }
        public object PAN_IDT_EXT
        {
            get { return this["PAN_IDT_EXT"]; }
            set { base["PAN_IDT_EXT"] = value; }
        }

        public object NES_ID
        {
            get { return this["NES_ID"]; }
            set { base["NES_ID"] = value; }
        }

        public object PAL_ID
        {
            get { return this["PAL_ID"]; }
            set { base["PAL_ID"] = value; }
        }
        /// <summary>
        /// PAN_GRP is not among the columns that Pallet_Nesting_Table.SetDescription creates.
        /// </summary>
        public object PAN_GRP
        {
            get { return this["PAN_GRP"]; }
            set { base["PAN_GRP"] = value; }
        }

        /// <summary>
        /// Either wraps an existing DataRow or hands the base a DataTable.
        /// </summary>
        public Pallet_Nesting_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public Pallet_Nesting_Row(DataTable dt)
            : base(dt)
        {
        }
    }

}
