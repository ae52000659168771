/*
 * Gives named access to one PART_PB_TOOL row, each property reading or writing the underlying
 * column as object.
 */
using System.Data;
using ValvoNia.Base;
using static NormeLin.Plm.PartPbTool.PartPbTool_Table;

namespace NormeLin.Plm.PartPbTool
{
    public partial class PartPbTool_Row  :Row
    {
        /// <summary>
        /// Values are typed as object, so callers cast them themselves.
        /// </summary>
        public object PCE_ID
        {
            get { return (this[KEY_PCE_ID]); }
            set { this[KEY_PCE_ID] = value; }
        }

        public object PBT_DIA
        {
            get { return (this[KEY_PBT_DIA]); }
            set { this[KEY_PBT_DIA] = value; }
        }

        public object PBT_TYP
        {
            get { return (this[KEY_PBT_TYP]); }
            set { this[KEY_PBT_TYP] = value; }
        }

        public object PBT_DAT
        {
            get { return (this[KEY_PBT_DAT]); }
            set { this[KEY_PBT_DAT] = value; }
        }

        public object USR_ID
        {
            get { return (this[KEY_USR_ID]); }
            set { this[KEY_USR_ID] = value; }
        }

        public PartPbTool_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public PartPbTool_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Left empty: a new row gets no values here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
