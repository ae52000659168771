using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// MachineStatus
    /// </summary>
    [DataContract(Name = "MachineStatus")]
    public class MachineStatus : IEquatable<MachineStatus>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineStatus" /> class.
        /// </summary>
        /// <param name="localizationKey">localizationKey.</param>
        /// <param name="statusCondition">statusCondition.</param>
        /// <param name="machineStatus">machineStatus.</param>
        /// <param name="isoOperationsEnabled">isoOperationsEnabled.</param>
        /// <param name="processingEnabled">processingEnabled.</param>
        public MachineStatus(string localizationKey = default(string), decimal statusCondition = default(decimal), decimal machineStatus = default(decimal), bool isoOperationsEnabled = default(bool), bool processingEnabled = default(bool))
        {
            // With no arguments, the key is null, both codes are 0 and both flags are false. Each
            // of these is written to JSON as an explicit value.
            this.LocalizationKey = localizationKey;
            this.StatusCondition = statusCondition;
            // The property carries a leading underscore to avoid clashing with the class name. Its
            // DataMember name still puts it in JSON as "MachineStatus".
            this._MachineStatus = machineStatus;
            this.IsoOperationsEnabled = isoOperationsEnabled;
            this.ProcessingEnabled = processingEnabled;
        }
        
        /// <summary>
        /// Gets or Sets LocalizationKey
        /// </summary>
        [DataMember(Name = "LocalizationKey", EmitDefaultValue = true)]
        public string LocalizationKey { get; set; }

        /// <summary>
        /// Gets or Sets StatusCondition
        /// </summary>
        [DataMember(Name = "StatusCondition", EmitDefaultValue = true)]
        public decimal StatusCondition { get; set; }

        /// <summary>
        /// Gets or Sets MachineStatus
        /// </summary>
        [DataMember(Name = "MachineStatus", EmitDefaultValue = true)]
        public decimal _MachineStatus { get; set; }

        /// <summary>
        /// Gets or Sets IsoOperationsEnabled
        /// </summary>
        [DataMember(Name = "IsoOperationsEnabled", EmitDefaultValue = true)]
        public bool IsoOperationsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets ProcessingEnabled
        /// </summary>
        [DataMember(Name = "ProcessingEnabled", EmitDefaultValue = true)]
        public bool ProcessingEnabled { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineStatus {\n");
            sb.Append("  LocalizationKey: ").Append(LocalizationKey).Append("\n");
            // A decimal keeps its scale when printed, so 1.0 and 1.00 display differently here
            // even though Equals treats them as equal.
            sb.Append("  StatusCondition: ").Append(StatusCondition).Append("\n");
            sb.Append("  _MachineStatus: ").Append(_MachineStatus).Append("\n");
            sb.Append("  IsoOperationsEnabled: ").Append(IsoOperationsEnabled).Append("\n");
            sb.Append("  ProcessingEnabled: ").Append(ProcessingEnabled).Append("\n");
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
            // A non-MachineStatus argument or null is cast to null and therefore compares as
            // unequal.
            return this.Equals(input as MachineStatus);
        }

        /// <summary>
        /// Returns true if MachineStatus instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineStatus to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineStatus input)
        {
            if (input == null)
                return false;

            // Only the key can be null. The decimal and bool fields are value types, so their ==
            // test already decides the result and the Equals branch adds nothing. Decimal
            // comparison ignores scale, so 2.0 equals 2.
            return 
                (
                    this.LocalizationKey == input.LocalizationKey ||
                    (this.LocalizationKey != null &&
                    this.LocalizationKey.Equals(input.LocalizationKey))
                ) && 
                (
                    this.StatusCondition == input.StatusCondition ||
                    this.StatusCondition.Equals(input.StatusCondition)
                ) && 
                (
                    this._MachineStatus == input._MachineStatus ||
                    this._MachineStatus.Equals(input._MachineStatus)
                ) && 
                (
                    this.IsoOperationsEnabled == input.IsoOperationsEnabled ||
                    this.IsoOperationsEnabled.Equals(input.IsoOperationsEnabled)
                ) && 
                (
                    this.ProcessingEnabled == input.ProcessingEnabled ||
                    this.ProcessingEnabled.Equals(input.ProcessingEnabled)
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
                // Every value-type field is always mixed in, in declaration order. Swapping two
                // lines would change every hash but would not break consistency with Equals.
                int hashCode = 41;
                if (this.LocalizationKey != null)
                    hashCode = hashCode * 59 + this.LocalizationKey.GetHashCode();
                // Decimal hashing matches decimal equality, so 1.0 and 1.00 hash the same and
                // Equals and GetHashCode stay in agreement.
                hashCode = hashCode * 59 + this.StatusCondition.GetHashCode();
                hashCode = hashCode * 59 + this._MachineStatus.GetHashCode();
                hashCode = hashCode * 59 + this.IsoOperationsEnabled.GetHashCode();
                hashCode = hashCode * 59 + this.ProcessingEnabled.GetHashCode();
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
            // No rules are declared, so a null key and any code values, including negative ones,
            // always pass validation.
            yield break;
        }
    }
}
