using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// ProductFeatureDefaultLicenseModel
    /// </summary>
    [DataContract]
        public class ProductFeatureDefaultLicenseModel :  IEquatable<ProductFeatureDefaultLicenseModel>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Enforcement
        /// </summary>
        [DataMember(Name="enforcement", EmitDefaultValue=false)]
        public ProductFeatureDefaultLicenseModelEnforcement Enforcement { get; set; }

        /// <summary>
        /// Gets or Sets LicenseModel
        /// </summary>
        [DataMember(Name="licenseModel", EmitDefaultValue=false)]
        public ProductFeatureDefaultLicenseModelLicenseModel LicenseModel { get; set; }

        /// <summary>
        /// Gets or Sets IsFixed
        /// </summary>
        [DataMember(Name="isFixed", EmitDefaultValue=false)]
        public bool? IsFixed { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductFeatureDefaultLicenseModel" /> class.
        /// </summary>
        /// <param name="enforcement">enforcement.</param>
        /// <param name="licenseModel">licenseModel.</param>
        /// <param name="isFixed">isFixed.</param>
        public ProductFeatureDefaultLicenseModel(ProductFeatureDefaultLicenseModelEnforcement enforcement = default(ProductFeatureDefaultLicenseModelEnforcement), ProductFeatureDefaultLicenseModelLicenseModel licenseModel = default(ProductFeatureDefaultLicenseModelLicenseModel), bool? isFixed = default(bool?))
        {
            // Every argument is optional and null by default. Null members are omitted when
            // serialised because EmitDefaultValue is false.
            this.Enforcement = enforcement;
            this.LicenseModel = licenseModel;
            this.IsFixed = isFixed;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ProductFeatureDefaultLicenseModel {\n");
            // Nested members print through their own ToString, so their multi-line text is
            // embedded here as it stands.
            sb.Append("  Enforcement: ").Append(Enforcement).Append("\n");
            sb.Append("  LicenseModel: ").Append(LicenseModel).Append("\n");
            sb.Append("  IsFixed: ").Append(IsFixed).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Indented Newtonsoft output of this model. Members that are null are left out.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any other type, including null, goes through as null and yields false.
            return this.Equals(input as ProductFeatureDefaultLicenseModel);
        }

        /// <summary>
        /// Returns true if ProductFeatureDefaultLicenseModel instances are equal
        /// </summary>
        /// <param name="input">Instance of ProductFeatureDefaultLicenseModel to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProductFeatureDefaultLicenseModel input)
        {
            if (input == null)
                return false;

            // Each member matches when both sides are null or when the left side's Equals accepts
            // the right side. Enforcement and LicenseModel therefore compare by whatever Equals
            // their own types define.
            return 
                (
                    this.Enforcement == input.Enforcement ||
                    (this.Enforcement != null &&
                    this.Enforcement.Equals(input.Enforcement))
                ) && 
                (
                    this.LicenseModel == input.LicenseModel ||
                    (this.LicenseModel != null &&
                    this.LicenseModel.Equals(input.LicenseModel))
                ) && 
                (
                    this.IsFixed == input.IsFixed ||
                    (this.IsFixed != null &&
                    this.IsFixed.Equals(input.IsFixed))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Unchecked arithmetic lets the hash wrap instead of raising an overflow exception
            // under checked builds.
            unchecked // Overflow is fine, just wrap
            {
                // Same seed and multiplier scheme as ProductFeature. Null members add nothing, so
                // this stays consistent with Equals. Because the fields are mixed in order,
                // swapping the order of these steps would change every hash stored so far.
                var hashCode = 41;
                if (this.Enforcement != null)
                    hashCode = hashCode * 59 + this.Enforcement.GetHashCode();
                if (this.LicenseModel != null)
                    hashCode = hashCode * 59 + this.LicenseModel.GetHashCode();
                if (this.IsFixed != null)
                    hashCode = hashCode * 59 + this.IsFixed.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are defined, so this always yields an empty, passing result set.
            yield break;
        }
    }
}
