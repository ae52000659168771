using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// MachineConfigurationSetupMark
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupMark")]
    public class MachineConfigurationSetupMark : IEquatable<MachineConfigurationSetupMark>, IValidatableObject
    {
        private List<MachineConfigurationSetupMarkUnit> units;
        private MachineConfigurationSetupMarkReajet reajet;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationSetupMark" /> class.
        /// MachineConfigurationSetupMark.
        /// </summary>
        /// <param name="units">units.</param>
        /// <param name="reajet">reajet.</param>
        public MachineConfigurationSetupMark(List<MachineConfigurationSetupMarkUnit> units = null, MachineConfigurationSetupMarkReajet reajet = null)
        {
            Units = units;
            Reajet = reajet;
        }
        
        /// <summary>
        /// Gets or Sets Units
        /// </summary>
        [DataMember(Name = "Units", EmitDefaultValue = true)]
        public List<MachineConfigurationSetupMarkUnit> Units
        {
            get => units;
            set => units = value;
        }

        /// <summary>
        /// Gets or Sets Reajet
        /// </summary>
        [DataMember(Name = "Reajet", EmitDefaultValue = true)]
        public MachineConfigurationSetupMarkReajet Reajet
        {
            get => reajet;
            set => reajet = value;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupMark {\n");
            // StringBuilder.Append(object) writes the list's own ToString, which is its type name
            // rather than its elements. A null property appends nothing.
            sb.Append("  Units: ").Append(Units).Append("\n");
            sb.Append("  Reajet: ").Append(Reajet).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return Equals(input as MachineConfigurationSetupMark);
        }

        /// <summary>
        /// Returns true if MachineConfigurationSetupMark instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupMark to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupMark input)
        {
            // A null argument is never equal, even when every property of this instance is null.
            if (input == null)
                return false;

            // Units match when both are the same reference (including both null) or both are
            // non-null and hold equal units in the same order via SequenceEqual. An empty list is
            // not equal to null, and the same units in a different order are not equal.
            return 
                (
                    Units == input.Units ||
                    (Units != null &&
                    input.Units != null &&
                    Units.SequenceEqual(input.Units))
                ) && 
                (
                    Reajet == input.Reajet ||
                    (Reajet != null &&
                    Reajet.Equals(input.Reajet))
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
                // Seed 41 and multiplier 59 combine the fields in order. With only Reajet set, the
                // result is 41 * 59 + Reajet hash, which is 2419 + Reajet hash.
                int hashCode = 41;
                // A null property is skipped rather than hashed, so with both null the result
                // stays at the seed 41.
                if (Units != null)
                    foreach (var unit in Units)
                        hashCode = hashCode * 59 + (unit != null ? unit.GetHashCode() : 0);
                if (Reajet != null)
                    hashCode = hashCode * 59 + Reajet.GetHashCode();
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
            // No rules are checked, so every instance passes validation, whatever Units or Reajet
            // hold.
            yield break;
        }
    }

}
