// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Where a piece of the machine's graphics comes from: project, drawing, assembly.
    /// </summary>
    [DataContract(Name = "GraphicsPieceIdentifier")]
    public class GraphicsPieceIdentifier
    {
        [DataMember(Name = "Project", EmitDefaultValue = true)]
        public string Project { get; set; }

        [DataMember(Name = "Drawing", EmitDefaultValue = true)]
        public string Drawing { get; set; }

        [DataMember(Name = "Assembly", EmitDefaultValue = true)]
        public string Assembly { get; set; }
    }
}
