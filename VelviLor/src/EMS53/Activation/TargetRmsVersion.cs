namespace VelviLor.EMS53.Activation
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum TargetRmsVersion
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Above RMS 8.6.0")]
        Above_RMS_8_6_0 = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"RMS 8.4.1 to RMS 8.5.9")]
        RMS_8_4_1_to_RMS_8_5_9 = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"Below 8.4.1")]
        Below_8_4_1 = 4,
    }
}
