/*
 * Holds a flat record of twenty-three settable fields (strings, decimals, booleans, an
 * AttributeStatus and an AttributeValue) that is exchanged as JSON under the names given by its
 * DataMember attributes. The constructor fills every field from optional arguments. The object can
 * then be shown as a readable multi-line dump with ToString or as indented JSON with ToJson.
 * Equality compares all twenty-three fields one by one, and GetHashCode folds the same fields, in
 * the same order, into one integer. Validate reports no errors, so any combination of field values
 * is accepted.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OpenAPIDateConverter = Jalvavel.Hmi.Gateway.Client.OpenAPIDateConverter;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// LinearNestingStockItemGroupDetail
    /// </summary>
    [DataContract(Name = "LinearNestingStockItemGroupDetail")]
    public class LinearNestingStockItemGroupDetail : IEquatable<LinearNestingStockItemGroupDetail>, IValidatableObject
    {

        /// <summary>
        /// Initializes a new instance of the<see cref = "LinearNestingStockItemGroupDetail" /> class.
        /// </summary>
        public LinearNestingStockItemGroupDetail(string uMLocalizationKey=default(string), decimal decimalPrecision=default(decimal), decimal attributeType=default(decimal), decimal itemDataFormat=default(decimal), decimal controlType=default(decimal), decimal attributeScopeId=default(decimal), bool isReadonly=default(bool), bool isCodeGenerator=default(bool), bool usedForGraphicsPreview=default(bool), bool isFake=default(bool), AttributeStatus attributeStatus=default(AttributeStatus), bool hidden=default(bool), string localizedText=default(string), string helpImage=default(string), bool useLastInsertedAsDefault=default(bool), decimal id=default(decimal), string localizationKey=default(string), AttributeValue value=default(AttributeValue), decimal enumId=default(decimal), string displayName=default(string), decimal order=default(decimal), decimal attributeKind=default(decimal), string typeName=default(string))
        {
            // Every argument is optional: an omitted string stays null, an omitted decimal 0, an
            // omitted boolean false, and the two model-typed arguments take their type's default.
            // The assignments run in a different order from the parameters, but each one sets its
            // own auto-property, so the order has no effect on the result.
            this.UMLocalizationKey = uMLocalizationKey;
            this.IsFake = isFake;
            this.UsedForGraphicsPreview = usedForGraphicsPreview;
            this.LocalizedText = localizedText;
            this.LocalizationKey = localizationKey;
            this.TypeName = typeName;
            this.DecimalPrecision = decimalPrecision;
            this.ItemDataFormat = itemDataFormat;
            this.IsReadonly = isReadonly;
            this.IsCodeGenerator = isCodeGenerator;
            this.AttributeScopeId = attributeScopeId;
            // Id defaults to 0 when omitted, and nothing here checks that it is positive or
            // unique.
            this.Id = id;
            this.DisplayName = displayName;
            this.Order = order;
            this.AttributeType = attributeType;
            this.ControlType = controlType;
            this.AttributeStatus = attributeStatus;
            this.HelpImage = helpImage;
            this.Hidden = hidden;
            this.UseLastInsertedAsDefault = useLastInsertedAsDefault;
            this.Value = value;
            this.EnumId = enumId;
            this.AttributeKind = attributeKind;
        }
        
        /// <summary>
        /// Gets or Sets UMLocalizationKey
        /// </summary>
        [DataMember(Name = "UMLocalizationKey", EmitDefaultValue = true)]
        public string UMLocalizationKey { get; set; }

        /// <summary>
        /// Gets or Sets DecimalPrecision
        /// </summary>
        [DataMember(Name = "DecimalPrecision", EmitDefaultValue = true)]
        public decimal DecimalPrecision { get; set; }

        /// <summary>
        /// Gets or Sets AttributeType
        /// </summary>
        [DataMember(Name = "AttributeType", EmitDefaultValue = true)]
        public decimal AttributeType { get; set; }

        /// <summary>
        /// Gets or Sets ItemDataFormat
        /// </summary>
        [DataMember(Name = "ItemDataFormat", EmitDefaultValue = true)]
        public decimal ItemDataFormat { get; set; }

        /// <summary>
        /// Gets or Sets ControlType
        /// </summary>
        [DataMember(Name = "ControlType", EmitDefaultValue = true)]
        public decimal ControlType { get; set; }

        /// <summary>
        /// Gets or Sets AttributeScopeId
        /// </summary>
        [DataMember(Name = "AttributeScopeId", EmitDefaultValue = true)]
        public decimal AttributeScopeId { get; set; }

        /// <summary>
        /// Gets or Sets IsReadonly
        /// </summary>
        [DataMember(Name = "IsReadonly", EmitDefaultValue = true)]
        public bool IsReadonly { get; set; }

        /// <summary>
        /// Gets or Sets IsCodeGenerator
        /// </summary>
        [DataMember(Name = "IsCodeGenerator", EmitDefaultValue = true)]
        public bool IsCodeGenerator { get; set; }

        /// <summary>
        /// Gets or Sets UsedForGraphicsPreview
        /// </summary>
        [DataMember(Name = "UsedForGraphicsPreview", EmitDefaultValue = true)]
        public bool UsedForGraphicsPreview { get; set; }

        /// <summary>
        /// Gets or Sets IsFake
        /// </summary>
        [DataMember(Name = "IsFake", EmitDefaultValue = true)]
        public bool IsFake { get; set; }

        /// <summary>
        /// Gets or Sets AttributeStatus
        /// </summary>
        [DataMember(Name = "AttributeStatus", EmitDefaultValue = true)]
        public AttributeStatus AttributeStatus { get; set; }

        /// <summary>
        /// Gets or Sets Hidden
        /// </summary>
        [DataMember(Name = "Hidden", EmitDefaultValue = true)]
        public bool Hidden { get; set; }

        /// <summary>
        /// Gets or Sets LocalizedText
        /// </summary>
        [DataMember(Name = "LocalizedText", EmitDefaultValue = true)]
        public string LocalizedText { get; set; }

        /// <summary>
        /// Gets or Sets HelpImage
        /// </summary>
        [DataMember(Name = "HelpImage", EmitDefaultValue = true)]
        public string HelpImage { get; set; }

        /// <summary>
        /// Gets or Sets UseLastInsertedAsDefault
        /// </summary>
        [DataMember(Name = "UseLastInsertedAsDefault", EmitDefaultValue = true)]
        public bool UseLastInsertedAsDefault { get; set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Gets or Sets LocalizationKey
        /// </summary>
        [DataMember(Name = "LocalizationKey", EmitDefaultValue = true)]
        public string LocalizationKey { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name = "Value", EmitDefaultValue = true)]
        public AttributeValue Value { get; set; }

        /// <summary>
        /// Gets or Sets EnumId
        /// </summary>
        [DataMember(Name = "EnumId", EmitDefaultValue = true)]
        public decimal EnumId { get; set; }

        /// <summary>
        /// Gets or Sets DisplayName
        /// </summary>
        [DataMember(Name = "DisplayName", EmitDefaultValue = true)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or Sets Order
        /// </summary>
        [DataMember(Name = "Order", EmitDefaultValue = true)]
        public decimal Order { get; set; }

        /// <summary>
        /// Gets or Sets AttributeKind
        /// </summary>
        [DataMember(Name = "AttributeKind", EmitDefaultValue = true)]
        public decimal AttributeKind { get; set; }

        /// <summary>
        /// Gets or Sets TypeName
        /// </summary>
        [DataMember(Name = "TypeName", EmitDefaultValue = true)]
        public string TypeName { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Writes one "Name: value" line per field in declaration order, between a class header
            // and a closing brace, and ends every line with \n on every platform.
            StringBuilder sb = new StringBuilder();
            sb.Append("class LinearNestingStockItemGroupDetail {\n");
            // StringBuilder.Append adds nothing for a null string, so a null field prints as its
            // label followed directly by the newline and looks the same as an empty string.
            sb.Append("  UMLocalizationKey: ").Append(UMLocalizationKey).Append("\n");
            // Decimals are formatted with the current culture and keep their scale, so 1.50m
            // prints as 1.50 on an invariant-culture host and as 1,50 on a culture that uses a
            // comma separator.
            sb.Append("  DecimalPrecision: ").Append(DecimalPrecision).Append("\n");
            sb.Append("  AttributeType: ").Append(AttributeType).Append("\n");
            sb.Append("  ItemDataFormat: ").Append(ItemDataFormat).Append("\n");
            sb.Append("  ControlType: ").Append(ControlType).Append("\n");
            sb.Append("  AttributeScopeId: ").Append(AttributeScopeId).Append("\n");
            // Booleans print as True or False.
            sb.Append("  IsReadonly: ").Append(IsReadonly).Append("\n");
            sb.Append("  IsCodeGenerator: ").Append(IsCodeGenerator).Append("\n");
            sb.Append("  UsedForGraphicsPreview: ").Append(UsedForGraphicsPreview).Append("\n");
            sb.Append("  IsFake: ").Append(IsFake).Append("\n");
            sb.Append("  AttributeStatus: ").Append(AttributeStatus).Append("\n");
            sb.Append("  Hidden: ").Append(Hidden).Append("\n");
            sb.Append("  LocalizedText: ").Append(LocalizedText).Append("\n");
            sb.Append("  HelpImage: ").Append(HelpImage).Append("\n");
            sb.Append("  UseLastInsertedAsDefault: ").Append(UseLastInsertedAsDefault).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  LocalizationKey: ").Append(LocalizationKey).Append("\n");
            // Value is rendered by its own ToString, and if that text spans several lines it is
            // inserted as is, without extra indentation.
            sb.Append("  Value: ").Append(Value).Append("\n");
            sb.Append("  EnumId: ").Append(EnumId).Append("\n");
            sb.Append("  DisplayName: ").Append(DisplayName).Append("\n");
            sb.Append("  Order: ").Append(Order).Append("\n");
            sb.Append("  AttributeKind: ").Append(AttributeKind).Append("\n");
            sb.Append("  TypeName: ").Append(TypeName).Append("\n");
            sb.Append("}\n");
            // A new string is built on every call and nothing is cached, so later property changes
            // always show up.
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET honours the DataContract and DataMember attributes, so the JSON names come
            // from the Name values. Because EmitDefaultValue is true, null strings and zero or
            // false values are written out as well. The indented format gives multi-line output,
            // and being virtual lets a subclass change it.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns null, and any object that is neither this type nor a subclass,
            // into null, which the typed overload rejects, so comparing with another type returns
            // false.
            return this.Equals(input as LinearNestingStockItemGroupDetail);
        }

        /// <summary>
        /// Returns true if LinearNestingStockItemGroupDetail instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingStockItemGroupDetail to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingStockItemGroupDetail input)
        {
            // A null argument is never equal, even though the field checks below would count two
            // null strings as equal.
            if (input == null)
                return false;

            // Fields are compared in declaration order, and the chain stops at the first mismatch.
            // For strings, == compares contents ordinally and case-sensitively and also accepts
            // both being null, and the Equals fallback runs only when == failed. For decimals, ==
            // compares numeric value, so 2.0m and 2.00m count as equal even though ToString prints
            // them differently. Value depends on whatever == and Equals mean for AttributeValue.
            return 
                (
                    this.UMLocalizationKey == input.UMLocalizationKey ||
                    (this.UMLocalizationKey != null &&
                    this.UMLocalizationKey.Equals(input.UMLocalizationKey))
                ) && 
                (
                    this.DecimalPrecision == input.DecimalPrecision ||
                    (this.DecimalPrecision != null &&
                    this.DecimalPrecision.Equals(input.DecimalPrecision))
                ) && 
                (
                    this.AttributeType == input.AttributeType ||
                    (this.AttributeType != null &&
                    this.AttributeType.Equals(input.AttributeType))
                ) && 
                (
                    this.ItemDataFormat == input.ItemDataFormat ||
                    (this.ItemDataFormat != null &&
                    this.ItemDataFormat.Equals(input.ItemDataFormat))
                ) && 
                (
                    this.ControlType == input.ControlType ||
                    (this.ControlType != null &&
                    this.ControlType.Equals(input.ControlType))
                ) && 
                (
                    this.AttributeScopeId == input.AttributeScopeId ||
                    (this.AttributeScopeId != null &&
                    this.AttributeScopeId.Equals(input.AttributeScopeId))
                ) && 
                (
                    this.IsReadonly == input.IsReadonly ||
                    (this.IsReadonly != null &&
                    this.IsReadonly.Equals(input.IsReadonly))
                ) && 
                (
                    this.IsCodeGenerator == input.IsCodeGenerator ||
                    (this.IsCodeGenerator != null &&
                    this.IsCodeGenerator.Equals(input.IsCodeGenerator))
                ) && 
                (
                    this.UsedForGraphicsPreview == input.UsedForGraphicsPreview ||
                    (this.UsedForGraphicsPreview != null &&
                    this.UsedForGraphicsPreview.Equals(input.UsedForGraphicsPreview))
                ) && 
                (
                    this.IsFake == input.IsFake ||
                    (this.IsFake != null &&
                    this.IsFake.Equals(input.IsFake))
                ) && 
                (
                    this.AttributeStatus == input.AttributeStatus ||
                    (this.AttributeStatus != null &&
                    this.AttributeStatus.Equals(input.AttributeStatus))
                ) && 
                (
                    this.Hidden == input.Hidden ||
                    (this.Hidden != null &&
                    this.Hidden.Equals(input.Hidden))
                ) && 
                (
                    this.LocalizedText == input.LocalizedText ||
                    (this.LocalizedText != null &&
                    this.LocalizedText.Equals(input.LocalizedText))
                ) && 
                (
                    this.HelpImage == input.HelpImage ||
                    (this.HelpImage != null &&
                    this.HelpImage.Equals(input.HelpImage))
                ) && 
                (
                    this.UseLastInsertedAsDefault == input.UseLastInsertedAsDefault ||
                    (this.UseLastInsertedAsDefault != null &&
                    this.UseLastInsertedAsDefault.Equals(input.UseLastInsertedAsDefault))
                ) && 
                (
                    this.Id == input.Id ||
                    (this.Id != null &&
                    this.Id.Equals(input.Id))
                ) && 
                (
                    this.LocalizationKey == input.LocalizationKey ||
                    (this.LocalizationKey != null &&
                    this.LocalizationKey.Equals(input.LocalizationKey))
                ) && 
                (
                    this.Value == input.Value ||
                    (this.Value != null &&
                    this.Value.Equals(input.Value))
                ) && 
                (
                    this.EnumId == input.EnumId ||
                    (this.EnumId != null &&
                    this.EnumId.Equals(input.EnumId))
                ) && 
                (
                    this.DisplayName == input.DisplayName ||
                    (this.DisplayName != null &&
                    this.DisplayName.Equals(input.DisplayName))
                ) && 
                (
                    this.Order == input.Order ||
                    (this.Order != null &&
                    this.Order.Equals(input.Order))
                ) && 
                (
                    this.AttributeKind == input.AttributeKind ||
                    (this.AttributeKind != null &&
                    this.AttributeKind.Equals(input.AttributeKind))
                ) && 
                (
                    this.TypeName == input.TypeName ||
                    (this.TypeName != null &&
                    this.TypeName.Equals(input.TypeName))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 41 and, for each field in declaration order, multiplies by 59 and
                // adds that field's hash, so the result depends on field order. For example, with
                // UMLocalizationKey null and DecimalPrecision hashing to h, the running value
                // after the DecimalPrecision step is 41 * 59 + h = 2419 + h.
                int hashCode = 41;
                // Null reference fields are skipped rather than mixed in as zero, so a null
                // UMLocalizationKey leaves the running value at 41 instead of moving it on to 41 *
                // 59.
                if (this.UMLocalizationKey != null)
                    hashCode = hashCode * 59 + this.UMLocalizationKey.GetHashCode();
                    // Value-type fields are always mixed in. Decimals that compare equal, such as
                    // 2.0m and 2.00m, give equal hashes, which keeps this step in line with the
                    // numeric comparison in Equals.
                    hashCode = hashCode * 59 + this.DecimalPrecision.GetHashCode();
                    hashCode = hashCode * 59 + this.AttributeType.GetHashCode();
                    hashCode = hashCode * 59 + this.ItemDataFormat.GetHashCode();
                    hashCode = hashCode * 59 + this.ControlType.GetHashCode();
                    hashCode = hashCode * 59 + this.AttributeScopeId.GetHashCode();
                    // A boolean's hash is 1 for true and 0 for false, so each flag changes the
                    // running value by at most one before the next multiplication.
                    hashCode = hashCode * 59 + this.IsReadonly.GetHashCode();
                    hashCode = hashCode * 59 + this.IsCodeGenerator.GetHashCode();
                    hashCode = hashCode * 59 + this.UsedForGraphicsPreview.GetHashCode();
                    hashCode = hashCode * 59 + this.IsFake.GetHashCode();
                    // AttributeStatus is guarded by the same null-skip rule as the string fields.
                    if (this.AttributeStatus != null)
                    {
                        hashCode = hashCode * 59 + this.AttributeStatus.GetHashCode();
                    }
                    hashCode = hashCode * 59 + this.Hidden.GetHashCode();
                    if (this.LocalizedText != null)
                    {
                        // String hashes are randomized per process on .NET Core and later, so the
                        // combined value must not be stored or compared across runs.
                        hashCode = hashCode * 59 + this.LocalizedText.GetHashCode();
                    }
                    if (this.HelpImage != null)
                    {
                        hashCode = hashCode * 59 + this.HelpImage.GetHashCode();
                    }
                    hashCode = hashCode * 59 + this.UseLastInsertedAsDefault.GetHashCode();
                    // Id is mixed in like any other field, so two objects with the same Id but
                    // different other fields are not equal and usually hash differently.
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                    if (this.LocalizationKey != null)
                    {
                        hashCode = hashCode * 59 + this.LocalizationKey.GetHashCode();
                    }
                    if (this.Value != null)
                    {
                        // Value contributes through AttributeValue's GetHashCode, so this hash
                        // agrees with Equals only as far as that type's hash agrees with its own
                        // equality.
                        hashCode = hashCode * 59 + this.Value.GetHashCode();
                    }
                    hashCode = hashCode * 59 + this.EnumId.GetHashCode();
                    if (this.DisplayName != null)
                    {
                        hashCode = hashCode * 59 + this.DisplayName.GetHashCode();
                    }
                    hashCode = hashCode * 59 + this.Order.GetHashCode();
                    hashCode = hashCode * 59 + this.AttributeKind.GetHashCode();
                    if (this.TypeName != null)
                    {
                        hashCode = hashCode * 59 + this.TypeName.GetHashCode();
                    }
                // The wrapped result can be negative, which hash-based collections accept as any
                // other int.
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // yield break makes this an iterator that returns an empty sequence, so
            // DataAnnotations validation reports no errors for this object whatever its field
            // values.
            yield break;
        }
    }
}
