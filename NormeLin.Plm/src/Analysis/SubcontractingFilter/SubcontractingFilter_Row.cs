/*
 * Adapts a supplier row into a filter entry that reports SUP_ID as its id, SUP_NAM as its name and
 * Project as its level.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Enums;
using System.Diagnostics;

namespace NormeLin.Plm.Analysis.SubcontractingFilter
{
    [System.Diagnostics.DebuggerDisplay("{this.DisplayName}")]
    public class SubcontractingFilter_Row : NormeLin.Base.Supplier.Supplier_Row,IFilterRow
    {
        /// <summary>
        /// -1 is the default passed to ToInt32 for SUP_ID.
        /// </summary>
        public int FilterId => SUP_ID.ToInt32(-1);

        public string DisplayName => ((NormeLin.Base.Supplier.Supplier_Row)this).SUP_NAM.ToStringValue(string.Empty);

        public ProjectAnalysisFilter Level => ProjectAnalysisFilter.Project;

        public SubcontractingFilter_Row(System.Data.DataRow dtRow) :
           base(dtRow)
        { }

        public SubcontractingFilter_Row(System.Data.DataTable dt)
            : base(dt)
        {

        }
    }
}
