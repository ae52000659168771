// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Sizes the code generators of the current program give.
    /// </summary>
    [DataContract(Name = "ProgramCodeInfoCodeGenerators")]
    public class ProgramCodeInfoCodeGenerators
    {
        [DataMember(Name = "Length", EmitDefaultValue = true)]
        public double? Length { get; set; }

        [DataMember(Name = "Width", EmitDefaultValue = true)]
        public double? Width { get; set; }

        [DataMember(Name = "Thickness", EmitDefaultValue = true)]
        public double? Thickness { get; set; }
    }
}
