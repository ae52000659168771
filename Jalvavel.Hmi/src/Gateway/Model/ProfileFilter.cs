using Newtonsoft.Json;
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// Serialized through DataContract names "id" and "conversionSystem"; renaming the C#
    /// properties leaves the wire names unchanged, but editing these Name values breaks
    /// compatibility with the gateway.
    /// </summary>
    [DataContract(Name = "ProfileFilter")]
    public class ProfileFilter : IEquatable<ProfileFilter>, IValidatableObject
    {
        public ProfileFilter(decimal id = default(decimal), string conversionSystem = default(string))
        {
            Id = id;
            ConversionSystem = conversionSystem;
        }
        
        /// <summary>
        /// EmitDefaultValue=true writes Id even when it is 0, so a zero id is sent rather than
        /// omitted.
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=true)]
        public decimal Id {
          get{ return _Id;} 
          set
          {
            _Id = value;
          }
        }
        private decimal _Id;
        
        [DataMember(Name="conversionSystem", EmitDefaultValue=true)]
        public string ConversionSystem {
          get{ return _ConversionSystem;} 
          set
          {
            _ConversionSystem = value;
          }
        }
        private string _ConversionSystem;

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Uses "\n" rather than Environment.NewLine, so the text is identical on every
            // platform.
            var sb = new StringBuilder();
            sb.Append("class ProfileFilter {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  ConversionSystem: ").Append(ConversionSystem).Append("\n");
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
            return this.Equals(input as ProfileFilter);
        }

        /// <summary>
        /// Returns true if ProfileFilter instances are equal
        /// </summary>
        /// <param name="input">Instance of ProfileFilter to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProfileFilter input)
        {
            if (input == null)
                return false;

            // Two filters are equal only when both Id and ConversionSystem match; two null
            // ConversionSystem values count as equal through the == branch, and string comparison
            // is ordinal and case-sensitive.
            return 
                (
                    this.Id == input.Id ||
                    (this.Id.Equals(input.Id))
                ) && 
                (
                    this.ConversionSystem == input.ConversionSystem ||
                    (this.ConversionSystem != null &&
                    this.ConversionSystem.Equals(input.ConversionSystem))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            int hashCode = 41;
                // Must stay consistent with Equals: decimal 1.0 and 1.00 compare equal and hash
                // the same, so scale does not split equal filters.
                hashCode = hashCode * 59 + this.Id.GetHashCode();
                // A null ConversionSystem adds nothing, so Id 5 with null hashes to 41 * 59 +
                // 5.GetHashCode().
                if (this.ConversionSystem != null)
                    hashCode = hashCode * 59 + this.ConversionSystem.GetHashCode();
                return hashCode;
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            // No rules are checked, so any Id, including zero or negative, and a null
            // ConversionSystem all pass.
            yield break;
        }
    }
}
