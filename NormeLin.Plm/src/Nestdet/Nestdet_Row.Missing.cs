// Another version's columns of the nesting detail row, written from their caller (053's project analysis screen indexes its
// nesting details by their names): no nesting detail query of this version shows them, so reading them throws.
using System;

namespace NormeLin.Plm.Nestdet
{
    public partial class Nestdet_Row
    {
        public object MEF_ID => throw new NotImplementedException("MEF_ID: no nesting detail query of this version gives that column");

        public object NOR_POS => throw new NotImplementedException("NOR_POS: no nesting detail query of this version gives that column");

        // Read by 053's base nesting manager (the split rows' external id, the part link GUID it matches the job's
        // parts by, the linear nesting profile id): no nesting detail query of this version gives these columns.
        public object EXT_ID => throw new NotImplementedException("EXT_ID: no nesting detail query of this version gives that column");

        public object NED_LNK_GUID_PTE => throw new NotImplementedException("NED_LNK_GUID_PTE: no nesting detail query of this version gives that column");

        public object IdLinearNestingProfil => throw new NotImplementedException("IdLinearNestingProfil: no nesting detail query of this version gives that column");

        // The name of the nesting-time column 053's bar nesting screen adds to its part table: no query names it.
        public static string TIME_MEF => throw new NotImplementedException("Nestdet_Row.TIME_MEF: no nesting detail query of this version gives that column");

        // Another version's column of the nest detail row, written from its caller (053's linear nesting manager finds a part's
        // per-workstation item by its workstation name): no nest detail query of this version gives it, so reading it throws.
        public object WST_NAM => throw new NotSupportedException("Nestdet_Row.WST_NAM: column in no part");
    }
}
