/*
 * Builds the part filter for a company id by registering one criterion per filterable field, each
 * given its FilterDataType and the table text FilterData.GetTable returns for that type. Customer,
 * group, project, work phase, PLM status, category, grade and section are always added. Contract,
 * drawing status, and material with steel are added only when the matching Param flag is set.
 */
namespace NormeLin.Plm.Part.Filter {
    using ValvoNia.Base;
    using NormeLin.Base.Filter;
    
    
    public class PartFilter : FilterBase {
        
        public PartFilter(int cpyId) : 
                base(cpyId) {
            if (Param.Contract) {
                this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Contract, FilterData.GetTable(FilterDataType.Contract)));
            }
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Customer, FilterData.GetTable(FilterDataType.Customer)));
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Group, FilterData.GetTable(FilterDataType.Group)));
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Project, FilterData.GetTable(FilterDataType.Project)));
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.WorkPhase, FilterData.GetTable(FilterDataType.WorkPhase)));
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.PlmStatus, FilterData.GetTable(FilterDataType.PlmStatus)));
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Category, FilterData.GetTable(FilterDataType.Category)));
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Grade, FilterData.GetTable(FilterDataType.Grade)));
            this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Section, FilterData.GetTable(FilterDataType.Section)));
            if (Param.DrawingStatus) {
                // Drawing status is the only criterion built with no table description and with
                // the drawing-status criteria type.
                this.AddCriteria(new PartFilterDrawingStatusCriteria(FilterDataType.DrawingStatus, null));
            }
            if (Param.bPhase) {
                this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Material, FilterData.GetTable(FilterDataType.Material)));
                this.AddCriteria(new PartFilterIdListCriteria(FilterDataType.Steel, FilterData.GetTable(FilterDataType.Steel)));
            }
        }
    }
}
