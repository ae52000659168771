using System.Collections.Generic;
using Newtonsoft.Json;
using VelviLor.Common;

// EMS 5.3 entitlement models that EntitlementApiClt and EMS53Helper name but that did not come. Each is written from
// its uses: the members something reads, under the JSON names of the service's fields; a model whose members nothing
// reads holds none.
namespace VelviLor.EMS53.Entitlement
{
    /// <summary>The answer to an entitlement query.</summary>
    public class GetEntitlementResponse
    {
        [JsonProperty("entitlement", NullValueHandling = NullValueHandling.Ignore)]
        public EntitlementResponseEntitlement Entitlement { get; set; }
    }

    /// <summary>An entitlement: its market group, its customer and its product keys.</summary>
    public class EntitlementResponseEntitlement
    {
        [JsonProperty("marketGroup", NullValueHandling = NullValueHandling.Ignore)]
        public MarketGroup MarketGroup { get; set; }

        [JsonProperty("customer", NullValueHandling = NullValueHandling.Ignore)]
        public EntitlementCustomer Customer { get; set; }

        [JsonProperty("productKeys", NullValueHandling = NullValueHandling.Ignore)]
        public ProductKeys ProductKeys { get; set; }
    }

    public class EntitlementCustomer
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }

    public class ProductKeys
    {
        [JsonProperty("productKey", NullValueHandling = NullValueHandling.Ignore)]
        public List<ProductKey> ProductKey { get; set; }
    }

    /// <summary>A product key (line item): its quantities, its product's features and the attributes an activation of it takes.</summary>
    public class ProductKey
    {
        [JsonProperty("pkId", NullValueHandling = NullValueHandling.Ignore)]
        public string PkId { get; set; }

        [JsonProperty("availableQuantity", NullValueHandling = NullValueHandling.Ignore)]
        public int? AvailableQuantity { get; set; }

        [JsonProperty("totalQuantity", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalQuantity { get; set; }

        [JsonProperty("item", NullValueHandling = NullValueHandling.Ignore)]
        public Item Item { get; set; }

        [JsonProperty("activationAttributes", NullValueHandling = NullValueHandling.Ignore)]
        public ActivationAttributes ActivationAttributes { get; set; }
    }

    public class Item
    {
        [JsonProperty("itemProduct", NullValueHandling = NullValueHandling.Ignore)]
        public ItemProduct ItemProduct { get; set; }
    }

    public class ItemProduct
    {
        [JsonProperty("itemProductFeatures", NullValueHandling = NullValueHandling.Ignore)]
        public ItemProductFeatures ItemProductFeatures { get; set; }
    }

    public class ItemProductFeatures
    {
        [JsonProperty("itemProductFeature", NullValueHandling = NullValueHandling.Ignore)]
        public List<ItemProductFeature> ItemProductFeature { get; set; }
    }

    /// <summary>A feature of the product and its licence model, whose attributes carry the quantity and the end date.</summary>
    public class ItemProductFeature
    {
        [JsonProperty("feature", NullValueHandling = NullValueHandling.Ignore)]
        public ItemFeature Feature { get; set; }

        [JsonProperty("itemFeatureLicenseModel", NullValueHandling = NullValueHandling.Ignore)]
        public ItemFeatureLicenseModel ItemFeatureLicenseModel { get; set; }
    }

    public class ItemFeature
    {
        [JsonProperty("nameVersion", NullValueHandling = NullValueHandling.Ignore)]
        public NameVersion NameVersion { get; set; }
    }

    public class NameVersion
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }
    }

    public class ItemFeatureLicenseModel
    {
        [JsonProperty("attributes", NullValueHandling = NullValueHandling.Ignore)]
        public ItemFeatureLicenseModelAttributes Attributes { get; set; }
    }

    public class ItemFeatureLicenseModelAttributes
    {
        [JsonProperty("attribute", NullValueHandling = NullValueHandling.Ignore)]
        public List<ItemFeatureLicenseModelAttribute> Attribute { get; set; }
    }

    public class ItemFeatureLicenseModelAttribute
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }
    }

    public class ActivationAttributes
    {
        [JsonProperty("activationAttribute", NullValueHandling = NullValueHandling.Ignore)]
        public List<ActivationAttribute> ActivationAttribute { get; set; }
    }

    /// <summary>An activation attribute (the lock code one, for instance) and the attribute tied to it.</summary>
    public class ActivationAttribute
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty("associatedAttribute", NullValueHandling = NullValueHandling.Ignore)]
        public ActivationAttributeAssociatedAttribute AssociatedAttribute { get; set; }
    }

    public class ActivationAttributeAssociatedAttribute
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        [JsonProperty("mandatory", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Mandatory { get; set; }
    }

    // Models that only stand as a request, an answer or a query parameter: nothing reads a member of them.
    public class SearchEntitlementResponse { }
    public class CreateEntitlementRequest { }
    public class CreateEntitlementResponse { }
    public class UpdateEntitlementRequest { }
    public class UpdateEntitlementResponse { }
    public class PatchEntitlementRequest { }
    public class PatchEntitlementResponse { }
    public enum SearchPattern { }
    public enum EntitlementSortProperties { }
    public enum EntitlementEmbed { }
    public enum EntitlementState { }
}
