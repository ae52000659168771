/*
 * Holds a drill setup as an angular unit value of any type plus a list of units, each keyed in
 * JSON by its DataMember name. Equals and GetHashCode both look at the two members, and the list
 * is compared item by item in order. ToString gives a readable dump, and ToJson gives indented
 * Newtonsoft JSON.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model {
    [DataContract(Name = "MachineConfigurationSetupDrill")]
    public class MachineConfigurationSetupDrill : IEquatable<MachineConfigurationSetupDrill>, IValidatableObject {
        /// <summary>
        /// Both arguments may be left out. They are stored as given, with no null check, and the
        /// list reference is kept rather than copied, so later changes to the caller's list show
        /// through Units.
        /// </summary>
        public MachineConfigurationSetupDrill(object angularUnitType = default, List<MachineConfigurationSetupDrillUnit> units = default) {
            AngularUnitType = angularUnitType;
            Units = units;
        }

        private object appRunBuild;
        private List<MachineConfigurationSetupDrillUnit> appRunCommandLine;
        [DataMember(Name = "AngularUnitType", EmitDefaultValue = true)]
        public object AngularUnitType { get => appRunBuild; set => appRunBuild = value; }
        [DataMember(Name = "Units", EmitDefaultValue = true)]
        public List<MachineConfigurationSetupDrillUnit> Units { get => appRunCommandLine; set => appRunCommandLine = value; }
        public override string ToString() {
            var sb = new System.Text.StringBuilder();
            sb.Append("class MachineConfigurationSetupDrill {\n");
            sb.Append("  AngularUnitType: ").Append(AngularUnitType).Append("\n");
            // Appending a List writes its type name, not its items.
            sb.Append("  Units: ").Append(Units).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        public virtual string ToJson() => Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        public override bool Equals(object input) => Equals(input as MachineConfigurationSetupDrill);
        public bool Equals(MachineConfigurationSetupDrill input) {
            if (input == null)
                return false;
            // A null Units matches only another null, so a null list and an empty list are
            // unequal. AngularUnitType is first compared by reference, then by its own Equals.
            return
                (AngularUnitType == input.AngularUnitType ||
                    (AngularUnitType != null &&
                    AngularUnitType.Equals(input.AngularUnitType))
                ) &&
                (Units == input.Units ||
                    Units != null &&
                    input.Units != null &&
                    Units.SequenceEqual(input.Units)
                );
        }
        public override int GetHashCode() {
            unchecked {
                int hashCode = 41;
                if (AngularUnitType != null)
                    hashCode = hashCode * 59 + AngularUnitType.GetHashCode();
                // Every item goes through the multiply, with null items counted as 0. The same
                // items in another order therefore usually hash differently, matching the ordered
                // comparison in Equals.
                if (Units != null)
                    foreach (var unit in Units)
                        hashCode = hashCode * 59 + (unit != null ? unit.GetHashCode() : 0);
                return hashCode;
            }
        }
        /// <summary>
        /// Yields no results, so validation of this model always succeeds.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) { yield break; }
    }
}
