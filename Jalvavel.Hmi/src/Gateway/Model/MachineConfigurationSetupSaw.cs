using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// Objeto que contiene la configuracion de la sierra en la maquina
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupSaw")]
    public class MachineConfigurationSetupSaw : IEquatable<MachineConfigurationSetupSaw>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationSetupSaw" /> class.
        /// </summary>
        /// <param name="units">units.</param>
        public MachineConfigurationSetupSaw(List<MachineConfigurationSetupSawUnit> units = default(List<MachineConfigurationSetupSawUnit>))
        {
            // The caller's list is stored by reference and may be null.
            this.Units = units;
        }

        /// <summary>
        /// Gets or Sets Units
        /// </summary>
        [DataMember(Name = "Units", EmitDefaultValue = true)]
        public List<MachineConfigurationSetupSawUnit> Units { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupSaw {\n");
            // This prints the list's type name, not its units.
            sb.Append("  Units: ").Append(Units).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The output is indented JSON using the DataMember name "Units". A null list is
            // written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Anything that is not a MachineConfigurationSetupSaw, including null, compares
            // unequal.
            return this.Equals(input as MachineConfigurationSetupSaw);
        }

        /// <summary>
        /// Returns true if MachineConfigurationSetupSaw instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupSaw to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupSaw input)
        {
            if (input == null)
                return false;

            // True when both lists are the same reference (including both null), or when both are
            // non-null and hold equal units in the same order.
            return
                (
                    this.Units == input.Units ||
                    this.Units != null &&
                    input.Units != null &&
                    this.Units.SequenceEqual(input.Units)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The same seed-and-multiply scheme as the plasma setup. With Units null the hash is
            // always 41, and otherwise each unit's hash is folded in, in list order.
            int hashCode = 41;
            if (this.Units != null)
                foreach (var unit in this.Units)
                    hashCode = unchecked(hashCode * 59 + (unit == null ? 0 : unit.GetHashCode()));
            return hashCode;
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // No checks are made, so every instance validates successfully.
            yield break;
        }
    }
}
