/*
 * Holds the general machine setup values for the gateway: two nullable confirmation flags and four
 * tolerance objects for profile length, width, height and thickness. The constructor stores
 * whatever it is given, and all six values can still be set publicly afterwards. Data contract
 * attributes fix the serialized member names. ToJson turns the object into indented JSON, and
 * ToString gives a text dump with one line per property. Equals and GetHashCode walk the same six
 * properties in the same order, so matching instances compare equal and, if the tolerance type
 * hashes consistently, also hash alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
 
namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// The serialized names come from these attribute strings, not from the C# identifiers, so
    /// renaming a property does not change its JSON or data contract key.
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupGeneral")]
    public class MachineConfigurationSetupGeneral : IEquatable<MachineConfigurationSetupGeneral>, IValidatableObject
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationSetupGeneral" /> class.
        /// </summary>
        /// <param name="profileAutomaticConfirm">profileAutomaticConfirm.</param>
        /// <param name="profileAutomaticConfirmTypeExcluded">profileAutomaticConfirmTypeExcluded.</param>
        /// <param name="toleranceProfileLength">toleranceProfileLength.</param>
        /// <param name="toleranceProfileWidth">toleranceProfileWidth.</param>
        /// <param name="toleranceProfileHeight">toleranceProfileHeight.</param>
        /// <param name="toleranceProfileThickness">toleranceProfileThickness.</param>
        public MachineConfigurationSetupGeneral(bool? profileAutomaticConfirm = default, bool? profileAutomaticConfirmTypeExcluded = default, MachineConfigurationSetupGeneralTolerance toleranceProfileLength = default, MachineConfigurationSetupGeneralTolerance toleranceProfileWidth = default, MachineConfigurationSetupGeneralTolerance toleranceProfileHeight = default, MachineConfigurationSetupGeneralTolerance toleranceProfileThickness = default)
        {
            // Every parameter defaults to null, so a call with no arguments yields an object whose
            // six properties are all null. The tolerance references are stored as passed, so the
            // caller and this object share the same tolerance instances.
            this.ProfileAutomaticConfirm = profileAutomaticConfirm;
            this.ProfileAutomaticConfirmTypeExcluded = profileAutomaticConfirmTypeExcluded;
            this.ToleranceProfileLength = toleranceProfileLength;
            this.ToleranceProfileWidth = toleranceProfileWidth;
            this.ToleranceProfileHeight = toleranceProfileHeight;
            this.ToleranceProfileThickness = toleranceProfileThickness;
        } 
        
        /// <summary>
        /// Gets or Sets ProfileAutomaticConfirm
        /// </summary>
        [DataMember(Name = "ProfileAutomaticConfirm", EmitDefaultValue = true)]
        public bool? ProfileAutomaticConfirm { get; set; }

        /// <summary>
        /// Gets or Sets ProfileAutomaticConfirmTypeExcluded
        /// </summary>
        [DataMember(Name = "ProfileAutomaticConfirmTypeExcluded", EmitDefaultValue = true)]
        public bool? ProfileAutomaticConfirmTypeExcluded { get; set; }

        /// <summary>
        /// Gets or Sets ToleranceProfileLength
        /// </summary>
        [DataMember(Name = "ToleranceProfileLength", EmitDefaultValue = true)]
        public MachineConfigurationSetupGeneralTolerance ToleranceProfileLength { get; set; }

        /// <summary>
        /// Gets or Sets ToleranceProfileWidth
        /// </summary>
        [DataMember(Name = "ToleranceProfileWidth", EmitDefaultValue = true)]
        public MachineConfigurationSetupGeneralTolerance ToleranceProfileWidth { get; set; }

        /// <summary>
        /// Gets or Sets ToleranceProfileHeight
        /// </summary>
        [DataMember(Name = "ToleranceProfileHeight", EmitDefaultValue = true)]
        public MachineConfigurationSetupGeneralTolerance ToleranceProfileHeight { get; set; }

        /// <summary>
        /// Gets or Sets ToleranceProfileThickness
        /// </summary>
        [DataMember(Name = "ToleranceProfileThickness", EmitDefaultValue = true)]
        public MachineConfigurationSetupGeneralTolerance ToleranceProfileThickness { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each value goes through the object overload of Append, so a null property leaves
            // nothing after its label and a flag set to true prints as True. Nested tolerances
            // appear through their own ToString.
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupGeneral {\n");
            sb.Append("  ProfileAutomaticConfirm: ").Append(ProfileAutomaticConfirm).Append("\n");
            sb.Append("  ProfileAutomaticConfirmTypeExcluded: ").Append(ProfileAutomaticConfirmTypeExcluded).Append("\n");
            sb.Append("  ToleranceProfileLength: ").Append(ToleranceProfileLength).Append("\n");
            sb.Append("  ToleranceProfileWidth: ").Append(ToleranceProfileWidth).Append("\n");
            sb.Append("  ToleranceProfileHeight: ").Append(ToleranceProfileHeight).Append("\n");
            sb.Append("  ToleranceProfileThickness: ").Append(ToleranceProfileThickness).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET honours the DataContract and DataMember attributes, so the JSON keys are
            // the names given in those attributes. With EmitDefaultValue set to true, null
            // properties are still written as null rather than dropped.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument, or an object of another type, becomes null through the as cast, and
            // the typed overload then returns false.
            return this.Equals(input as MachineConfigurationSetupGeneral);
        }

        /// <summary>
        /// Returns true if MachineConfigurationSetupGeneral instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupGeneral to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupGeneral input)
        {
            // An instance never equals null, even when all of its own properties are null.
            if (input == null)
                return false;

            // A property pair passes when the == test holds, which for the nullable flags covers
            // both being null or both holding the same value. It also passes when a non-null left
            // side reports Equals. A null left side against a non-null right side fails. All six
            // pairs must pass.
            return 
                (
                    this.ProfileAutomaticConfirm == input.ProfileAutomaticConfirm ||
                    (this.ProfileAutomaticConfirm != null &&
                    this.ProfileAutomaticConfirm.Equals(input.ProfileAutomaticConfirm))
                ) && 
                (
                    this.ProfileAutomaticConfirmTypeExcluded == input.ProfileAutomaticConfirmTypeExcluded ||
                    (this.ProfileAutomaticConfirmTypeExcluded != null &&
                    this.ProfileAutomaticConfirmTypeExcluded.Equals(input.ProfileAutomaticConfirmTypeExcluded))
                ) && 
                (
                    this.ToleranceProfileLength == input.ToleranceProfileLength ||
                    (this.ToleranceProfileLength != null &&
                    this.ToleranceProfileLength.Equals(input.ToleranceProfileLength))
                ) && 
                (
                    this.ToleranceProfileWidth == input.ToleranceProfileWidth ||
                    (this.ToleranceProfileWidth != null &&
                    this.ToleranceProfileWidth.Equals(input.ToleranceProfileWidth))
                ) && 
                (
                    this.ToleranceProfileHeight == input.ToleranceProfileHeight ||
                    (this.ToleranceProfileHeight != null &&
                    this.ToleranceProfileHeight.Equals(input.ToleranceProfileHeight))
                ) && 
                (
                    this.ToleranceProfileThickness == input.ToleranceProfileThickness ||
                    (this.ToleranceProfileThickness != null &&
                    this.ToleranceProfileThickness.Equals(input.ToleranceProfileThickness))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Multiplying by 59 over six properties can go past the int range, and unchecked makes
            // it wrap instead of throwing in a checked build.
            unchecked // Overflow is fine, just wrap
            {
                // Starting from 41, each non-null property is folded in as hash times 59 plus its
                // own hash, and null properties are skipped. With all properties null the result
                // is 41. With only ProfileAutomaticConfirm set to true, whose hash is 1, the
                // result is 41 * 59 + 1 = 2420.
                int hashCode = 41;
                // Because nulls add nothing, an instance with only Length set and one with only
                // Width set to a tolerance of equal hash produce the same code. Equals still tells
                // them apart.
                if (this.ProfileAutomaticConfirm != null)
                    hashCode = hashCode * 59 + this.ProfileAutomaticConfirm.GetHashCode();
                if (this.ProfileAutomaticConfirmTypeExcluded != null)
                    hashCode = hashCode * 59 + this.ProfileAutomaticConfirmTypeExcluded.GetHashCode();
                if (this.ToleranceProfileLength != null)
                    hashCode = hashCode * 59 + this.ToleranceProfileLength.GetHashCode();
                if (this.ToleranceProfileWidth != null)
                    hashCode = hashCode * 59 + this.ToleranceProfileWidth.GetHashCode();
                if (this.ToleranceProfileHeight != null)
                    hashCode = hashCode * 59 + this.ToleranceProfileHeight.GetHashCode();
                if (this.ToleranceProfileThickness != null)
                    hashCode = hashCode * 59 + this.ToleranceProfileThickness.GetHashCode();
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
            // The iterator ends at once, so this method reports no validation errors whatever the
            // property values are.
            yield break;
        }
    }
}
