namespace VelviLor.EMS53.Activation
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    [System.Flags]
    public enum SortByDesc
    {

        [System.Runtime.Serialization.EnumMember(Value = @"aId")]
        AId = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"licenseGrantId")]
        LicenseGrantId = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"externalId")]
        ExternalId = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"groupActivationId")]
        GroupActivationId = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"deviceName")]
        DeviceName = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"fingerprintFriendlyName")]
        FingerprintFriendlyName = 32,

        [System.Runtime.Serialization.EnumMember(Value = @"eId")]
        EId = 64,

        [System.Runtime.Serialization.EnumMember(Value = @"entId")]
        EntId = 128,

        [System.Runtime.Serialization.EnumMember(Value = @"productKey")]
        ProductKey = 256,

        [System.Runtime.Serialization.EnumMember(Value = @"state")]
        State = 512,

        [System.Runtime.Serialization.EnumMember(Value = @"quantity")]
        Quantity = 1024,

        [System.Runtime.Serialization.EnumMember(Value = @"activationDateTime")]
        ActivationDateTime = 2048,

        [System.Runtime.Serialization.EnumMember(Value = @"creationDate")]
        CreationDate = 4096,

        [System.Runtime.Serialization.EnumMember(Value = @"lastModifiedDate")]
        LastModifiedDate = 8192,

        [System.Runtime.Serialization.EnumMember(Value = @"sendNotification")]
        SendNotification = 16384,
    }
}
