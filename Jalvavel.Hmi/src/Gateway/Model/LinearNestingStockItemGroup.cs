// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A group of attributes of a linear-nesting stock item.
    /// </summary>
    [DataContract(Name = "LinearNestingStockItemGroup")]
    public class LinearNestingStockItemGroup
    {
        [DataMember(Name = "Details", EmitDefaultValue = true)]
        public List<LinearNestingStockItemGroupDetail> Details { get; set; }
    }
}
