// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A culture the machine offers (id such as en_EN, and its name).
    /// </summary>
    [DataContract(Name = "Culture")]
    public class Culture
    {
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public string Id { get; set; }

        [DataMember(Name = "Name", EmitDefaultValue = true)]
        public string Name { get; set; }
    }
}
