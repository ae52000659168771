/*
 * Part-specific id-list, period and drawing-status criteria: each forwards its type and table link
 * description to its base constructor. Each also adds a CopyFrom taking a PartFilterCriteria that
 * only calls the base CopyFrom.
 */
namespace NormeLin.Plm.Part.Filter {
    using ValvoNia.Base;
    using NormeLin.Base.Filter;
    
    
    public class PartFilterIdListCriteria : FilterIdListCriteria {
        
        public PartFilterIdListCriteria(FilterDataType type, string tablesLinkDescription) : 
                base(type, tablesLinkDescription) {
        }
        
        /// <summary>
        /// Accepts any PartFilterCriteria; all copying is done by the base CopyFrom.
        /// </summary>
        public void CopyFrom(PartFilterCriteria otherCriteria) {
            base.CopyFrom(otherCriteria);
        }
    }
    
    public class PartFilterPeriodCriteria : FilterPeriodCriteria {
        
        public PartFilterPeriodCriteria(FilterDataType type, string tablesLinkDescription) : 
                base(type, tablesLinkDescription) {
        }
        
        public void CopyFrom(PartFilterCriteria otherCriteria) {
            base.CopyFrom(otherCriteria);
        }
    }
    
    public class PartFilterDrawingStatusCriteria : FilterDrawingStatusCriteria {
        
        public PartFilterDrawingStatusCriteria(FilterDataType type, string tablesLinkDescription) : 
                base(type, tablesLinkDescription) {
        }
        
        public void CopyFrom(PartFilterCriteria otherCriteria) {
            base.CopyFrom(otherCriteria);
        }
    }
}
