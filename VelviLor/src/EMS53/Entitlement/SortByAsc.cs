namespace VelviLor.EMS53.Entitlement
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum SortByAsc
    {

        [System.Runtime.Serialization.EnumMember(Value = @"startDate")]
        StartDate = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"endDate")]
        EndDate = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"marketGroupName")]
        MarketGroupName = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"contactEmailId")]
        ContactEmailId = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"customerName")]
        CustomerName = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"customerIdentifier")]
        CustomerIdentifier = 32,

        [System.Runtime.Serialization.EnumMember(Value = @"customerExternalId")]
        CustomerExternalId = 64,

        [System.Runtime.Serialization.EnumMember(Value = @"status")]
        Status = 128,

        [System.Runtime.Serialization.EnumMember(Value = @"refId1")]
        RefId1 = 256,

        [System.Runtime.Serialization.EnumMember(Value = @"refId2")]
        RefId2 = 512,

        [System.Runtime.Serialization.EnumMember(Value = @"eId")]
        EId = 1024,

        [System.Runtime.Serialization.EnumMember(Value = @"externalId")]
        ExternalId = 2048,

        [System.Runtime.Serialization.EnumMember(Value = @"userRegistration")]
        UserRegistration = 4096,

        [System.Runtime.Serialization.EnumMember(Value = @"activationAllowed")]
        ActivationAllowed = 8192,

        [System.Runtime.Serialization.EnumMember(Value = @"revocationAllowed")]
        RevocationAllowed = 16384,

        [System.Runtime.Serialization.EnumMember(Value = @"sendNotification")]
        SendNotification = 32768,

        [System.Runtime.Serialization.EnumMember(Value = @"EntitlementAsWhole")]
        EntitlementAsWhole = 65536,

        [System.Runtime.Serialization.EnumMember(Value = @"createdBy")]
        CreatedBy = 131072,

        [System.Runtime.Serialization.EnumMember(Value = @"creationDate")]
        CreationDate = 262144,

        [System.Runtime.Serialization.EnumMember(Value = @"lastModifiedBy")]
        LastModifiedBy = 524288,

        [System.Runtime.Serialization.EnumMember(Value = @"lastModifiedDate")]
        LastModifiedDate = 1048576,
    }
}
