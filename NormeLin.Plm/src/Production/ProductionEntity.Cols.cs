using System;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity
    {
        // The columns the route lookups of ProductionEntity filter the valid ways on (the columns WayValid_Factory fills).
        protected static class Cols
        {
            public const string GWW_WAY = "GWW_WAY";
            public const string WS_ID = "WS_ID";
            public const string PCS_ID = "PCS_ID";
            // A column of another version of the valid-way table, which WayValid_Factory does not fill.
            public static string GWM_SEQ => throw new NotSupportedException("ProductionEntity.Cols.GWM_SEQ: its body did not come with the commit");
        }
    }
}
