namespace VelviLor.EMS53.Keys
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum SortByAsc
    {

        [System.Runtime.Serialization.EnumMember(Value = @"id")]
        Id = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"state")]
        State = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"marketGroup")]
        MarketGroup = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"customerIdentifier")]
        CustomerIdentifier = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"customerName")]
        CustomerName = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"keyType")]
        KeyType = 32,

        [System.Runtime.Serialization.EnumMember(Value = @"groupActivationId")]
        GroupActivationId = 64,

        [System.Runtime.Serialization.EnumMember(Value = @"creationDate")]
        CreationDate = 128,

        [System.Runtime.Serialization.EnumMember(Value = @"lastModifiedDate")]
        LastModifiedDate = 256,
    }
}
