using System.Collections.Generic;
using System.Runtime.Serialization;

// EMS5 models that the clients, the helper and the models in the commit name but that did not come. Each is written
// from its uses: the members something reads or sets, under the JSON names of the service's fields; a model whose
// members nothing reads holds none.
namespace VelviLor.EMS5.Model
{
    /// <summary>An entitlement: its customer and its product keys (line items).</summary>
    [DataContract]
    public class Entitlement
    {
        [DataMember(Name = "eId", EmitDefaultValue = false)]
        public string EId { get; set; }

        [DataMember(Name = "customer", EmitDefaultValue = false)]
        public Customer Customer { get; set; }

        [DataMember(Name = "productKeys", EmitDefaultValue = false)]
        public EntitlementProductKeys ProductKeys { get; set; }
    }

    [DataContract]
    public class EntitlementProductKeys
    {
        [DataMember(Name = "productKey", EmitDefaultValue = false)]
        public List<ProductKey> ProductKey { get; set; }
    }

    /// <summary>A product key (line item) of an entitlement: its quantities, its product's features and the attributes an activation of it takes.</summary>
    [DataContract]
    public class ProductKey
    {
        [DataMember(Name = "pkId", EmitDefaultValue = false)]
        public string PkId { get; set; }

        [DataMember(Name = "availableQuantity", EmitDefaultValue = false)]
        public long? AvailableQuantity { get; set; }

        [DataMember(Name = "totalQuantity", EmitDefaultValue = false)]
        public long? TotalQuantity { get; set; }

        [DataMember(Name = "item", EmitDefaultValue = false)]
        public ProductKeyItem Item { get; set; }

        [DataMember(Name = "activationAttributes", EmitDefaultValue = false)]
        public ActivationAttributes ActivationAttributes { get; set; }
    }

    [DataContract]
    public class ProductKeyItem
    {
        [DataMember(Name = "itemProduct", EmitDefaultValue = false)]
        public ProductKeyItemItemProduct ItemProduct { get; set; }
    }

    [DataContract]
    public class ProductKeyItemItemProduct
    {
        [DataMember(Name = "itemProductFeatures", EmitDefaultValue = false)]
        public ProductKeyItemItemProductFeatures ItemProductFeatures { get; set; }
    }

    [DataContract]
    public class ProductKeyItemItemProductFeatures
    {
        [DataMember(Name = "itemProductFeature", EmitDefaultValue = false)]
        public List<ProductKeyItemItemProductFeature> ItemProductFeature { get; set; }
    }

    [DataContract]
    public class ProductKeyItemItemProductFeature
    {
        [DataMember(Name = "feature", EmitDefaultValue = false)]
        public ProductKeyItemItemProductFeatureFeature Feature { get; set; }
    }

    [DataContract]
    public class ProductKeyItemItemProductFeatureFeature
    {
        [DataMember(Name = "nameVersion", EmitDefaultValue = false)]
        public NameVersion NameVersion { get; set; }
    }

