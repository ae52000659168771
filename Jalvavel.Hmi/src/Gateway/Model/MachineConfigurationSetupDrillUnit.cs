using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OpenAPIDateConverter = Jalvavel.Hmi.Gateway.Client.OpenAPIDateConverter;

namespace Jalvavel.Hmi.Gateway.Model {
    /// <summary>
    /// MachineConfigurationSetupDrillUnit
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupDrillUnit")]
    public class MachineConfigurationSetupDrillUnit : IEquatable<MachineConfigurationSetupDrillUnit>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationSetupDrillUnit" /> class.
        /// </summary>
        /// <param name="slotCount">slotCount.</param>
        /// <param name="orient">orient.</param>
        /// <param name="linearToolChangeType">linearToolChangeType.</param>
        /// <param name="manualToolChangeSlotIndex">manualToolChangeSlotIndex.</param>
        /// <param name="wheelToolChangeOffset">wheelToolChangeOffset.</param>
        /// <param name="gridPosition">gridPosition.</param>
        /// <param name="unit">unit.</param>
        public MachineConfigurationSetupDrillUnit(decimal? slotCount = default(decimal?), bool? orient = default(bool?), decimal? linearToolChangeType = default(decimal?), decimal? manualToolChangeSlotIndex = default(decimal?), decimal? wheelToolChangeOffset = default(decimal?), MachineConfigurationSetupGridPosition gridPosition = default(MachineConfigurationSetupGridPosition), decimal? unit = default(decimal?)) {
            SlotCount = slotCount;
            Orient = orient;
            LinearToolChangeType = linearToolChangeType;
            ManualToolChangeSlotIndex = manualToolChangeSlotIndex;
            WheelToolChangeOffset = wheelToolChangeOffset;
            GridPosition = gridPosition;
            Unit = unit;
        }
        
        /// <summary>
        /// Gets or Sets SlotCount
        /// </summary>
        [DataMember(Name = "SlotCount", EmitDefaultValue = true)]
        public decimal? SlotCount { get; set; }

        /// <summary>
        /// Gets or Sets Orient
        /// </summary>
        [DataMember(Name = "Orient", EmitDefaultValue = true)]
        public bool? Orient { get; set; }

        /// <summary>
        /// Gets or Sets LinearToolChangeType
        /// </summary>
        [DataMember(Name = "LinearToolChangeType", EmitDefaultValue = true)]
        public decimal? LinearToolChangeType { get; set; }

        /// <summary>
        /// Gets or Sets ManualToolChangeSlotIndex
        /// </summary>
        [DataMember(Name = "ManualToolChangeSlotIndex", EmitDefaultValue = true)]
        public decimal? ManualToolChangeSlotIndex { get; set; }

        /// <summary>
        /// Gets or Sets WheelToolChangeOffset
        /// </summary>
        [DataMember(Name = "WheelToolChangeOffset", EmitDefaultValue = true)]
        public decimal? WheelToolChangeOffset { get; set; }

        /// <summary>
        /// Gets or Sets GridPosition
        /// </summary>
        [DataMember(Name = "GridPosition", EmitDefaultValue = true)]
        public MachineConfigurationSetupGridPosition GridPosition { get; set; }

