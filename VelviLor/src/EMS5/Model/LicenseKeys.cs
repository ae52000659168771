using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
namespace VelviLor.EMS5.Model 
{ 
    /// <summary>
    /// Used in Licenses
    /// </summary>
    [DataContract]
    public class LicenseKeys :  IEquatable<LicenseKeys>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseKeys" /> class.
        /// </summary>
        /// <param name="licenseKey">licenseKey.</param>
        public LicenseKeys(List<LicenseKey> licenseKey = null)
        {
            // The caller's list is stored as is and not copied, so changes made to it later show
            // through this object.
            this.LicenseKey = licenseKey;
        }
        
        /// <summary>
        /// Gets or Sets LicenseKey
        /// </summary>
        [DataMember(Name="licenseKey", EmitDefaultValue=false)]
        public List<LicenseKey> LicenseKey { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LicenseKeys {\n");
            // The list itself is appended, so this prints the list's type name and not the keys it
            // holds.
            sb.Append("  LicenseKey: ").Append(this.LicenseKey).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as LicenseKeys);
        }

        /// <summary>
        /// Returns true if LicenseKeys instances are equal
        /// </summary>
        /// <param name="input">Instance of LicenseKeys to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LicenseKeys input)
        {
            if (input == null)
                return false;

            // Two wrappers are equal when they share the same list instance or both have none.
            // Otherwise the lists are compared element by element in order with LicenseKey.Equals,
            // so the same keys in a different order count as unequal.
            return 
                (
                    this.LicenseKey == input.LicenseKey ||
                    this.LicenseKey != null &&
                    input.LicenseKey != null &&
                    System.Linq.Enumerable.SequenceEqual(this.LicenseKey, input.LicenseKey)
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
                // Starts from 41 like LicenseKey. With no list the result stays 41; otherwise each
                // key's hash code is folded in, in order, with the same multiplier.
                int hashCode = 41;
                if (this.LicenseKey != null)
                    foreach (var key in this.LicenseKey)
                        hashCode = hashCode * 59 + (key == null ? 0 : key.GetHashCode());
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
            // No rules are checked, so validation always passes, even when the list is null or
            // empty.
            yield break;
        }
    }

}
