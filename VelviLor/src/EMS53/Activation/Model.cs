namespace VelviLor.EMS53.Activation {
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum ContentType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"application/json")]
        Application_json = 1,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum LMAttrOperator
    {
        [System.Runtime.Serialization.EnumMember(Value = @"AND")]
        AND = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"OR")]
        OR = 2,

    }

}
