// A member of Nestdet_Table that no piece holds, declared from its caller (053's nesting stock update); no piece shows its work.
using System;

namespace NormeLin.Plm.Nestdet
{
    public partial class Nestdet_Table
    {
        /// <summary>Another version's choice of the procedure that selects the details' consumption.</summary>
        public void SetSelectConsumptionProcedure(string procedureName)
        {
            throw new NotImplementedException("Nestdet_Table.SetSelectConsumptionProcedure: no piece shows the procedure's use nor what it selects");
        }

        /// <summary>Another version's marking of a part line as nested (053's base nesting manager, FormNestingManager.OnbtnApplyFilterChanged).</summary>
        public void SetRowNested(Nestdet_Row row)
        {
            throw new NotImplementedException("Nestdet_Table.SetRowNested: no piece shows what marking a line as nested changes");
        }
    }
}
