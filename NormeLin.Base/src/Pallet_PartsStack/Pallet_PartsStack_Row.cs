/*
 * Wraps one pallet parts-stack data row and exposes each column as an object property. Each
 * property reads and writes by column name through the base Row indexer. Values come back uncast,
 * so callers convert them.
 */
using System.Data;

namespace NormeLin.Base.Pallet_PartsStack
{
     public class Pallet_PartsStack_Row : Row
    {
        /// <summary>
        /// Shares its column name with the key of Pallet_Nesting_Table.
        /// </summary>
        public object PAN_ID
        {
            get { return this["PAN_ID"]; }
            set { base["PAN_ID"] = value; }
        }
        public object PAP_ORD
        {
            get { return this["PAP_ORD"]; }
            set { base["PAP_ORD"] = value; }
        }
        public object PAP_GUID
        {
            get { return this["PAP_GUID"]; }
            set { base["PAP_GUID"] = value; }
        }
        public object PAP_QTY
        {
            get { return this["PAP_QTY"]; }
            set { base["PAP_QTY"] = value; }
        }
        public object PAP_POSITION
        {
            get { return this["PAP_POSITION"]; }
            set { base["PAP_POSITION"] = value; }
        }
        public object ITM_ID
        {
            get { return this["ITM_ID"]; }
            set { base["ITM_ID"] = value; }
        }

        /// <summary>
        /// Either wraps an existing DataRow or hands the base a DataTable.
        /// </summary>
        public Pallet_PartsStack_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public Pallet_PartsStack_Row(DataTable dt)
            : base(dt)
        {
        }
    }

}
