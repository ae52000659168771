using System;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// The end of a tracking detail, which the mobile REST service's time tracking (145, another version)
    /// reads to keep the open details; the detail table of this version has no end column and no part shows one.
    /// </summary>
    public partial class CheckingProductionDetail_Row
    {
        public DateTime? End_datetime => throw new NotSupportedException("CheckingProductionDetail_Row.End_datetime: no part gives its column.");
    }
}
