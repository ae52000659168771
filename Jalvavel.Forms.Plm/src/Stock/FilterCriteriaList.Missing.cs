// FilterCriteriaList: the criteria a screen's filter tree shows, in order; in no part, written from its callers (the stock levels and movements screens).
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FilterCriteriaList : List<FilterCriteria>
    {
    }
}
