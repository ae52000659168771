// The bound name of the user-group grid's column that 196's report-set screen (FormEditionManager) names, of another
// version; the row's column names are hidden strings and nothing shows which name it held, so it throws (as the report
// row's *_DESC_FIELD names in 196's ReportCRFull_Row.Missing.cs do).
using System;

namespace NormeLin.Base.ReportUgr
{
    public partial class ReportUgr_Row
    {
        public static string UGR_NAM_DESC_FIELD => throw new NotImplementedException("ReportUgr_Row.UGR_NAM_DESC_FIELD: the grid column of another version; its name did not come with the commit");
    }
}
