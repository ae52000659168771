/*
 * Row over a part process record. Plain properties read and write their columns directly. PBT_TYPE
 * and BRK_SIDE are read-only and yield DBNull when the row's table lacks the column, since only
 * the joined queries bring those columns. MACRO_BREAK_SIDE turns the stored macro name into a
 * break side, and new rows default to process type 1.
 */
using System.Data;
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace NormeLin.Plm.PartPbProcess
{
    public class PartPbProcess_Row: Row
    {
        public object PCE_ID { get { return this["PCE_ID"]; } set { this["PCE_ID"] = value; } }
        public object PBT_ORD { get { return this["PBT_ORD"]; } set { this["PBT_ORD"] = value; } }
        public object PBP_MSG { get { return this["PBP_MSG"]; } set { this["PBP_MSG"] = value; } }
        public object PBP_DAT { get { return this["PBP_DAT"]; } set { this["PBP_DAT"] = value; } }
        public object USR_ID { get { return this["USR_ID"]; } set { this["USR_ID"] = value; } }
        public object PBP_TYP { get { return this["PBP_TYP"]; } set { this["PBP_TYP"] = value; } }
        /// <summary>
        /// Guarded by ContainProperty so that rows from tables without the joined BSC_PBT columns
        /// return DBNull instead of failing on the lookup.
        /// </summary>
        public object PBT_TYPE
        {
            get
            {
                return this.ContainProperty("PBT_TYPE") ? this["PBT_TYPE"] : DBNull.Value;
            }
        }

        public object BRK_SIDE
        {
            get
            {
                return this.ContainProperty("BRK_SIDE") ? this["BRK_SIDE"] : DBNull.Value;
            }
        }

        /// <summary>
        /// Compares the stored text exactly with the sawing macro names for Position1 and
        /// Position2, giving Side1 or Side2. Any other value, and a missing column, gives Undefine.
        /// </summary>
        public PartBreakSide MACRO_BREAK_SIDE
        {
            get
            {
                if (this.ContainProperty("MACRO_BREAK_SIDE"))
                {
                    if (this["MACRO_BREAK_SIDE"].ToString() == ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetSawingMacroNameForPosition(PartMacroPosition.Position1))
                    {
                        return PartBreakSide.Side1;
                    }
                    else if (this["MACRO_BREAK_SIDE"].ToString() == ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetSawingMacroNameForPosition(PartMacroPosition.Position2))
                    {
                        return PartBreakSide.Side2;
                    }
                }
                return PartBreakSide.Undefine;
            }
        }

        public PartPbProcess_Row(DataRow dtRow)
          : base(dtRow)
        {
        }
        public PartPbProcess_Row(DataTable dt)
          : base(dt)
        {
        }

        /// <summary>
        /// A new row starts with PBP_TYP 1, the column that GetById can filter on.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.PBP_TYP = 1;
        }
    }
}
