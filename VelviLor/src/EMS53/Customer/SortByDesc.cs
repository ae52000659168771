namespace VelviLor.EMS53.Customer
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum SortByDesc
    {

        [System.Runtime.Serialization.EnumMember(Value = @"name")]
        Name = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"marketGroupName")]
        MarketGroupName = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"identifier")]
        Identifier = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"externalId")]
        ExternalId = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"refId")]
        RefId = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"crmId")]
        CrmId = 32,

        [System.Runtime.Serialization.EnumMember(Value = @"description")]
        Description = 64,

        [System.Runtime.Serialization.EnumMember(Value = @"state")]
        State = 128,

        [System.Runtime.Serialization.EnumMember(Value = @"timeZoneId")]
        TimeZoneId = 256,

        [System.Runtime.Serialization.EnumMember(Value = @"creationDate")]
        CreationDate = 512,

        [System.Runtime.Serialization.EnumMember(Value = @"lastModifiedDate")]
        LastModifiedDate = 1024,
    }
}
