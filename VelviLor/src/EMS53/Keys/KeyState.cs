namespace VelviLor.EMS53.Keys
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum KeyState
    {

        [System.Runtime.Serialization.EnumMember(Value = @"ENABLED")]
        ENABLED = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"DISABLED")]
        DISABLED = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"CLONED")]
        CLONED = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"VIRTUAL_CLOCK_ERROR")]
        VIRTUAL_CLOCK_ERROR = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"BLOCKED")]
        BLOCKED = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"OUT_OF_SYNC")]
        OUT_OF_SYNC = 32,
    }
}
