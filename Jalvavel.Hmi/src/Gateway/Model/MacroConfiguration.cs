// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A macro of the machine and the image that shows it.
    /// </summary>
    [DataContract(Name = "MacroConfiguration")]
    public class MacroConfiguration
    {
        [DataMember(Name = "ImageCode", EmitDefaultValue = true)]
        public string ImageCode { get; set; }
    }
}
