using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Jalvavel.Hmi.Gateway.Api.Model;
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// MachineConfigurationBacklogsTimer
    /// </summary>
    [DataContract(Name = "MachineConfigurationBacklogsTimer")]
    public class MachineConfigurationBacklogsTimer : IEquatable<MachineConfigurationBacklogsTimer>, IValidatableObject
    {


        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationBacklogsTimer" /> class.
        /// </summary>
        /// <param name="index">index.</param>
        /// <param name="localizationKey">localizationKey.</param>
        public MachineConfigurationBacklogsTimer(decimal? index = default, string localizationKey = default)
        {
            Index = index;
            LocalizationKey = localizationKey;
        }

        /// <summary>
        /// Gets or Sets Index
        /// </summary>
        [DataMember(Name = "Index", EmitDefaultValue = true)]
        public decimal? Index { get; set; }

        /// <summary>
        /// Gets or Sets LocalizationKey
        /// </summary>
        [DataMember(Name = "LocalizationKey", EmitDefaultValue = true)]
        public string LocalizationKey { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationBacklogsTimer {\n");
            sb.Append("  Index: ").Append(Index).Append("\n");
            // A null key prints as empty text, so it cannot be told apart from an empty key here.
            sb.Append("  LocalizationKey: ").Append(LocalizationKey).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Members are written under their DataMember names, and null members appear as JSON
            // null rather than being left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as MachineConfigurationBacklogsTimer);
        }

        /// <summary>
        /// Returns true if MachineConfigurationBacklogsTimer instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationBacklogsTimer to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationBacklogsTimer input)
        {
            // A null argument yields false, and so does any object of another type, since the
            // object overload passes it through as null.
            if (input == null)
                return false;

            // Each member matches when both sides are null or the values are equal.
            // LocalizationKey uses ordinal, case-sensitive string equality, so keys differing only
            // in case are unequal.
            return
                (
                    this.Index == input.Index ||
                    (this.Index != null &&
                    this.Index.Equals(input.Index))
                ) &&

                (
                    this.LocalizationKey == input.LocalizationKey ||
                    (this.LocalizationKey != null &&
                    this.LocalizationKey.Equals(input.LocalizationKey))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing when the
            // build checks arithmetic.
            unchecked
            {
                var hashCode = 41;
                // Null members are skipped, so a timer with both members null hashes to the seed
                // 41. Two decimals that compare equal, such as 1 and 1.0, give the same hash,
                // which matches Equals.
                if (this.Index != null)
                    hashCode = hashCode * 59 + this.Index.GetHashCode();

                if (this.LocalizationKey != null)
                    hashCode = hashCode * 59 + this.LocalizationKey.GetHashCode();

                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // No rules are checked, so any index, including null or negative values, and any key
            // pass validation.
            yield break;
        }
    }

}