    [DataContract]
    public class NameVersion
    {
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "version", EmitDefaultValue = false)]
        public string Version { get; set; }
    }

    [DataContract]
    public class ActivationAttributes
    {
        public ActivationAttributes(List<ActivationAttribute> activationAttribute = null)
        {
            this.ActivationAttribute = activationAttribute;
        }

        [DataMember(Name = "activationAttribute", EmitDefaultValue = false)]
        public List<ActivationAttribute> ActivationAttribute { get; set; }
    }

    /// <summary>An activation attribute (the lock code one, for instance) and the attribute tied to it, whose value the claim fills.</summary>
    [DataContract]
    public class ActivationAttribute
    {
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "value", EmitDefaultValue = false)]
        public string Value { get; set; }

        [DataMember(Name = "associatedAttribute", EmitDefaultValue = false)]
        public ActivationAttributeAssociatedAttribute AssociatedAttribute { get; set; }
    }

    [DataContract]
    public class ActivationAttributeAssociatedAttribute
    {
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "value", EmitDefaultValue = false)]
        public string Value { get; set; }
    }

    [DataContract]
    public class Activations
    {
        [DataMember(Name = "activation", EmitDefaultValue = false)]
        public List<Activation> Activation { get; set; }
    }

    /// <summary>An activation: its id, the product key it drew on and the licence keys it produced.</summary>
    [DataContract]
    public class Activation
    {
        [DataMember(Name = "aId", EmitDefaultValue = false)]
        public string AId { get; set; }

        [DataMember(Name = "activationProductKey", EmitDefaultValue = false)]
        public ActivationActivationProductKey ActivationProductKey { get; set; }

        [DataMember(Name = "licenseKeys", EmitDefaultValue = false)]
        public LicenseKeys LicenseKeys { get; set; }
    }

    /// <summary>The answer to a permission-ticket request: the ticket the machine's revocation is made from.</summary>
    [DataContract]
    public class Revocation
    {
        [DataMember(Name = "permissionTicket", EmitDefaultValue = false)]
        public string PermissionTicket { get; set; }
    }

    [DataContract]
    public class Customer
    {
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }
    }

    [DataContract]
    public class BulkActivationActivationProductKeysActivationProductKey
    {
        public BulkActivationActivationProductKeysActivationProductKey(ActivationAttributes activationAttributes = null, bool? createLicense = null, uint? quantity = null, bool? quantitySpecified = null, string pkId = null, string resetType = null)
        {
            this.ActivationAttributes = activationAttributes;
            this.CreateLicense = createLicense;
            this.Quantity = quantity;
            this.QuantitySpecified = quantitySpecified;
            this.PkId = pkId;
            this.ResetType = resetType;
        }

        [DataMember(Name = "activationAttributes", EmitDefaultValue = false)]
        public ActivationAttributes ActivationAttributes { get; set; }

        [DataMember(Name = "createLicense", EmitDefaultValue = false)]
        public bool? CreateLicense { get; set; }

        [DataMember(Name = "quantity", EmitDefaultValue = false)]
        public uint? Quantity { get; set; }

        [DataMember(Name = "quantitySpecified", EmitDefaultValue = false)]
        public bool? QuantitySpecified { get; set; }

        [DataMember(Name = "pkId", EmitDefaultValue = false)]
        public string PkId { get; set; }

        [DataMember(Name = "resetType", EmitDefaultValue = false)]
        public string ResetType { get; set; }
    }

    // Models that only stand as a parameter, an answer or a member type: nothing reads a member of them.
    public class Entitlements { }
    public class Customers { }
    public class CustomerContacts { }
    public class Batchjob { }
    public class NamedUsers { }
    public class EntitlementPartners { }
    public class SplitTransfer { }
    public class EntitlementCustomer { }
    public class BulkMarkRevoke { }
    public class LockCodeRequest { }
    public class BulkActivationDevice { }
    public class CustomAttributes { }
    public class BulkActivationProduct { }
    public class BulkActivationProductVariantIdentifier { }
    public class ActivationActivationProductKeyActivationItemActivationSuiteSuite { }
    public class ActivationProductProduct { }
    public class ActivationProductActivationFeaturesFeature { }
    public class ActivationProductActivationFeaturesActivationLicenseModel { }
    public class Contact { }
    public class DeviceDeviceContactsDeviceContact { }
    public class DeviceDeviceCustomersDeviceCustomer { }
    public class DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributesLockingAttribute { }
    public class EnforcementItemKeyStatesTxnDateType { }
    public class ProductFeatureFeature { }
    public class ProductFeatureDefaultLicenseModelEnforcement { }
    public class ProductFeatureDefaultLicenseModelLicenseModel { }
    public class StartSessionUserSessionPermissionsPermission { }
    public class AssociatedDownloads { }
    public class AssociatedProducts { }
    public class Download { }
    public class Downloads { }
    public class Feature { }
    public class FeatureLicenseModels { }
    public class Features { }
    public class Partner { }
    public class PartnerUser { }
    public class PartnerUsers { }
    public class Partners { }
    public class ApplicationProperties { }
    public class ApplicationProperty { }
    public class ChangePassword { }
    public class EntitlementFingerprints { }
    public class EntityName { }
    public class Fingerprint { }
    public class Fingerprints { }
    public class LicenseModel { }
    public class LicenseModels { }
    public class LicenseSessions { }
    public class ListAttribute { }
    public class ListAttributes { }
    public class Options { }
    public class ProductKeyFingerprints { }
    public class ProductSuite { }
    public class ProductSuiteProducts { }
    public class ProductSuites { }
    public class ProductVariantFingerprints { }
    public class Role { }
    public class RoleUsers { }
    public class Roles { }
    public class SmtpTest { }
    public class Transactions { }
    public class Updatefingerprint { }
    public class User { }
    public class UserRoles { }
    public class Users { }
}
