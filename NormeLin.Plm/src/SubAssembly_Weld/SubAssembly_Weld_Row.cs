/*
 * Exposes one SUBASSEMBLY_WELD row through named properties. Each property reads and writes its
 * column through the base Row indexer, using the names in
 * SubAssembly_Weld_Table.Description.Fields. The row therefore holds no values of its own.
 */
using System;

namespace NormeLin.Plm.SubAssembly_Weld
{
    public class SubAssembly_Weld_Row : NormeLin.Row
    {
        /// <summary>
        /// Every property is typed object, so callers convert the values themselves.
        /// </summary>
        public Object SAW_ID { get => this[SubAssembly_Weld_Table.Description.Fields.SAW_ID]; set => this[SubAssembly_Weld_Table.Description.Fields.SAW_ID] = value; }
        public Object WLD_ID { get => this[SubAssembly_Weld_Table.Description.Fields.WLD_ID]; set => this[SubAssembly_Weld_Table.Description.Fields.WLD_ID] = value; }
        public Object PREASSI_ID1 { get => this[SubAssembly_Weld_Table.Description.Fields.PREASSI_ID1]; set => this[SubAssembly_Weld_Table.Description.Fields.PREASSI_ID1] = value; }
        public Object PREASSI_ID2 { get => this[SubAssembly_Weld_Table.Description.Fields.PREASSI_ID2]; set => this[SubAssembly_Weld_Table.Description.Fields.PREASSI_ID2] = value; }
        public Object PCE_ID1 { get => this[SubAssembly_Weld_Table.Description.Fields.PCE_ID1]; set => this[SubAssembly_Weld_Table.Description.Fields.PCE_ID1] = value; }
        public Object PCE_ID2 { get => this[SubAssembly_Weld_Table.Description.Fields.PCE_ID2]; set => this[SubAssembly_Weld_Table.Description.Fields.PCE_ID2] = value; }

        /// <summary>
        /// The DataRow overload wraps an existing row. The DataTable overload leaves row handling
        /// to the base Row constructor.
        /// </summary>
        public SubAssembly_Weld_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public SubAssembly_Weld_Row(System.Data.DataTable dt) : base(dt)
        {
        }

    }
}
