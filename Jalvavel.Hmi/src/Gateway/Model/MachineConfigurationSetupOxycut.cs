using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    ///     Configuration Setup of the Oxycut unit
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupOxycut")]
    public class MachineConfigurationSetupOxycut : IEquatable<MachineConfigurationSetupOxycut>, IValidatableObject
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="MachineConfigurationSetupOxycut" /> class.
        ///     Configuration Setup of the Oxycut unit
        /// </summary>
        /// <param name="auto">auto.</param>
        /// <param name="torches">torches.</param>
        public MachineConfigurationSetupOxycut(bool? auto = default(bool?),
            List<MachineConfigurationSetupTorch> torches = default(List<MachineConfigurationSetupTorch>))
        {
            // Both values are stored as given. The torch list is the caller's own instance, not a
            // copy.
            Auto = auto;
            Torches = torches;
        }

        /// <summary>
        ///     Gets or Sets Auto
        /// </summary>
        [DataMember(Name = "Auto", EmitDefaultValue = true)]
        public bool? Auto { get; set; }

        /// <summary>
        ///     Gets or Sets Torches
        /// </summary>
        [DataMember(Name = "Torches", EmitDefaultValue = true)]
        public List<MachineConfigurationSetupTorch> Torches { get; set; }

        /// <summary>
        ///     Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupOxycut {\n");
            sb.Append("  Auto: ").Append(Auto).Append("\n");
            // Appending a list writes its type name, not the torches it contains.
            sb.Append("  Torches: ").Append(Torches).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        ///     Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Formatting.Indented produces multi-line JSON, and a null Torches list is written as
            // null.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        ///     Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return Equals(input as MachineConfigurationSetupOxycut);
        }

        /// <summary>
        ///     Returns true if MachineConfigurationSetupOxycut instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupOxycut to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupOxycut input)
        {
            if (input == null)
            {
                return false;
            }

            // Torch lists match when they are the same reference, which includes both being null.
            // They also match when both are non-null and hold equal torches in the same order. A
            // null list on only one side never matches. An empty list matches another empty list.
            return
                (
                    Auto == input.Auto ||
                    Auto != null &&
                    Auto.Equals(input.Auto)
                ) &&
                (
                    Torches == input.Torches ||
                    Torches != null &&
                    input.Torches != null &&
                    Torches.SequenceEqual(input.Torches)
                );
        }

        /// <summary>
        ///     Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            var hashCode = 41;
            if (Auto != null)
            {
                hashCode = hashCode * 59 + Auto.GetHashCode();
            }

            if (Torches != null)
            {
                // This combines the hash codes of the torches in order, so lists holding equal
                // torches hash alike.
                foreach (var torch in Torches)
                {
                    hashCode = hashCode * 59 + (torch != null ? torch.GetHashCode() : 0);
                }
            }

            return hashCode;
        }

        /// <summary>
        ///     To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // No rules are enforced, so validation always succeeds and returns no results.
            yield break;
        }
    }
}
