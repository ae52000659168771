/*
 * Declares an abstract report criteria class and three concrete criteria for id lists, periods and
 * strings, each built on the matching NormeLin filter class. Constructors only forward the data
 * type and table-link description, and each CopyFrom hands its argument to the inherited copy
 * logic.
 */
namespace Jalvavel.Edition
{
    using NormeLin.Base.Filter;

    /// <summary>
    /// Adds no members, and the three classes below do not derive from it; in this file it appears
    /// only as their CopyFrom parameter type.
    /// </summary>
    public abstract class ReportFilterCriteria : FilterCriteria
    {
        public ReportFilterCriteria(FilterDataType type, string tablesLinkDescription)
            : base(type, tablesLinkDescription)
        {
        }
    }

    public class ReportFilterIdListCriteria : FilterIdListCriteria
    {
        public ReportFilterIdListCriteria(FilterDataType type, string tablesLinkDescription)
            : base(type, tablesLinkDescription)
        {
        }

        public void CopyFrom(ReportFilterCriteria otherCriteria)
        {
            // The cast passes the argument as FilterCriteria, so the inherited CopyFrom alone
            // decides what is copied.
            base.CopyFrom((FilterCriteria)otherCriteria);
        }
    }

    public class ReportFilterPeriodCriteria : FilterPeriodCriteria
    {
        public ReportFilterPeriodCriteria(FilterDataType type, string tablesLinkDescription)
            : base(type, tablesLinkDescription)
        {
        }

        public void CopyFrom(ReportFilterCriteria otherCriteria)
        {
            base.CopyFrom((FilterCriteria)otherCriteria);
        }
    }

    public class ReportFilterStringCriteria : FilterStringCriteria
    {
        public ReportFilterStringCriteria(FilterDataType type, string tablesLinkDescription)
            : base(type, tablesLinkDescription)
        {
        }

        public void CopyFrom(ReportFilterCriteria otherCriteria)
        {
            base.CopyFrom((FilterCriteria)otherCriteria);
        }
    }
}
