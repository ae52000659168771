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
    /// Data contract for one locking entry. Every field is optional and mutable, so an instance can
    /// change its hash code after it has been put in a set or used as a dictionary key.
    /// </summary>
    [DataContract]
    public class DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking : IEquatable<DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking" /> class.
        /// </summary>
        /// <param name="isKeyUnique">isKeyUnique.</param>
        /// <param name="isStateful">isStateful.</param>
        /// <param name="lockingAttributes">lockingAttributes.</param>
        public DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking(bool? isKeyUnique = default, bool? isStateful = default, DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes lockingAttributes = default)
        {
            // Constructor arguments all default to null. Leaving one out means the property is
            // omitted from JSON, not sent as false.
            IsKeyUnique = isKeyUnique;
            IsStateful = isStateful;
            LockingAttributes = lockingAttributes;
        }
        /// <summary>
        /// Gets or Sets IsKeyUnique
        /// </summary>
        [DataMember(Name = "isKeyUnique", EmitDefaultValue = false)]
        public bool? IsKeyUnique { get; set; }

        /// <summary>
        /// Gets or Sets IsStateful
        /// </summary>
        [DataMember(Name = "isStateful", EmitDefaultValue = false)]
        public bool? IsStateful { get; set; }

        /// <summary>
        /// Gets or Sets ResultantState
        /// </summary>
        [DataMember(Name = "resultantState", EmitDefaultValue = false)]
        public string ResultantState { get; private set; }

        /// <summary>
        /// Gets or Sets LockingAttributes
        /// </summary>
        [DataMember(Name = "lockingAttributes", EmitDefaultValue = false)]
        public DeviceDeviceEnforcementsDeviceEnforcementLockingsLockingLockingAttributes LockingAttributes { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking {\n");
            sb.Append("  IsKeyUnique: ").Append(IsKeyUnique).Append("\n");
            sb.Append("  IsStateful: ").Append(IsStateful).Append("\n");
            // ResultantState can only be filled by deserialization, because its setter is private
            // and the constructor does not take it.
            sb.Append("  ResultantState: ").Append(ResultantState).Append("\n");
            sb.Append("  LockingAttributes: ").Append(LockingAttributes).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Serialization honours EmitDefaultValue = false, so null properties are dropped. A
            // bool? set to false is still written, because its default is null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking);
        }

        /// <summary>
        /// Returns true if DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking instances are equal
        /// </summary>
        /// <param name="input">Instance of DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DeviceDeviceEnforcementsDeviceEnforcementLockingsLocking input)
        {
            if (input == null)
                return false;

            // Each clause compares the fields first with == and then with Equals. Two nulls
            // therefore count as equal, and a null never equals a value. For LockingAttributes, ==
            // only catches the same reference, so different instances fall through to that type's
            // Equals.
            return
                (
                    this.IsKeyUnique == input.IsKeyUnique ||
                    (this.IsKeyUnique != null &&
                    this.IsKeyUnique.Equals(input.IsKeyUnique))
                ) &&
                (
                    this.IsStateful == input.IsStateful ||
                    (this.IsStateful != null &&
                    this.IsStateful.Equals(input.IsStateful))
                ) &&
                (
                    this.ResultantState == input.ResultantState ||
                    (this.ResultantState != null &&
                    this.ResultantState.Equals(input.ResultantState))
                ) &&
                (
                    this.LockingAttributes == input.LockingAttributes ||
                    (this.LockingAttributes != null &&
                    this.LockingAttributes.Equals(input.LockingAttributes))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiply by 59 wrap around instead of throwing when the
            // build has overflow checking enabled.
            unchecked // Overflow is fine, just wrap
            {
                // Uses the seed 41 and the multiplier 59, and skips null fields. With every field
                // null the result is 41. The fields are combined in the same order Equals checks
                // them, so equal objects give equal hashes.
                var hashCode = 41;
                if (this.IsKeyUnique != null)
                    hashCode = hashCode * 59 + this.IsKeyUnique.GetHashCode();
                if (this.IsStateful != null)
                    hashCode = hashCode * 59 + this.IsStateful.GetHashCode();
                if (this.ResultantState != null)
                    hashCode = hashCode * 59 + this.ResultantState.GetHashCode();
                if (this.LockingAttributes != null)
                    hashCode = hashCode * 59 + this.LockingAttributes.GetHashCode();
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
            // No field is required or range-limited, so validation always succeeds with no
            // results.
            yield break;
        }
    }
}
