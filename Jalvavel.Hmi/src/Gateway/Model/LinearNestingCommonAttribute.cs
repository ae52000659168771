/*
 * Holds one attribute record of the gateway model as plain settable properties, filled either
 * through the constructor or by a serializer, and turned back into text by ToString, ToJson and
 * the debugger display. Each property carries a DataMember name equal to its own name with
 * EmitDefaultValue set, so nulls, zeros and false are still written out when serialized. Equals
 * compares every property in turn, and GetHashCode mixes those same properties, so instances that
 * compare equal also hash equal as long as the property types keep that rule themselves. Validate
 * adds no checks of its own. Instances share no state and need no particular call order.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using FileParameter = Jalvavel.Hmi.Gateway.Client.FileParameter;
using OpenAPIDateConverter = Jalvavel.Hmi.Gateway.Client.OpenAPIDateConverter;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// LinearNestingCommonAttribute
    /// </summary>
    [DataContract(Name = "LinearNestingCommonAttribute")]
    [DebuggerDisplay("{debuggerDisplay,nq}")]
    public class LinearNestingCommonAttribute : IEquatable<LinearNestingCommonAttribute>, IValidatableObject
    {
        /// <summary>
        /// Every parameter is optional, so a call with no arguments gives null strings, zero
        /// decimals and false flags, and named arguments can set any subset. Values are stored
        /// exactly as given, with no range or null checks: a negative DecimalPrecision or a null
        /// Value is accepted here. The parameter order matches the order ToString prints the
        /// properties. Callers that pass positional arguments must follow that order exactly,
        /// because many neighbouring parameters share the decimal or bool type and a swap would
        /// still compile.
        /// </summary>
        public LinearNestingCommonAttribute(string clusterName = default(string), decimal clusterId = default(decimal), bool reactToChange = default(bool), string uMLocalizationKey = default(string), decimal decimalPrecision = default(decimal), decimal attributeType = default(decimal), decimal itemDataFormat = default(decimal), decimal controlType = default(decimal), decimal attributeScopeId = default(decimal), bool isReadonly = default(bool), bool isCodeGenerator = default(bool), bool usedForGraphicsPreview = default(bool), bool isFake = default(bool), AttributeStatus attributeStatus = default(AttributeStatus), bool hidden = default(bool), string localizedText = default(string), string helpImage = default(string), bool useLastInsertedAsDefault = default(bool), decimal id = default(decimal), string localizationKey = default(string), AttributeValue value = default(AttributeValue), decimal attributeDefinitionId = default(decimal), decimal enumId = default(decimal), string displayName = default(string), decimal order = default(decimal), decimal attributeKind = default(decimal), string typeName = default(string))
        {
            // Each assignment goes through the public auto-property setter, so the value lands
            // straight in its backing field with nothing run in between.
            this.ClusterName = clusterName;
            this.ClusterId = clusterId;
            this.ReactToChange = reactToChange;
            this.UMLocalizationKey = uMLocalizationKey;
            this.DecimalPrecision = decimalPrecision;
            this.AttributeType = attributeType;
            this.ItemDataFormat = itemDataFormat;
            this.ControlType = controlType;
            this.AttributeScopeId = attributeScopeId;
            this.IsReadonly = isReadonly;
            this.IsCodeGenerator = isCodeGenerator;
            this.UsedForGraphicsPreview = usedForGraphicsPreview;
            this.IsFake = isFake;
            this.AttributeStatus = attributeStatus;
            this.Hidden = hidden;
            this.LocalizedText = localizedText;
            this.HelpImage = helpImage;
            this.UseLastInsertedAsDefault = useLastInsertedAsDefault;
            this.Id = id;
            this.LocalizationKey = localizationKey;
            // Value keeps the reference the caller passed, so later changes made through that same
            // AttributeValue object show up in this instance's equality, hash code, string dump
            // and debugger text.
            this.Value = value;
            this.AttributeDefinitionId = attributeDefinitionId;
            this.EnumId = enumId;
            this.DisplayName = displayName;
            this.Order = order;
            this.AttributeKind = attributeKind;
            this.TypeName = typeName;
        }

        /// <summary>
        /// Gets or Sets ClusterName
        /// </summary>
        [DataMember(Name = "ClusterName", EmitDefaultValue = true)]
        public string ClusterName { get; set; }

        /// <summary>
        /// Gets or Sets ClusterId
        /// </summary>
        [DataMember(Name = "ClusterId", EmitDefaultValue = true)]
        public decimal ClusterId { get; set; }

        /// <summary>
        /// Gets or Sets ReactToChange
        /// </summary>
        [DataMember(Name = "ReactToChange", EmitDefaultValue = true)]
        public bool ReactToChange { get; set; }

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
        /// Gets or Sets AttributeDefinitionId
        /// </summary>
        [DataMember(Name = "AttributeDefinitionId", EmitDefaultValue = true)]
        public decimal AttributeDefinitionId { get; set; }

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
            // Builds a multi-line dump with one "  Name: value" line per property, in declaration
            // order, between a header line and a closing brace. Lines end in \n rather than
            // Environment.NewLine, so the text is the same on every platform. StringBuilder.Append
            // with a null string appends nothing, so a null ClusterName prints as "  ClusterName:
            // " with nothing after the colon.
            StringBuilder sb = new StringBuilder();
            sb.Append("class LinearNestingCommonAttribute {\n");
            sb.Append("  ClusterName: ").Append(ClusterName).Append("\n");
            // Decimals go through the StringBuilder.Append(decimal) overload, which formats with
            // the current culture, so 1.5m can print as 1,5 on some machines. Bools print as True
            // or False.
            sb.Append("  ClusterId: ").Append(ClusterId).Append("\n");
            sb.Append("  ReactToChange: ").Append(ReactToChange).Append("\n");
            sb.Append("  UMLocalizationKey: ").Append(UMLocalizationKey).Append("\n");
            sb.Append("  DecimalPrecision: ").Append(DecimalPrecision).Append("\n");
            sb.Append("  AttributeType: ").Append(AttributeType).Append("\n");
            sb.Append("  ItemDataFormat: ").Append(ItemDataFormat).Append("\n");
            sb.Append("  ControlType: ").Append(ControlType).Append("\n");
            sb.Append("  AttributeScopeId: ").Append(AttributeScopeId).Append("\n");
            sb.Append("  IsReadonly: ").Append(IsReadonly).Append("\n");
            sb.Append("  IsCodeGenerator: ").Append(IsCodeGenerator).Append("\n");
            sb.Append("  UsedForGraphicsPreview: ").Append(UsedForGraphicsPreview).Append("\n");
            sb.Append("  IsFake: ").Append(IsFake).Append("\n");
            // AttributeStatus is printed through the Append overload that matches its type, which
            // in the end uses its own ToString text.
            sb.Append("  AttributeStatus: ").Append(AttributeStatus).Append("\n");
            sb.Append("  Hidden: ").Append(Hidden).Append("\n");
            sb.Append("  LocalizedText: ").Append(LocalizedText).Append("\n");
            sb.Append("  HelpImage: ").Append(HelpImage).Append("\n");
            sb.Append("  UseLastInsertedAsDefault: ").Append(UseLastInsertedAsDefault).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  LocalizationKey: ").Append(LocalizationKey).Append("\n");
            // Value is appended as an object, so AttributeValue's own ToString decides the text. A
            // null Value leaves the line empty after the colon instead of throwing.
            sb.Append("  Value: ").Append(Value).Append("\n");
            sb.Append("  AttributeDefinitionId: ").Append(AttributeDefinitionId).Append("\n");
            sb.Append("  EnumId: ").Append(EnumId).Append("\n");
            sb.Append("  DisplayName: ").Append(DisplayName).Append("\n");
            sb.Append("  Order: ").Append(Order).Append("\n");
            sb.Append("  AttributeKind: ").Append(AttributeKind).Append("\n");
            sb.Append("  TypeName: ").Append(TypeName).Append("\n");
            // The closing brace line also ends in \n, so the returned string always finishes with
            // a newline.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft.Json honours the DataContract and DataMember attributes, so only members
            // marked DataMember are written, under their Name values, and the private
            // debuggerDisplay property stays out of the JSON. Indented formatting puts each
            // property on its own line with nested objects such as Value indented beneath. The
            // method is virtual, so a derived model can replace the output.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns null, and any object that is not this type or a subclass, into
            // null, which the typed overload rejects. Comparing with a string or with null
            // therefore returns false rather than throwing. An instance of a derived class passes
            // the cast and is compared on these properties alone.
            return this.Equals(input as LinearNestingCommonAttribute);
        }

        /// <summary>
        /// Returns true if LinearNestingCommonAttribute instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingCommonAttribute to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingCommonAttribute input)
        {
            // A null argument can never equal an existing instance. This check also keeps the
            // input.Property reads below from dereferencing null.
            if (input == null)
                return false;

            // The properties are compared one by one and joined with &&, so the first mismatch
            // ends the chain. In each group the == test settles equal values and two nulls. Only
            // when == fails does the right-hand Equals run, and only on a non-null left side, so a
            // null here against a value there gives false. Strings compare by content and case,
            // and decimals by numeric value, so 1.0m equals 1.00m. For Value, whatever == and
            // Equals AttributeValue provides decides the result.
            return 
                (
                    this.ClusterName == input.ClusterName ||
                    (this.ClusterName != null &&
                    this.ClusterName.Equals(input.ClusterName))
                ) && 
                (
                    this.ClusterId == input.ClusterId ||
                    (this.ClusterId != null &&
                    this.ClusterId.Equals(input.ClusterId))
                ) && 
                (
                    this.ReactToChange == input.ReactToChange ||
                    (this.ReactToChange != null &&
                    this.ReactToChange.Equals(input.ReactToChange))
                ) && 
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
                    this.AttributeDefinitionId == input.AttributeDefinitionId ||
                    (this.AttributeDefinitionId != null &&
                    this.AttributeDefinitionId.Equals(input.AttributeDefinitionId))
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
            // unchecked keeps the repeated multiply-and-add from throwing OverflowException in a
            // build with overflow checking turned on. The running value wraps around the int range
            // instead, which still gives a usable hash.
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 41 and, for each property, multiplies the running value by 59 before
                // adding that property's hash. The same values held in different properties
                // therefore give different results. Worked example with only two contributions,
                // hashes 1 then 2: 41*59+1 = 2420, then 2420*59+2 = 142782.
                int hashCode = 41;
                // String and other reference-typed properties are skipped when null, so a null
                // adds nothing instead of throwing. With ClusterName null, hashCode is still 41
                // when ClusterId is mixed in.
                if (this.ClusterName != null)
                    hashCode = hashCode * 59 + this.ClusterName.GetHashCode();
                    // Decimal and bool properties are always mixed in, with no null test. Decimals
                    // that compare equal, such as 1.0m and 1.00m, have the same hash, which keeps
                    // this in step with the numeric comparison in Equals.
                    hashCode = hashCode * 59 + this.ClusterId.GetHashCode();
                    hashCode = hashCode * 59 + this.ReactToChange.GetHashCode();
                if (this.UMLocalizationKey != null)
                    hashCode = hashCode * 59 + this.UMLocalizationKey.GetHashCode();
                    hashCode = hashCode * 59 + this.DecimalPrecision.GetHashCode();
                    hashCode = hashCode * 59 + this.AttributeType.GetHashCode();
                    hashCode = hashCode * 59 + this.ItemDataFormat.GetHashCode();
                    hashCode = hashCode * 59 + this.ControlType.GetHashCode();
                    hashCode = hashCode * 59 + this.AttributeScopeId.GetHashCode();
                    hashCode = hashCode * 59 + this.IsReadonly.GetHashCode();
                    hashCode = hashCode * 59 + this.IsCodeGenerator.GetHashCode();
                    hashCode = hashCode * 59 + this.UsedForGraphicsPreview.GetHashCode();
                    hashCode = hashCode * 59 + this.IsFake.GetHashCode();
                // AttributeStatus is guarded like the string properties, so it only contributes
                // when the null test passes.
                if (this.AttributeStatus != null)
                    hashCode = hashCode * 59 + this.AttributeStatus.GetHashCode();
                    // Bool hashes are 1 for true and 0 for false, so each flag adds a small fixed
                    // amount at its position before the next multiply by 59.
                    hashCode = hashCode * 59 + this.Hidden.GetHashCode();
                if (this.LocalizedText != null)
                    hashCode = hashCode * 59 + this.LocalizedText.GetHashCode();
                if (this.HelpImage != null)
                    hashCode = hashCode * 59 + this.HelpImage.GetHashCode();
                    hashCode = hashCode * 59 + this.UseLastInsertedAsDefault.GetHashCode();
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                if (this.LocalizationKey != null)
                    hashCode = hashCode * 59 + this.LocalizationKey.GetHashCode();
                // Value contributes through AttributeValue's own GetHashCode. Every property here
                // has a public setter. Changing any of them after the instance is stored as a
                // dictionary key or in a hash set changes its hash, and the entry can then no
                // longer be found.
                if (this.Value != null)
                    hashCode = hashCode * 59 + this.Value.GetHashCode();
                    hashCode = hashCode * 59 + this.AttributeDefinitionId.GetHashCode();
                    hashCode = hashCode * 59 + this.EnumId.GetHashCode();
                if (this.DisplayName != null)
                    hashCode = hashCode * 59 + this.DisplayName.GetHashCode();
                    hashCode = hashCode * 59 + this.Order.GetHashCode();
                    hashCode = hashCode * 59 + this.AttributeKind.GetHashCode();
                if (this.TypeName != null)
                    hashCode = hashCode * 59 + this.TypeName.GetHashCode();
                // The result covers every property that Equals compares, skipping only null
                // references, so two equal instances reach the same number.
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
            // yield break makes this method an iterator that produces an empty sequence.
            // Validation through IValidatableObject therefore gets no object-level results from
            // this class, and the properties carry no DataAnnotations attributes that would add
            // any.
            yield break;
        }

        /// <summary>
        /// Text shown for the instance in the debugger
        /// </summary>
        private string debuggerDisplay
        {
            get
            {
                // The DebuggerDisplay attribute on the class reads this property, and nq there
                // drops the surrounding quotes. The key and the current value are joined with no
                // separator, so a LocalizationKey of Length with a CurrentValue of 12 shows as
                // Length12. The ?. operators turn a null Value or null CurrentValue into null,
                // which string concatenation treats as empty, so the display still works when only
                // the key is set.
                return this.LocalizationKey + "" + this.Value?.CurrentValue?.ToString();
            }
        }
    }
}
