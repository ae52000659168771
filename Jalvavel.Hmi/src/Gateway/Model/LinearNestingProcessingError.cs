using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// LinearNestingProcessingError
    /// </summary>
    [DataContract(Name = "LinearNestingProcessingError")]
    public class LinearNestingProcessingError : IEquatable<LinearNestingProcessingError>, IValidatableObject
    {
                  
        /// <summary>
        /// Both parameters are optional, so an error may be built with a null key and null
        /// Arguments. The dictionary passed in is stored as given, not copied.
        /// </summary>
        public LinearNestingProcessingError(string localizationKey = default(string), Dictionary<string, string> arguments = default(Dictionary<string, string>))
        {
            this.LocalizationKey = localizationKey;
            this.Arguments = arguments;
        }
        
        /// <summary>
        /// Gets or Sets LocalizationKey
        /// </summary>
        [DataMember(Name = "LocalizationKey", EmitDefaultValue = true)]
        public string LocalizationKey { get; set; }

        /// <summary>
        /// Gets or Sets Arguments
        /// </summary>
        [DataMember(Name = "Arguments", EmitDefaultValue = true)]
        public Dictionary<string, string> Arguments { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LinearNestingProcessingError {\n");
            sb.Append("  LocalizationKey: ").Append(LocalizationKey).Append("\n");
            // The dictionary is appended through its own ToString rather than as a list of
            // entries. A null value appends nothing.
            sb.Append("  Arguments: ").Append(Arguments).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any non-LinearNestingProcessingError input, including null, becomes null here and
            // compares unequal.
            return this.Equals(input as LinearNestingProcessingError);
        }

        /// <summary>
        /// Returns true if LinearNestingProcessingError instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingProcessingError to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingProcessingError input)
        {
            if (input == null)
                return false;

            // LocalizationKey compares with ordinal, case-sensitive string equality. Two null keys
            // count as equal.
            return 
                (
                    this.LocalizationKey == input.LocalizationKey ||
                    (this.LocalizationKey != null &&
                    this.LocalizationKey.Equals(input.LocalizationKey))
                ) && 
                (
                    this.Arguments == input.Arguments ||
                    this.Arguments != null &&
                    input.Arguments != null &&
                    this.Arguments.SequenceEqual(input.Arguments)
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
                int hashCode = 41;
                // A null LocalizationKey is left out of the hash instead of being mixed in as a
                // value.
                if (this.LocalizationKey != null)
                    hashCode = (hashCode * 59) + this.LocalizationKey.GetHashCode();
                // The dictionary adds the hashes of its entries in order, matching the
                // element-wise comparison in Equals.
                if (this.Arguments != null)
                    foreach (var argument in this.Arguments)
                        hashCode = (hashCode * 59) + argument.GetHashCode();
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
            // Nothing is checked, so a null or empty LocalizationKey still passes validation.
            yield break;
        }
    }
}
