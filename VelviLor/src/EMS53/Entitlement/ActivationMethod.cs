namespace VelviLor.EMS53.Entitlement
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum ActivationMethod
    {

        [System.Runtime.Serialization.EnumMember(Value = @"SAOT")]
        SAOT = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"FIXED")]
        FIXED = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"PARTIAL")]
        PARTIAL = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"FULL")]
        FULL = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"UNLIMITED")]
        UNLIMITED = 16,
    }
}
