/*
 * Abstract base that passes the data type and table link description unchanged to FilterCriteria.
 */
namespace NormeLin.Plm.Part.Filter {
    using NormeLin.Base.Filter;
    
    
    public abstract class PartFilterCriteria : FilterCriteria {
        
        public PartFilterCriteria(FilterDataType type, string tablesLinkDescription) : 
                base(type, tablesLinkDescription) {
        }
    }
}
