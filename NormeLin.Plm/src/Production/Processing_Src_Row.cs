/*
 * Typed row over a processing-source table that reads and writes three columns by name through the
 * base Row indexer. PCS_ID uses the source-table constant, and PCS_ID_SRC and PSS_QTY use the
 * slab-table constants, matching the three columns the pair query in the source factory selects;
 * values pass as object with no conversion.
 */
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// The debugger shows the three mapped values instead of the type name.
    /// </summary>
    [DebuggerDisplay("PCS_ID_SRC={this.PCS_ID_SRC}, PCS_ID={this.PCS_ID}, PSS_QTY={this.PSS_QTY}")]
    public class Processing_Src_Row : Row
    {
        public object PCS_ID
        {
            get
            {
                return this[PCS_ProcessingSrc.PCS_ID];
            }
            set
            {
                this[PCS_ProcessingSrc.PCS_ID] = value;
            }
        }

        public object PCS_ID_SRC
        {
            get
            {
                return this[PSS_ProcessingSrcSlab.PCS_ID_SRC];
            }
            set
            {
                this[PSS_ProcessingSrcSlab.PCS_ID_SRC] = value;
            }
        }

        public object PSS_QTY
        {
            get
            {
                return this[PSS_ProcessingSrcSlab.PSS_QTY];
            }
            set
            {
                this[PSS_ProcessingSrcSlab.PSS_QTY] = value;
            }
        }

        public Processing_Src_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Processing_Src_Row(DataTable dt) : base(dt)
        {
        }
    }
}
