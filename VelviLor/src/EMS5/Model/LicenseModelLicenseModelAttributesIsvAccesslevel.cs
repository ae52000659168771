using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// LicenseModelLicenseModelAttributesIsvAccesslevel
    /// </summary>
    [DataContract]
    public class LicenseModelLicenseModelAttributesIsvAccesslevel :  IEquatable<LicenseModelLicenseModelAttributesIsvAccesslevel>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets LicenseModelAccessLevel
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum LicenseModelAccessLevelEnum
        {
            /// <summary>
            /// Enum NONE for value: NONE
            /// </summary>
            [EnumMember(Value = "NONE")]
            NONE = 1,

            /// <summary>
            /// Enum READ for value: READ
            /// </summary>
            [EnumMember(Value = "READ")]
            READ = 2,

            /// <summary>
            /// Enum WRITE for value: WRITE
            /// </summary>
            [EnumMember(Value = "WRITE")]
            WRITE = 3,
            
            /// <summary>
            /// Enum MANDATORY for value: MANDATORY
            /// </summary>
            [EnumMember(Value = "MANDATORY")]
            MANDATORY = 4
        }

        /// <summary>
        /// Gets or Sets FeatureAccessLevel
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum FeatureAccessLevelEnum
        {
            /// <summary>
            /// Enum NONE for value: NONE
            /// </summary>
            [EnumMember(Value = "NONE")]
            NONE = 1,

            /// <summary>
            /// Enum READ for value: READ
            /// </summary>
            [EnumMember(Value = "READ")]
            READ = 2,

            /// <summary>
            /// Enum WRITE for value: WRITE
            /// </summary>
            [EnumMember(Value = "WRITE")]
            WRITE = 3,
            
            /// <summary>
            /// Enum MANDATORY for value: MANDATORY
            /// </summary>
            [EnumMember(Value = "MANDATORY")]
            MANDATORY = 4
        }

        /// <summary>
        /// Gets or Sets ProductAccessLevel
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum ProductAccessLevelEnum
        {
            /// <summary>
            /// Enum NONE for value: NONE
            /// </summary>
            [EnumMember(Value = "NONE")]
            NONE = 1,

            /// <summary>
            /// Enum READ for value: READ
            /// </summary>
            [EnumMember(Value = "READ")]
            READ = 2,

            /// <summary>
            /// Enum WRITE for value: WRITE
            /// </summary>
            [EnumMember(Value = "WRITE")]
            WRITE = 3,
            
            /// <summary>
            /// Enum MANDATORY for value: MANDATORY
            /// </summary>
            [EnumMember(Value = "MANDATORY")]
            MANDATORY = 4
        }

        /// <summary>
        /// Gets or Sets EntitlementAccessLevel
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EntitlementAccessLevelEnum
        {
            /// <summary>
            /// Enum NONE for value: NONE
            /// </summary>
            [EnumMember(Value = "NONE")]
            NONE = 1,

            /// <summary>
            /// Enum READ for value: READ
            /// </summary>
            [EnumMember(Value = "READ")]
            READ = 2,

            /// <summary>
            /// Enum WRITE for value: WRITE
            /// </summary>
            [EnumMember(Value = "WRITE")]
            WRITE = 3,
            
            /// <summary>
            /// Enum MANDATORY for value: MANDATORY
            /// </summary>
            [EnumMember(Value = "MANDATORY")]
            MANDATORY = 4
        }

        /// <summary>
        /// Gets or Sets EntitlementItemAccessLevel
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EntitlementItemAccessLevelEnum
        {
            /// <summary>
            /// Enum NONE for value: NONE
            /// </summary>
            [EnumMember(Value = "NONE")]
            NONE = 1,

            /// <summary>
            /// Enum READ for value: READ
            /// </summary>
            [EnumMember(Value = "READ")]
            READ = 2,

            /// <summary>
            /// Enum WRITE for value: WRITE
            /// </summary>
            [EnumMember(Value = "WRITE")]
            WRITE = 3,
            
            /// <summary>
            /// Enum MANDATORY for value: MANDATORY
            /// </summary>
            [EnumMember(Value = "MANDATORY")]
            MANDATORY = 4
        }

        /// <summary>
        /// Gets or Sets ActivationAccessLevel
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum ActivationAccessLevelEnum
        {
            /// <summary>
            /// Enum NONE for value: NONE
            /// </summary>
            [EnumMember(Value = "NONE")]
            NONE = 1,

            /// <summary>
            /// Enum READ for value: READ
            /// </summary>
            [EnumMember(Value = "READ")]
            READ = 2,

            /// <summary>
            /// Enum WRITE for value: WRITE
            /// </summary>
            [EnumMember(Value = "WRITE")]
            WRITE = 3,
            
            /// <summary>
            /// Enum MANDATORY for value: MANDATORY
            /// </summary>
            [EnumMember(Value = "MANDATORY")]
            MANDATORY = 4
        }

        /// <summary>
        /// Each backing field is nullable so "not set" stays distinct from every access level. The
        /// enums start at 1, so no named member matches default(int). A zero value can only come
        /// from an explicit cast.
        /// </summary>
        private LicenseModelAccessLevelEnum? _LicenseModelAccessLevel;

        private FeatureAccessLevelEnum? _FeatureAccessLevel;

        private ProductAccessLevelEnum? _ProductAccessLevel;

        private EntitlementAccessLevelEnum? _EntitlementAccessLevel;

        private EntitlementItemAccessLevelEnum? _EntitlementItemAccessLevel;

        private ActivationAccessLevelEnum? _ActivationAccessLevel;

        /// <summary>
        /// Gets or Sets LicenseModelAccessLevel
        /// </summary>
        [DataMember(Name = "licenseModelAccessLevel", EmitDefaultValue = false)]
        public LicenseModelAccessLevelEnum? LicenseModelAccessLevel
        {
            // LicenseModelAccessLevel has EmitDefaultValue = false, so a null here leaves the key
            // out of the serialized output rather than sending an explicit null.
            get{ return _LicenseModelAccessLevel;}
            set{ _LicenseModelAccessLevel = value;}
        }

        /// <summary>
        /// Gets or Sets FeatureAccessLevel
        /// </summary>
        [DataMember(Name = "featureAccessLevel", EmitDefaultValue = false)]
        public FeatureAccessLevelEnum? FeatureAccessLevel
        {
            // FeatureAccessLevel follows the same rule: when it is null, the key is left out
            // rather than sent as null.
            get{ return _FeatureAccessLevel;}
            set{ _FeatureAccessLevel = value;}
        }

        /// <summary>
        /// Gets or Sets ProductAccessLevel
        /// </summary>
        [DataMember(Name = "productAccessLevel", EmitDefaultValue = false)]
        public ProductAccessLevelEnum? ProductAccessLevel
        {
            // ProductAccessLevel follows the same rule: when it is null, the key is left out
            // rather than sent as null.
            get{ return _ProductAccessLevel;}
            set{ _ProductAccessLevel = value;}
        }

        /// <summary>
        /// Gets or Sets EntitlementAccessLevel
        /// </summary>
        [DataMember(Name = "entitlementAccessLevel", EmitDefaultValue = false)]
        public EntitlementAccessLevelEnum? EntitlementAccessLevel
        {
            // EntitlementAccessLevel follows the same rule: when it is null, the key is left out
            // rather than sent as null.
            get{ return _EntitlementAccessLevel;}
            set{ _EntitlementAccessLevel = value;}
        }

        /// <summary>
        /// Gets or Sets EntitlementItemAccessLevel
        /// </summary>
        [DataMember(Name = "entitlementItemAccessLevel", EmitDefaultValue = false)]
        public EntitlementItemAccessLevelEnum? EntitlementItemAccessLevel
        {
            // EntitlementItemAccessLevel follows the same rule: when it is null, the key is left
            // out rather than sent as null.
            get{ return _EntitlementItemAccessLevel;}
            set{ _EntitlementItemAccessLevel = value;}
        }

        /// <summary>
        /// Gets or Sets ActivationAccessLevel
        /// </summary>
        [DataMember(Name = "activationAccessLevel", EmitDefaultValue = false)]
        public ActivationAccessLevelEnum? ActivationAccessLevel
        {
            // ActivationAccessLevel follows the same rule: when it is null, the key is left out
            // rather than sent as null.
            get{ return _ActivationAccessLevel;}
            set{ _ActivationAccessLevel = value;}
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseModelLicenseModelAttributesIsvAccesslevel" /> class.
        /// </summary>
        public LicenseModelLicenseModelAttributesIsvAccesslevel(LicenseModelAccessLevelEnum? licenseModelAccessLevel = default(LicenseModelAccessLevelEnum?), FeatureAccessLevelEnum? featureAccessLevel = default(FeatureAccessLevelEnum?), ProductAccessLevelEnum? productAccessLevel = default(ProductAccessLevelEnum?), EntitlementAccessLevelEnum? entitlementAccessLevel = default(EntitlementAccessLevelEnum?), EntitlementItemAccessLevelEnum? entitlementItemAccessLevel = default(EntitlementItemAccessLevelEnum?), ActivationAccessLevelEnum? activationAccessLevel = default(ActivationAccessLevelEnum?))
        {
            // Every parameter defaults to null, so a new instance built with no arguments has all
            // six levels unset. Such an instance serializes with none of the six keys present.
            this.LicenseModelAccessLevel = licenseModelAccessLevel;
            
            
            this.FeatureAccessLevel = featureAccessLevel;
            
            
            this.ProductAccessLevel = productAccessLevel;
            
            
            this.EntitlementAccessLevel = entitlementAccessLevel;
            
            
            this.EntitlementItemAccessLevel = entitlementItemAccessLevel;
            
            
            this.ActivationAccessLevel = activationAccessLevel;
            
        }
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
          // An unset level appends nothing after its label, so a null field prints as "
          // FeatureAccessLevel: " followed by a newline.
          var sb = new StringBuilder();
          sb.Append("class LicenseModelLicenseModelAttributesIsvAccesslevel {\n");
          // A set level prints as its enum member name, for example "READ", not as its numeric
          // value.
          sb.Append("  LicenseModelAccessLevel: ").Append(LicenseModelAccessLevel).Append("\n");
          sb.Append("  FeatureAccessLevel: ").Append(FeatureAccessLevel).Append("\n");
          sb.Append("  ProductAccessLevel: ").Append(ProductAccessLevel).Append("\n");
          sb.Append("  EntitlementAccessLevel: ").Append(EntitlementAccessLevel).Append("\n");
          sb.Append("  EntitlementItemAccessLevel: ").Append(EntitlementItemAccessLevel).Append("\n");
          sb.Append("  ActivationAccessLevel: ").Append(ActivationAccessLevel).Append("\n");
          sb.Append("}\n");
          return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The StringEnumConverter on each enum type makes levels serialize as their names, for
            // example "WRITE", rather than 3. The numbers 1 to 4 therefore do not appear in the
            // JSON. Indented formatting makes the output multi-line.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The "as" cast yields null for a different type, so that case ends in the null check
            // of the typed overload rather than throwing.
            return this.Equals(input as LicenseModelLicenseModelAttributesIsvAccesslevel);
        }

        /// <summary>
        /// Returns true if LicenseModelLicenseModelAttributesIsvAccesslevel instances are equal
        /// </summary>
        /// <param name="input">Instance of LicenseModelLicenseModelAttributesIsvAccesslevel to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LicenseModelLicenseModelAttributesIsvAccesslevel input)
        {
            // A null input, or an object of another type passed through Equals(object), is never
            // equal to this instance.
            if (input == null)
                return false;

            // Every field must match for the objects to be equal. The == test on two nullable
            // enums is already true when both are null or both hold the same value. The Equals
            // branch after it can only repeat that result, so dropping it would not change the
            // outcome.
            return 
                (
                    this.LicenseModelAccessLevel == input.LicenseModelAccessLevel ||
                    (this.LicenseModelAccessLevel != null &&
                    this.LicenseModelAccessLevel.Equals(input.LicenseModelAccessLevel))
                ) && 
                (
                    this.FeatureAccessLevel == input.FeatureAccessLevel ||
                    (this.FeatureAccessLevel != null &&
                    this.FeatureAccessLevel.Equals(input.FeatureAccessLevel))
                ) && 
                (
                    this.ProductAccessLevel == input.ProductAccessLevel ||
                    (this.ProductAccessLevel != null &&
                    this.ProductAccessLevel.Equals(input.ProductAccessLevel))
                ) && 
                (
                    this.EntitlementAccessLevel == input.EntitlementAccessLevel ||
                    (this.EntitlementAccessLevel != null &&
                    this.EntitlementAccessLevel.Equals(input.EntitlementAccessLevel))
                ) && 
                (
                    this.EntitlementItemAccessLevel == input.EntitlementItemAccessLevel ||
                    (this.EntitlementItemAccessLevel != null &&
                    this.EntitlementItemAccessLevel.Equals(input.EntitlementItemAccessLevel))
                ) && 
                (
                    this.ActivationAccessLevel == input.ActivationAccessLevel ||
                    (this.ActivationAccessLevel != null &&
                    this.ActivationAccessLevel.Equals(input.ActivationAccessLevel))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Wrapping matters because each field multiplies the running value by 59, which leaves
            // the int range after only a few fields. Unchecked arithmetic keeps the result
            // deterministic instead of throwing OverflowException in a checked build. With no
            // fields set the result is 41. With only LicenseModelAccessLevel set to READ the
            // result is 41 * 59 + 2 = 2421, since an enum hashes to its underlying int value.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                // A null field is skipped rather than hashed as zero, so the field's position in
                // the chain shifts. Equal objects still produce equal hashes because Equals treats
                // two nulls as equal and both sides skip the same fields.
                if (this.LicenseModelAccessLevel != null)
                    hashCode = hashCode * 59 + this.LicenseModelAccessLevel.GetHashCode();
                if (this.FeatureAccessLevel != null)
                    hashCode = hashCode * 59 + this.FeatureAccessLevel.GetHashCode();
                if (this.ProductAccessLevel != null)
                    hashCode = hashCode * 59 + this.ProductAccessLevel.GetHashCode();
                if (this.EntitlementAccessLevel != null)
                    hashCode = hashCode * 59 + this.EntitlementAccessLevel.GetHashCode();
                if (this.EntitlementItemAccessLevel != null)
                    hashCode = hashCode * 59 + this.EntitlementItemAccessLevel.GetHashCode();
                if (this.ActivationAccessLevel != null)
                    hashCode = hashCode * 59 + this.ActivationAccessLevel.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are checked here, so validation always succeeds for any combination of set
            // or unset levels.
            yield break;
        }
    }
}
