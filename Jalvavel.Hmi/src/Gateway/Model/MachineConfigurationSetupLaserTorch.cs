/*
 * Holds one laser torch entry of a machine setup: a numeric unit, path, type and slot count, a
 * display name, and a grid position object. Each member is optional and is keyed in JSON by its
 * DataMember name. The constructor only stores the values it is given. ToString lists each member
 * on its own line, and ToJson returns indented Newtonsoft JSON. Equals and GetHashCode cover all
 * six members, so instances with the same values compare equal and hash alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model {
    [DataContract(Name = "MachineConfigurationSetupLaserTorch")]
    public class MachineConfigurationSetupLaserTorch : IEquatable<MachineConfigurationSetupLaserTorch>, IValidatableObject {
        /// <summary>
        /// Every parameter defaults to null, so a call with no arguments gives an instance whose
        /// members are all null. No value is range-checked.
        /// </summary>
        public MachineConfigurationSetupLaserTorch(decimal? unit = default, string unitDisplayName = default, decimal? path = default, decimal? type = default, decimal? slotsCount = default, MachineConfigurationSetupGridPosition gridPosition = default) {
            Unit = unit;
            UnitDisplayName = unitDisplayName;
            Path = path;
            Type = type;
            SlotsCount = slotsCount;
            GridPosition = gridPosition;
        }

        /// <summary>
        /// Each of these fields is read and written only through the matching property below.
        /// </summary>
        private decimal? appRunBuild;
        private string appRunCommandLine;
        private decimal? appRunHandle;
        private decimal? appRunHwnd;
        private decimal? appRunParam;
        private MachineConfigurationSetupGridPosition appRunType;
        [DataMember(Name = "Unit", EmitDefaultValue = true)]
        public decimal? Unit { get => appRunBuild; set => appRunBuild = value; }
        [DataMember(Name = "UnitDisplayName", EmitDefaultValue = true)]
        public string UnitDisplayName { get => appRunCommandLine; set => appRunCommandLine = value; }
        [DataMember(Name = "Path", EmitDefaultValue = true)]
        public decimal? Path { get => appRunHandle; set => appRunHandle = value; }
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public decimal? Type { get => appRunHwnd; set => appRunHwnd = value; }
        [DataMember(Name = "SlotsCount", EmitDefaultValue = true)]
        public decimal? SlotsCount { get => appRunParam; set => appRunParam = value; }
        [DataMember(Name = "GridPosition", EmitDefaultValue = true)]
        public MachineConfigurationSetupGridPosition GridPosition { get => appRunType; set => appRunType = value; }
        public override string ToString() {
            var sb = new System.Text.StringBuilder();
            sb.Append("class MachineConfigurationSetupLaserTorch {\n");
            sb.Append("  Unit: ").Append(Unit).Append("\n");
            sb.Append("  UnitDisplayName: ").Append(UnitDisplayName).Append("\n");
            sb.Append("  Path: ").Append(Path).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  SlotsCount: ").Append(SlotsCount).Append("\n");
            // GridPosition is written with its own ToString, so its layout here depends on that
            // class.
            sb.Append("  GridPosition: ").Append(GridPosition).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        public virtual string ToJson() => Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        public override bool Equals(object input) => Equals(input as MachineConfigurationSetupLaserTorch);
        public bool Equals(MachineConfigurationSetupLaserTorch input) {
            if (input == null)
                return false;
            // For the decimal? members, the lifted == is true when both are null or both hold
            // equal values. A null on one side and a value on the other falls through to Equals,
            // which returns false. Decimal equality ignores scale, so 2.0 matches 2.00.
            return
                (Unit == input.Unit ||
                    (Unit != null &&
                    Unit.Equals(input.Unit))
                ) &&
                (UnitDisplayName == input.UnitDisplayName ||
                    (UnitDisplayName != null &&
                    UnitDisplayName.Equals(input.UnitDisplayName))
                ) &&
                (Path == input.Path ||
                    (Path != null &&
                    Path.Equals(input.Path))
                ) &&
                (Type == input.Type ||
                    (Type != null &&
                    Type.Equals(input.Type))
                ) &&
                (SlotsCount == input.SlotsCount ||
                    (SlotsCount != null &&
                    SlotsCount.Equals(input.SlotsCount))
                ) &&
                ((object)GridPosition == (object)input.GridPosition ||
                    (GridPosition != null &&
                    GridPosition.Equals(input.GridPosition))
                );
        }
        public override int GetHashCode() {
            unchecked {
                // Null members are skipped rather than counted as 0. An all-null instance hashes
                // to 41, and one with only Path = 5 hashes to 41 * 59 + 5m.GetHashCode(). Unit = 5
                // alone gives that same hash, and Equals tells the two apart. unchecked lets the
                // multiplications wrap instead of throwing on overflow.
                int hashCode = 41;
                if (Unit != null)
                    hashCode = hashCode * 59 + Unit.GetHashCode();
                if (UnitDisplayName != null)
                    hashCode = hashCode * 59 + UnitDisplayName.GetHashCode();
                if (Path != null)
                    hashCode = hashCode * 59 + Path.GetHashCode();
                if (Type != null)
                    hashCode = hashCode * 59 + Type.GetHashCode();
                if (SlotsCount != null)
                    hashCode = hashCode * 59 + SlotsCount.GetHashCode();
                if (GridPosition != null)
                    hashCode = hashCode * 59 + GridPosition.GetHashCode();
                return hashCode;
            }
        }
        /// <summary>
        /// Yields nothing, so validation of this model always passes.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) { yield break; }
    }
}
