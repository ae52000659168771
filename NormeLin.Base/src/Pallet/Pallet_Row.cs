/*
 * Wraps one pallet data row and exposes each column as an untyped object property. Each getter and
 * setter goes through the base Row indexer by column name. No conversion or validation happens
 * here, so callers cast the values themselves.
 */
using System.Data;

namespace NormeLin.Base.Pallet
{
    public class Pallet_Row : Row
    {
        public object PAL_ID
        {
            get { return this["PAL_ID"]; }
            set { base["PAL_ID"] = value; }
        }
        public object PAL_NAM
        {
            get { return this["PAL_NAM"]; }
            set { base["PAL_NAM"] = value; }
        }
        public object PAL_DES
        {
            get { return this["PAL_DES"]; }
            set { base["PAL_DES"] = value; }
        }
        public object PAL_LEN
        {
            get { return this["PAL_LEN"]; }
            set { base["PAL_LEN"] = value; }
        }
        public object PAL_WDT
        {
            get { return this["PAL_WDT"]; }
            set { base["PAL_WDT"] = value; }
        }
        public object PAL_HEI
        {
            get { return this["PAL_HEI"]; }
            set { base["PAL_HEI"] = value; }
        }
        public object PAL_WEI_MAX
        {
            get { return this["PAL_WEI_MAX"]; }
            set { base["PAL_WEI_MAX"] = value; }
        }
        public object PAL_HEI_MAX
        {
            get { return this["PAL_HEI_MAX"]; }
            set { base["PAL_HEI_MAX"] = value; }
        }

        /// <summary>
        /// PAL_ID_EXT has a property and a field-name constant, but it is not among the columns
        /// Pallet_Table.SetDescription creates.
        /// </summary>
        public object PAL_ID_EXT
        {
            get { return this["PAL_ID_EXT"]; }
            set { base["PAL_ID_EXT"] = value; }
        }
        /// <summary>
        /// Two constructors: one wraps an existing DataRow, the other hands the base a DataTable
        /// instead of a row.
        /// </summary>
        public Pallet_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public Pallet_Row(DataTable dt)
            : base(dt)
        {
        }
    }

}
