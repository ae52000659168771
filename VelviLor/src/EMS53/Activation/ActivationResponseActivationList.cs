/*
 * Declares no members of its own and derives from Collection, so Newtonsoft.Json reads and writes
 * it as a plain JSON array of ActivationResponseActivation items.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ActivationResponseActivationList : global::System.Collections.ObjectModel.Collection<ActivationResponseActivation>
    {
    }
}
