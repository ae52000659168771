using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.CompilerServices;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// BulkActivation
    /// </summary>
    [DataContract]
    public partial class BulkActivation : IEquatable<BulkActivation>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BulkActivation" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        protected BulkActivation() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="BulkActivation" /> class.
        /// </summary>
        /// <param name="sendNotification">sendNotification.</param>
        /// <param name="activatorEmailId">activatorEmailId.</param>
        /// <param name="activatees">activatees.</param>
        /// <param name="activationProductKeys">activationProductKeys (required).</param>
        /// <param name="activationAttributes">activationAttributes.</param>
        /// <param name="device">device.</param>
        /// <param name="licenseKeys">licenseKeys.</param>
        /// <param name="customAttributes">customAttributes.</param>
        public BulkActivation(bool? sendNotification = default(bool?), string activatorEmailId = default(string), BulkActivationActivatees activatees = default(BulkActivationActivatees), BulkActivationActivationProductKeys activationProductKeys = default(BulkActivationActivationProductKeys), ActivationAttributes activationAttributes = default(ActivationAttributes), BulkActivationDevice device = default(BulkActivationDevice), LicenseKeys licenseKeys = default(LicenseKeys), CustomAttributes customAttributes = default(CustomAttributes))
        {
            // to ensure "activationProductKeys" is required (not null)
            if (activationProductKeys == null)
            {
                // Only activationProductKeys is required; all other arguments may be null. The
                // check runs before any property is set, so a failed call never yields a partly
                // filled object.
                throw new InvalidDataException("activationProductKeys is a required property for BulkActivation and cannot be null");
            }
            else
            {
                this.ActivationProductKeys = activationProductKeys;
            }
            // These values are stored without checks, so a null or empty ActivatorEmailId passes
            // through unchanged.
            this.SendNotification = sendNotification;
            this.ActivatorEmailId = activatorEmailId;
            this.Activatees = activatees;
            this.ActivationAttributes = activationAttributes;
            this.Device = device;
            this.LicenseKeys = licenseKeys;
            this.CustomAttributes = customAttributes;
        }

        /// <summary>
        /// Gets or Sets SendNotification
        /// </summary>
        [DataMember(Name = "sendNotification", EmitDefaultValue = false)]
        public bool? SendNotification { get; set; }

        /// <summary>
        /// Gets or Sets ActivatorEmailId
        /// </summary>
        [DataMember(Name = "activatorEmailId", EmitDefaultValue = false)]
        public string ActivatorEmailId { get; set; }

        /// <summary>
        /// Gets or Sets Activatees
        /// </summary>
        [DataMember(Name = "activatees", EmitDefaultValue = false)]
        public BulkActivationActivatees Activatees { get; set; }

        /// <summary>
        /// Gets or Sets ActivationProductKeys
        /// </summary>
        [DataMember(Name = "activationProductKeys", EmitDefaultValue = false)]
        public BulkActivationActivationProductKeys ActivationProductKeys { get; set; }

        /// <summary>
        /// Gets or Sets ActivationAttributes
        /// </summary>
        [DataMember(Name = "activationAttributes", EmitDefaultValue = false)]
        public ActivationAttributes ActivationAttributes { get; set; }

        /// <summary>
        /// Gets or Sets Device
        /// </summary>
        [DataMember(Name = "device", EmitDefaultValue = false)]
        public BulkActivationDevice Device { get; set; }

        /// <summary>
        /// Gets or Sets LicenseKeys
        /// </summary>
        [DataMember(Name = "licenseKeys", EmitDefaultValue = false)]
        public LicenseKeys LicenseKeys { get; set; }

        /// <summary>
        /// Gets or Sets CustomAttributes
        /// </summary>
        [DataMember(Name = "customAttributes", EmitDefaultValue = false)]
        public CustomAttributes CustomAttributes { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class BulkActivation {\n");
            // A null member appends nothing, leaving an empty value after its label. Nested
            // objects print through their own ToString.
            sb.Append("  SendNotification: ").Append(SendNotification).Append("\n");
            sb.Append("  ActivatorEmailId: ").Append(ActivatorEmailId).Append("\n");
            sb.Append("  Activatees: ").Append(Activatees).Append("\n");
            sb.Append("  ActivationProductKeys: ").Append(ActivationProductKeys).Append("\n");
            sb.Append("  ActivationAttributes: ").Append(ActivationAttributes).Append("\n");
            sb.Append("  Device: ").Append(Device).Append("\n");
            sb.Append("  LicenseKeys: ").Append(LicenseKeys).Append("\n");
            sb.Append("  CustomAttributes: ").Append(CustomAttributes).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Null members are omitted from the JSON because every DataMember sets
            // EmitDefaultValue to false. ActivationProductKeys is never null after the public
            // constructor, but it can be if set later or created through the protected
            // constructor.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BulkActivation);
        }

        /// <summary>
        /// Returns true if BulkActivation instances are equal
        /// </summary>
        /// <param name="input">Instance of BulkActivation to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BulkActivation input)
        {
            if (input == null)
                return false;

            // Each clause is true when both sides are null or reference the same object, and
            // otherwise defers to the member's own Equals. The clauses are joined by &&, so the
            // first mismatch ends the comparison early. Nested types compare by whatever Equals
            // they define; two separate but identical nested objects are only equal if that Equals
            // compares values.
            return
                (
                    this.SendNotification == input.SendNotification ||
                    (this.SendNotification != null &&
                    this.SendNotification.Equals(input.SendNotification))
                ) &&
                (
                    this.ActivatorEmailId == input.ActivatorEmailId ||
                    (this.ActivatorEmailId != null &&
                    this.ActivatorEmailId.Equals(input.ActivatorEmailId))
                ) &&
                (
                    this.Activatees == input.Activatees ||
                    (this.Activatees != null &&
                    this.Activatees.Equals(input.Activatees))
                ) &&
                (
                    this.ActivationProductKeys == input.ActivationProductKeys ||
                    (this.ActivationProductKeys != null &&
                    this.ActivationProductKeys.Equals(input.ActivationProductKeys))
                ) &&
                (
                    this.ActivationAttributes == input.ActivationAttributes ||
                    (this.ActivationAttributes != null &&
                    this.ActivationAttributes.Equals(input.ActivationAttributes))
                ) &&
                (
                    this.Device == input.Device ||
                    (this.Device != null &&
                    this.Device.Equals(input.Device))
                ) &&
                (
                    this.LicenseKeys == input.LicenseKeys ||
                    (this.LicenseKeys != null &&
                    this.LicenseKeys.Equals(input.LicenseKeys))
                ) &&
                (
                    this.CustomAttributes == input.CustomAttributes ||
                    (this.CustomAttributes != null &&
                    this.CustomAttributes.Equals(input.CustomAttributes))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Products of 59 can exceed int range; unchecked lets them wrap instead of throwing
            // OverflowException, even in builds with overflow checking on.
            unchecked // Overflow is fine, just wrap
            {
                // Each non-null member folds in as hash * 59 + member hash, in declaration order.
                // For example, with only SendNotification set to true, whose Boolean hash is 1,
                // the result is 41 * 59 + 1 = 2420. Null members are skipped, so objects that
                // Equals treats as equal get the same hash. Reordering these steps changes hash
                // values but not correctness.
                int hashCode = 41;
                if (this.SendNotification != null)
                    hashCode = (hashCode * 59) + this.SendNotification.GetHashCode();
                if (this.ActivatorEmailId != null)
                    hashCode = (hashCode * 59) + this.ActivatorEmailId.GetHashCode();
                if (this.Activatees != null)
                    hashCode = (hashCode * 59) + this.Activatees.GetHashCode();
                if (this.ActivationProductKeys != null)
                    hashCode = (hashCode * 59) + this.ActivationProductKeys.GetHashCode();
                if (this.ActivationAttributes != null)
                    hashCode = (hashCode * 59) + this.ActivationAttributes.GetHashCode();
                if (this.Device != null)
                    hashCode = (hashCode * 59) + this.Device.GetHashCode();
                if (this.LicenseKeys != null)
                    hashCode = (hashCode * 59) + this.LicenseKeys.GetHashCode();
                if (this.CustomAttributes != null)
                    hashCode = (hashCode * 59) + this.CustomAttributes.GetHashCode();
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
            // No cross-field rules are checked here. The required ActivationProductKeys is
            // enforced only by the public constructor, not during validation.
            yield break;
        }
    }

}