        /// <summary>
        /// Gets or Sets Unit
        /// </summary>
        [DataMember(Name = "Unit", EmitDefaultValue = true)]
        public decimal? Unit { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupDrillUnit {\n");
            // StringBuilder.Append writes nothing for a null nullable value, so a missing value
            // shows as an empty field after the label. GridPosition is printed through its own
            // ToString.
            sb.Append("  SlotCount: ").Append(SlotCount).Append("\n");
            sb.Append("  Orient: ").Append(Orient).Append("\n");
            sb.Append("  LinearToolChangeType: ").Append(LinearToolChangeType).Append("\n");
            sb.Append("  ManualToolChangeSlotIndex: ").Append(ManualToolChangeSlotIndex).Append("\n");
            sb.Append("  WheelToolChangeOffset: ").Append(WheelToolChangeOffset).Append("\n");
            sb.Append("  GridPosition: ").Append(GridPosition).Append("\n");
            sb.Append("  Unit: ").Append(Unit).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // Indented formatting adds whitespace but leaves the values unchanged, so output from
            // this method can be read back as the same object. Since every member has
            // EmitDefaultValue set to true, a property that is null is still written as a JSON
            // null instead of being left out.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            // If input is null or of another type, the as cast gives null, and the typed overload
            // then returns false.
            return this.Equals(input as MachineConfigurationSetupDrillUnit);
        }

        /// <summary>
        /// Returns true if MachineConfigurationSetupDrillUnit instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupDrillUnit to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupDrillUnit input) {
            if (input == null)
                return false;
            // A property counts as equal when both sides are null or when both hold equal values.
            // The == check comes first and covers null on both sides; the Equals call runs only
            // when this side is non-null. For GridPosition, value comparison relies on that type's
            // own Equals, and with no override only the same reference would match.
            return 
                (
                    this.SlotCount == input.SlotCount ||
                    (this.SlotCount != null &&
                    this.SlotCount.Equals(input.SlotCount))
                ) && 
                (
                    this.Orient == input.Orient ||
                    (this.Orient != null &&
                    this.Orient.Equals(input.Orient))
                ) && 
                (
                    this.LinearToolChangeType == input.LinearToolChangeType ||
                    (this.LinearToolChangeType != null &&
                    this.LinearToolChangeType.Equals(input.LinearToolChangeType))
                ) && 
                (
                    this.ManualToolChangeSlotIndex == input.ManualToolChangeSlotIndex ||
                    (this.ManualToolChangeSlotIndex != null &&
                    this.ManualToolChangeSlotIndex.Equals(input.ManualToolChangeSlotIndex))
                ) && 
                (
                    this.WheelToolChangeOffset == input.WheelToolChangeOffset ||
                    (this.WheelToolChangeOffset != null &&
                    this.WheelToolChangeOffset.Equals(input.WheelToolChangeOffset))
                ) && 
                (
                    this.GridPosition == input.GridPosition ||
                    (this.GridPosition != null &&
                    this.GridPosition.Equals(input.GridPosition))
                ) && 
                (
                    this.Unit == input.Unit ||
                    (this.Unit != null &&
                    this.Unit.Equals(input.Unit))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // The multiply-and-add steps may overflow int. The unchecked block makes them wrap
            // around silently instead of throwing, which keeps GetHashCode from throwing.
            unchecked // Overflow is fine, just wrap
            {
                // The seed 41 and the multiplier 59 make the result depend on field order.
                // Swapping values between two fields usually changes the hash. If all seven fields
                // are null, the result is 41.
                int hashCode = 41;
                // A null property is skipped without mixing in any value, so a null and a missing
                // step give the same hash. For example, SlotCount 2 and SlotCount null with
                // everything else equal still give different hashes. But objects that differ only
                // in which property is null can collide, and that is allowed because Equals
                // settles it.
                if (this.SlotCount != null)
                    hashCode = hashCode * 59 + this.SlotCount.GetHashCode();
                if (this.Orient != null)
                    hashCode = hashCode * 59 + this.Orient.GetHashCode();
                if (this.LinearToolChangeType != null)
                    hashCode = hashCode * 59 + this.LinearToolChangeType.GetHashCode();
                if (this.ManualToolChangeSlotIndex != null)
                    hashCode = hashCode * 59 + this.ManualToolChangeSlotIndex.GetHashCode();
                if (this.WheelToolChangeOffset != null)
                    hashCode = hashCode * 59 + this.WheelToolChangeOffset.GetHashCode();
                // Keep this consistent with Equals. Equal GridPosition values have to hash the
                // same here, or dictionary and set lookups on this class will miss matches.
                if (this.GridPosition != null)
                    hashCode = hashCode * 59 + this.GridPosition.GetHashCode();
                if (this.Unit != null)
                    hashCode = hashCode * 59 + this.Unit.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext) {
            // There are no rules for any property, so every instance passes, including one whose
            // values are all null or zero.
            yield break;
        }
    }
}
