using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Machine.Model
{
    // Written here: the model did not come with the commit; it holds the members its callers use.
    /// <summary>
    /// One row of a machine tool table: the filters that select it and the attributes it gives.
    /// </summary>
    [DataContract(Name = "ToolTableRecord")]
    public class ToolTableRecord
    {
        [DataMember(Name = "Filters", EmitDefaultValue = true)]
        public ToolTableRecordFilters Filters { get; set; }

        [DataMember(Name = "Attributes", EmitDefaultValue = true)]
        public ToolTableRecordAttributes Attributes { get; set; }
    }
}
