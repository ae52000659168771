using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Formatting = Newtonsoft.Json.Formatting;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// Activatee entry
    /// </summary>
    [DataContract]
    public class ActivateesActivatee : IEquatable<ActivateesActivatee>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivateesActivatee" /> class.
        /// </summary>
        public ActivateesActivatee(string activateeEmailId = null, bool? isDefault = default(bool?), bool? isEnabled = default(bool?), bool? addIfNotAvailable = default(bool?))
        {
            // Every field may stay null. Null means the value is not set and is omitted when
            // serialized.
            ActivateeEmailId = activateeEmailId;
            IsDefault = isDefault;
            IsEnabled = isEnabled;
            AddIfNotAvailable = addIfNotAvailable;
        }

        /// <summary>
        /// Gets or Sets ActivateeEmailId
        /// </summary>
        [DataMember(Name = "activateeEmailId", EmitDefaultValue = false)]
        public string ActivateeEmailId { get; set; }

        /// <summary>
        /// Gets or Sets IsDefault
        /// </summary>
        [DataMember(Name = "isDefault", EmitDefaultValue = false)]
        public bool? IsDefault { get; set; }

        /// <summary>
        /// Gets or Sets IsEnabled
        /// </summary>
        [DataMember(Name = "isEnabled", EmitDefaultValue = false)]
        public bool? IsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets AddIfNotAvailable
        /// </summary>
        [DataMember(Name = "addIfNotAvailable", EmitDefaultValue = false)]
        public bool? AddIfNotAvailable { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The label and separator text comes from afl.kcm. A null property appends nothing, so
            // it shows as an empty value.
            StringBuilder sb = new StringBuilder();
            sb.Append(afl.kcm(13018));
            sb.Append(afl.kcm(13580)).Append(ActivateeEmailId).Append(afl.kcm(13670));
            sb.Append(afl.kcm(13668)).Append(IsDefault).Append(afl.kcm(13670));
            sb.Append(afl.kcm(13686)).Append(IsEnabled).Append(afl.kcm(13670));
            sb.Append(afl.kcm(13704)).Append(AddIfNotAvailable).Append(afl.kcm(13670));
            sb.Append(afl.kcm(13714));
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft honours the DataMember names, so the JSON keys are the camel-case names
            // above. Null fields are left out because EmitDefaultValue is false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object that is not an ActivateesActivatee, or is null, becomes null here and so
            // compares unequal.
            return Equals(input as ActivateesActivatee);
        }

        /// <summary>
        /// Returns true if ActivateesActivatee instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivateesActivatee to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivateesActivatee input)
        {
            if (input == null)
            {
                return false;
            }

            // Two nulls compare equal through the == branch, so a field left unset matches only
            // another unset field. Equals on a non-null value then compares by content, so strings
            // match by text and not by reference.
            return
                (ActivateeEmailId == input.ActivateeEmailId ||
                 (ActivateeEmailId != null && ActivateeEmailId.Equals(input.ActivateeEmailId))) &&
                (IsDefault == input.IsDefault ||
                 (IsDefault != null && IsDefault.Equals(input.IsDefault))) &&
                (IsEnabled == input.IsEnabled ||
                 (IsEnabled != null && IsEnabled.Equals(input.IsEnabled))) &&
                (AddIfNotAvailable == input.AddIfNotAvailable ||
                 (AddIfNotAvailable != null && AddIfNotAvailable.Equals(input.AddIfNotAvailable)));
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Overflow must wrap, not throw, when hashes are multiplied in.
            unchecked
            {
                // Starts at 41 and folds each non-null field in with a factor of 59. With only
                // IsDefault set, the result is 41 * 59 + IsDefault.GetHashCode(), that is 2419
                // plus the bool's hash. Null fields are skipped, which keeps instances that Equals
                // treats as equal on the same hash.
                int hashCode = 41;
                if (ActivateeEmailId != null)
                    hashCode = hashCode * 59 + ActivateeEmailId.GetHashCode();
                if (IsDefault != null)
                    hashCode = hashCode * 59 + IsDefault.GetHashCode();
                if (IsEnabled != null)
                    hashCode = hashCode * 59 + IsEnabled.GetHashCode();
                if (AddIfNotAvailable != null)
                    hashCode = hashCode * 59 + AddIfNotAvailable.GetHashCode();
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
            // No rule is checked, so every instance passes validation, including one with a null
            // or empty e-mail.
            yield break;
        }
    }
}
