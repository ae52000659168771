// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Which graphics to read: kind (HmiHelper.GraphicsType name), id and unit system.
    /// </summary>
    [DataContract(Name = "GraphicsFilter")]
    public class GraphicsFilter
    {
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public string Type { get; set; }

        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public int Id { get; set; }

        [DataMember(Name = "ConversionSystem", EmitDefaultValue = true)]
        public string ConversionSystem { get; set; }
    }
}
