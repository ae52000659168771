using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Text;
using System.Runtime.Serialization;
namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// Wrapper holding a single locking attribute under the JSON name "lockingAttribute". A missing
    /// or null attribute leaves an empty object on the wire.
    /// </summary>
    [DataContract]
    public class DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes : IEquatable<DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes" /> class.
        /// </summary>
        /// <param name="lockingAttribute">lockingAttribute.</param>
        public DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes(DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributesLockingAttribute lockingAttribute = default)
        {
            // A null argument is allowed and gives a wrapper whose property is omitted when
            // serialized.
            LockingAttribute = lockingAttribute;
        }

        /// <summary>
        /// Gets or Sets LockingAttribute
        /// </summary>
        [DataMember(Name = "lockingAttribute", EmitDefaultValue = false)]
        public DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributesLockingAttribute LockingAttribute { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes {\n");
            // Appending the attribute calls its own ToString. A null attribute appends nothing, so
            // the line ends right after the colon.
            sb.Append("  LockingAttribute: ").Append(LockingAttribute).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Because EmitDefaultValue is false, a null LockingAttribute serializes as an empty
            // JSON object.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes);
        }

        /// <summary>
        /// Returns true if DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes instances are equal
        /// </summary>
        /// <param name="input">Instance of DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes input)
        {
            if (input == null)
                return false;

            // Two wrappers with null attributes are equal. Otherwise equality is delegated to the
            // attribute type's Equals.
            return
                (
                    this.LockingAttribute == input.LockingAttribute ||
                    (this.LockingAttribute != null &&
                    this.LockingAttribute.Equals(input.LockingAttribute))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The multiplication wraps on overflow rather than throwing under checked builds.
            unchecked // Overflow is fine, just wrap
            {
                // A null attribute leaves the seed unchanged, so the hash is 41. Otherwise the
                // hash is 41 * 59 plus the attribute's own hash, which keeps it consistent with
                // Equals.
                var hashCode = 41;
                if (this.LockingAttribute != null)
                    hashCode = hashCode * 59 + this.LockingAttribute.GetHashCode();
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
            // Nothing is checked here, so the result is always empty, whatever the attribute
            // holds.
            yield break;
        }
    }
}
