// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// Graphic content of a program.
    /// </summary>
    [DataContract(Name = "ProgramGraphicContentItem")]
    public class ProgramGraphicContentItem
    {
        [DataMember(Name = "ProgramId", EmitDefaultValue = true)]
        public long ProgramId { get; set; }

        [DataMember(Name = "Content", EmitDefaultValue = true)]
        public string Content { get; set; }
    }
}
