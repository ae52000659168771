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
    /// ProductFeature
    /// </summary>
    [DataContract]
        public class ProductFeature :  IEquatable<ProductFeature>, IValidatableObject
    {
        /// <summary>
        /// Defines State
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            /// <summary>
            /// Enum OptionalDefaultOn for Optional_DefaultOn
            /// </summary>
            [EnumMember(Value = "Optional_DefaultOn")]
            OptionalDefaultOn = 1,

            /// <summary>
            /// Enum OptionaldefaultOff for Optional_defaultOff
            /// </summary>
            [EnumMember(Value = "Optional_defaultOff")]
            OptionaldefaultOff = 2,

            /// <summary>
            /// Enum Mandatory for Mandatory
            /// </summary>
            [EnumMember(Value = "Mandatory")]
            Mandatory = 3        }

        /// <summary>
        /// Gets or Sets State
        /// </summary>
        [DataMember(Name="state", EmitDefaultValue=false)]
        public StateEnum? State { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductFeature" /> class.
        /// </summary>
        /// <param name="feature">feature.</param>
        /// <param name="state">state.</param>
        /// <param name="defaultLicenseModel">defaultLicenseModel.</param>
        /// <param name="componentMultiplier">componentMultiplier.</param>
        public ProductFeature(ProductFeatureFeature feature = default(ProductFeatureFeature), StateEnum? state = default(StateEnum?), ProductFeatureDefaultLicenseModel defaultLicenseModel = default(ProductFeatureDefaultLicenseModel), uint? componentMultiplier = default(uint?))
        {
            // All four arguments default to null, so a parameterless call builds an empty feature
            // whose members are each left out of the JSON.
            this.Feature = feature;
            this.State = state;
            this.DefaultLicenseModel = defaultLicenseModel;
            this.ComponentMultiplier = componentMultiplier;
        }

        /// <summary>
        /// Gets or Sets Feature
        /// </summary>
        [DataMember(Name="feature", EmitDefaultValue=false)]
        public ProductFeatureFeature Feature { get; set; }

        /// <summary>
        /// Gets or Sets DefaultLicenseModel
        /// </summary>
        [DataMember(Name="defaultLicenseModel", EmitDefaultValue=false)]
        public ProductFeatureDefaultLicenseModel DefaultLicenseModel { get; set; }

        /// <summary>
        /// Gets or Sets ComponentMultiplier
        /// </summary>
        [DataMember(Name="componentMultiplier", EmitDefaultValue=false)]
        public uint? ComponentMultiplier { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ProductFeature {\n");
            // StringBuilder.Append(object) writes nothing for null, so a missing member shows as
            // an empty value after its label.
            sb.Append("  Feature: ").Append(Feature).Append("\n");
            sb.Append("  State: ").Append(State).Append("\n");
            sb.Append("  DefaultLicenseModel: ").Append(DefaultLicenseModel).Append("\n");
            sb.Append("  ComponentMultiplier: ").Append(ComponentMultiplier).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The object serialises through Newtonsoft with indented output. State goes out as its
            // EnumMember text, such as "Optional_defaultOff", because of the StringEnumConverter
            // on the enum.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A non-ProductFeature argument becomes null through the as-cast and so compares
            // unequal rather than throwing.
            return this.Equals(input as ProductFeature);
        }

        /// <summary>
        /// Returns true if ProductFeature instances are equal
        /// </summary>
        /// <param name="input">Instance of ProductFeature to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProductFeature input)
        {
            // A null argument is never equal, which keeps x.Equals(null) false as the Equals
            // contract requires.
            if (input == null)
                return false;

            // Two nulls count as equal through the == branch. Feature and DefaultLicenseModel fall
            // back to their own Equals, so equality goes by value all the way down rather than by
            // reference.
            return 
                (
                    this.Feature == input.Feature ||
                    (this.Feature != null &&
                    this.Feature.Equals(input.Feature))
                ) && 
                (
                    this.State == input.State ||
                    (this.State != null &&
                    this.State.Equals(input.State))
                ) && 
                (
                    this.DefaultLicenseModel == input.DefaultLicenseModel ||
                    (this.DefaultLicenseModel != null &&
                    this.DefaultLicenseModel.Equals(input.DefaultLicenseModel))
                ) && 
                (
                    this.ComponentMultiplier == input.ComponentMultiplier ||
                    (this.ComponentMultiplier != null &&
                    this.ComponentMultiplier.Equals(input.ComponentMultiplier))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Wrapping keeps a long chain of multiply-adds from throwing when the project compiles
            // with overflow checking on.
            unchecked // Overflow is fine, just wrap
            {
                // Seed 41 and multiplier 59 mix the fields in order. A null member is skipped
                // rather than hashed, so objects equal under Equals always give the same hash.
                var hashCode = 41;
                if (this.Feature != null)
                    hashCode = hashCode * 59 + this.Feature.GetHashCode();
                if (this.State != null)
                    hashCode = hashCode * 59 + this.State.GetHashCode();
                if (this.DefaultLicenseModel != null)
                    hashCode = hashCode * 59 + this.DefaultLicenseModel.GetHashCode();
                if (this.ComponentMultiplier != null)
                    hashCode = hashCode * 59 + this.ComponentMultiplier.GetHashCode();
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
            // There are no property rules to check, so validation always succeeds with no results.
            yield break;
        }
    }
}
