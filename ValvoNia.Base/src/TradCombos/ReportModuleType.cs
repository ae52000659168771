using System.Collections.Generic;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// A report module choice, with the filter fields that the module's reports accept.
    /// </summary>
    public class ReportModuleType : TradComboListItem
    {
        public List<ReportModuleFilterField> FilterFields { get; } = new List<ReportModuleFilterField>();
    }
}
